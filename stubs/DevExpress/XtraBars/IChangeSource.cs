// Stand-in for DevExpress WinForms: a bar or ribbon part that tells its owner it changed.
using System;

namespace DevExpress.XtraBars
{
    internal interface IChangeSource
    {
        event EventHandler Changed;
    }
}
