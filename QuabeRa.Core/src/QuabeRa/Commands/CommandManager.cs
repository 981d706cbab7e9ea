using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using QuabeRa.Commands.Interfaces;

namespace QuabeRa.Commands
{
    /// <summary>
    /// Binds commands to ribbon items: the item shows the command, runs it when clicked, and is
    /// enabled while the command can run. The states are brought up to date when the view model
    /// says so, after each command and when the application is idle.
    /// </summary>
    public class CommandManager : IDisposable
    {
        private readonly IUpdateUI updateUI;
        private readonly List<Action> updates = new List<Action>();

        public CommandManager(IUpdateUI updateUI)
        {
            this.updateUI = updateUI;
            updateUI.UpdateUI += OnUpdateUI;
            Application.Idle += OnUpdateUI;
        }

        public void Bind<T>(CommandControl<T> command, BarItem item) where T : class
        {
            item.Caption = command.Caption;
            item.RibbonStyle = command.RibbonStyle;
            item.ImageOptions.LargeImage = command.Image;
            item.ItemClick += (sender, e) =>
            {
                if (command.CanExecute())
                {
                    command.Execute();
                }
                Update();
            };
            Action update = () => item.Enabled = command.CanExecute();
            updates.Add(update);
            update();
        }

        /// <summary>
        /// Brings the enabled state of every bound item up to date
        /// </summary>
        public void Update()
        {
            updates.ForEach(update => update());
        }

        private void OnUpdateUI(object sender, EventArgs e)
        {
            Update();
        }

        public void Dispose()
        {
            updateUI.UpdateUI -= OnUpdateUI;
            Application.Idle -= OnUpdateUI;
        }
    }
}
