using System;
using System.Collections.Concurrent;
using System.Reflection;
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

        /// <summary>A private field of a screen or control.</summary>
        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>Raises a control's event the way the user's action does (its protected On... method).</summary>
        public static void Raise(object control, string onMethod, EventArgs args)
        {
            Type type = control.GetType();
            MethodInfo method = null;
            while (method == null && type != null)
            {
                method = type.GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { args.GetType() }, null);
                type = type.BaseType;
            }
            method.Invoke(control, new object[] { args });
        }

        /// <summary>Runs an action that shows a message box, closes the box and returns its text.</summary>
        public static string MessageBoxText(Action action)
        {
            string text = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (field == null)
                        continue;
                    text = (string)field.GetValue(form);
                    timer.Stop();
                    form.Close();
                    return;
                }
            };
            timer.Start();
            action();
            WaitFor(() => text != null, 5000);
            timer.Stop();
            return text;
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
