// Stand-in for DevExpress XAF: raised when the data's module versions differ from the application's.
using System;
using DevExpress.ExpressApp.Updating;

namespace DevExpress.ExpressApp
{
    public class DatabaseVersionMismatchEventArgs : EventArgs
    {
        public DatabaseVersionMismatchEventArgs(DatabaseUpdater updater)
        {
            Updater = updater;
        }

        public DatabaseUpdater Updater { get; private set; }

        public bool Handled { get; set; }
    }
}
