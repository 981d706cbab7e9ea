// Stand-in for DevExpress WinForms: shows and closes the splash screen and the default wait form; both are shown
// on the calling (UI) thread and painted at once. Closing when none is shown does nothing.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        static Form splash;
        static WaitForm waitForm;

        public static void ShowForm(Type splashFormType)
        {
            CloseForm();
            splash = (Form)Activator.CreateInstance(splashFormType);
            splash.Show();
            splash.Refresh();
            Application.DoEvents();
        }

        public static void CloseForm()
        {
            if (splash != null)
            {
                Form form = splash;
                splash = null;
                form.Close();
                form.Dispose();
            }
        }

        public static void ShowDefaultWaitForm(string caption, string description)
        {
            CloseDefaultWaitForm();
            waitForm = new WaitForm();
            waitForm.SetCaption(caption);
            waitForm.SetDescription(description);
            waitForm.Show();
            waitForm.Refresh();
            Application.DoEvents();
        }

        public static void CloseDefaultWaitForm()
        {
            if (waitForm != null)
            {
                WaitForm form = waitForm;
                waitForm = null;
                form.Close();
                form.Dispose();
            }
        }
    }
}
