/*
 * Shows the server's trace output in a read-only box, with buttons to stop, restart or exit. The
 * constructor adds a LogListener to Trace.Listeners, so text traced later by any thread reaches
 * the box through BeginInvoke. Stop, Restart and the first showing all go through Run, which logs
 * a done line with the server name or logs the error, so nothing escapes a click handler. Closing
 * disposes the automation service and then removes the listener.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Persistent.Base;
using DevExpress.XtraEditors;

namespace AutomationServer.Services
{
    /// <summary>
    /// The server's window: its log, and Stop, Restart and Exit
    /// </summary>
    public class ServerForm : XtraForm
    {
        private readonly TextBox log = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly LogListener listener;

        public ServerForm()
        {
            Text = "Automation Server";
            Size = new Size(720, 420);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            buttons.Controls.Add(Button("Stop", () => Run("Stopped", AutomationService.Instance.Stop)));
            buttons.Controls.Add(Button("Restart", () => Run("Restarted", AutomationService.Instance.Restart)));
            buttons.Controls.Add(Button("Exit", Close));
            Controls.Add(log);
            // Added after the log, so it is docked first at the top and the filling log box takes
            // the rest.
            Controls.Add(buttons);
            listener = new LogListener(this);
            Trace.Listeners.Add(listener);
        }

        private static SimpleButton Button(string text, Action click)
        {
            SimpleButton button = new SimpleButton { Text = text, Width = 90 };
            button.Click += (sender, e) => click();
            return button;
        }

        private void Run(string done, Action action)
        {
            try
            {
                action();
                Tracing.Tracer.LogText(done + " " + AutomationService.Instance.ServerName);
            }
            catch (Exception exception)
            {
                Tracing.Tracer.LogError(exception);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Reading ServerName runs inside Run, so an error from the service at this point is
            // logged in the window and the title stays as the constructor set it.
            Run("Started", () => Text = AutomationService.Instance.ServerName);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The service is disposed while the listener is still attached, so what it traces on
            // the way down can still reach the box.
            AutomationService.Instance.Dispose();
            Trace.Listeners.Remove(listener);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Adds what is traced, from any thread, to the window's log
        /// </summary>
        private class LogListener : TraceListener
        {
            private readonly ServerForm form;

            public LogListener(ServerForm form)
            {
                this.form = form;
            }

            public override void Write(string message)
            {
                // BeginInvoke needs a window handle, so text traced before the handle exists is
                // dropped instead of throwing.
                if (form.IsHandleCreated)
                {
                    form.BeginInvoke(new Action(() => form.log.AppendText(message)));
                }
            }

            public override void WriteLine(string message)
            {
                Write(message + Environment.NewLine);
            }
        }
    }
}
