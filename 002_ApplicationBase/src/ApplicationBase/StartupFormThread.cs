/*
 * Shows a splash window on its own thread and lets other threads close it, even if the close
 * request comes before the window's handle exists.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ApplicationBase
{
    internal class StartupFormThread
    {
        public Form _StartupForm;
        public Thread StartupThread;
        /// <summary>
        /// Volatile because it is written by the caller's thread and read on the splash thread.
        /// </summary>
        private volatile bool _CloseRequested;

        private void StartupForm_HandleCreated(object sender, EventArgs e)
        {
            // Handles a close request made before the handle existed.
            if (_CloseRequested)
                _StartupForm.BeginInvoke(new CloseHandler(_StartupForm.Close));
        }

        private void StartupThreadProc()
        {
            _StartupForm.ShowDialog();
        }

        public StartupFormThread(AssemblyName an)
        {
            _StartupForm = new StartupWindow(an);
            _StartupForm.HandleCreated += StartupForm_HandleCreated;
            StartupThread = new Thread(StartupThreadProc);
            StartupThread.Start();
        }

        public void CloseStartUpForm()
        {
            _CloseRequested = true;
            try
            {
                // Invoke runs Close on the splash thread. Its failures are swallowed, and the
                // HandleCreated check covers an early request.
                _StartupForm.Invoke(new CloseHandler(_StartupForm.Close));
            }
            catch (Exception)
            {
            }
        }

        delegate void CloseHandler();
    }
}
