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

        private void StartupThreadProc()
        {
            _StartupForm.ShowDialog();
        }

        public StartupFormThread(AssemblyName an)
        {
            _StartupForm = new StartupWindow(an);
            StartupThread = new Thread(StartupThreadProc);
            StartupThread.Start();
        }

        public void CloseStartUpForm()
        {
            try
            {
                _StartupForm.Invoke(new CloseHandler(_StartupForm.Close));
            }
            catch (Exception)
            {
            }
        }

        delegate void CloseHandler();
    }
}
