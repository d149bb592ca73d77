using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using AlriLor;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen;

namespace AlriLor.Tests
{
    /// <summary>
    /// Runs every window test on one UI thread, with the program started once as Program.Main does.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private static Thread _thread;
        private static FMain _main;

        public static FMain Main { get { return _main; } }

        public static void Run(Action action)
        {
            lock (Queue)
            {
                if (_thread == null)
                {
                    _thread = new Thread(Loop) { IsBackground = true };
                    _thread.SetApartmentState(ApartmentState.STA);
                    _thread.Start();
                }
            }
            Exception error = null;
            var done = new ManualResetEventSlim();
            Queue.Add(() => { try { action(); } catch (Exception ex) { error = ex; } finally { done.Set(); } });
            done.Wait();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>Starts the main window once (Program.Initialize, then FMain shown).</summary>
        public static void RunMain(Action action)
        {
            Run(() =>
            {
                if (_main == null)
                {
                    if (Program.Initialize() != 0)
                        throw new InvalidOperationException("Program.Initialize failed");
                    _main = new FMain();
                    _main.Show();
                    WaitFor(() => GApplication.QueryMDIControl != null && GApplication.QueryMDIControl.TabPages.Count > 0);
                    Pump(1500);
                }
                action();
            });
        }

        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                Thread.Sleep(10);
            }
            return condition();
        }

        private static void Loop()
        {
            while (true)
            {
                Action action;
                if (Queue.TryTake(out action, 10))
                    action();
                Application.DoEvents();
            }
        }
    }
}
