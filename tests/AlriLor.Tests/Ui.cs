/*
 * Runs window tests on one dedicated STA thread. Run starts that thread on first use, queues the
 * action, and blocks the calling test thread until the action ends, rethrowing its exception or
 * failing after two minutes. RunMain adds a one-time program start with FMain shown, which stays
 * up for all later tests. Pump, WaitFor and Modal drive the message loop or a forms timer, so they
 * are called from inside actions already on that thread. Field and Raise reach non-public members
 * by reflection.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlriLor;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AlriLor.Tests
{
    /// <summary>
    /// Runs every window test on one UI thread, with the program started once as Program.Main does.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// The queue feeds Loop and also serves as the lock object for the one-time thread start.
        /// </summary>
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private static Thread _thread;
        private static FMain _main;
        /// <summary>
        /// A test thread sets this after a timeout, and other test threads read it. Once it is
        /// true, every later Run throws at once, because the UI thread is still inside the old
        /// action.
        /// </summary>
        private static volatile bool _stuck;

        public static FMain Main { get { return _main; } }

        public static void Run(Action action)
        {
            lock (Queue)
            {
                if (_thread == null)
                {
                    // Background, so a stuck thread does not keep the test process alive. STA,
                    // because Windows Forms controls and their dialogs require a single-threaded
                    // apartment.
                    _thread = new Thread(Loop) { IsBackground = true };
                    _thread.SetApartmentState(ApartmentState.STA);
                    _thread.Start();
                }
            }
            Exception error = null;
            var done = new ManualResetEventSlim();
            if (_stuck)
                throw new InvalidOperationException("the UI thread is stuck in an earlier test");
            // The wrapper keeps the exception from reaching Loop, where it would end the only UI
            // thread. done is set in finally, so the waiting test is released on failure too.
            Queue.Add(() => { try { action(); } catch (Exception ex) { error = ex; } finally { done.Set(); } });
            // a window left waiting for the user would hang the run: fail instead
            if (!done.Wait(TimeSpan.FromMinutes(2)))
            {
                _stuck = true;
                // Lists every open form by type and caption, to show which window the action is
                // still waiting on.
                throw new TimeoutException("the UI thread did not finish the test: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Text)));
            }
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>Starts the main window once (Program.Initialize, then FMain shown).</summary>
        public static void RunMain(Action action)
        {
            Run(() =>
            {
                // _main is written only on the UI thread, so no lock is needed here. If Initialize
                // fails, _main stays null and the next RunMain tries again.
                if (_main == null)
                {
                    if (Program.Initialize() != 0)
                        throw new InvalidOperationException("Program.Initialize failed");
                    _main = new FMain();
                    _main.Show();
                    // Waits until the query tab control exists with at least one page, giving up
                    // silently after 15 s. The 1.5 s pump then handles messages still queued from
                    // start-up.
                    WaitFor(() => GApplication.QueryMDIControl != null && GApplication.QueryMDIControl.TabPages.Count > 0);
                    Pump(1500);
                }
                action();
            });
        }

        public static void Pump(int milliseconds)
        {
            // Wall-clock loop that handles messages every 10 ms, so timers and posted messages run
            // while the caller waits.
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Tests the condition after each DoEvents pass and returns true as soon as it holds. At
        /// the deadline it checks once more, so a condition that turns true in the last slice still
        /// counts.
        /// </summary>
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
            // Walks up from the runtime type, because GetField does not return private fields
            // declared on a base class.
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
            }
        }

        /// <summary>Raises a control's event the way the user's action does (its protected On... method).</summary>
        public static void Raise(object control, string onMethod, EventArgs args)
        {
            Type type = control.GetType();
            MethodInfo method = null;
            while (method == null && type != null)
            {
                // Each level is searched for a method taking exactly the runtime type of args.
                // Moving on to the base type finds members that reflection does not return from
                // the derived type.
                method = type.GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { args.GetType() }, null);
                type = type.BaseType;
            }
            method.Invoke(control, new object[] { args });
        }

        /// <summary>
        /// Runs an action that opens modal windows; each open window is handed to the handler, which
        /// returns true once it has dealt with (and closed) it.
        /// </summary>
        public static void Modal(Action open, Func<Form, bool> handler)
        {
            Exception error = null;
            // A forms timer, because its Tick is raised by the message loop, including the nested
            // loop of a modal dialog. This lets the handler run on the UI thread while open() is
            // blocked.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToList snapshots the forms, since closing one changes OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    try
                    {
                        // After the first handled form the tick ends; any other modal form waits
                        // for the next tick, 100 ms later.
                        if (error == null && handler(form))
                            return;
                    }
                    catch (Exception ex)
                    {
                        // Only the first failure is kept; after it the handler is no longer
                        // called.
                        error = ex;
                    }
                    // after a failed handler every modal window is closed, so the test cannot hang
                    if (error != null)
                        form.Close();
                }
            };
            timer.Start();
            try
            {
                // Blocks until every dialog it opens has closed. The finally stops the timer even
                // if open throws.
                open();
            }
            finally
            {
                timer.Stop();
            }
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>Runs an action that shows one message box, answers it and returns its text.</summary>
        public static string MessageBoxText(Action action, DialogResult answer = DialogResult.OK)
        {
            string text = null;
            Modal(action, form =>
            {
                // A form counts as a message box only if it has a private msgbox_text field; other
                // modal forms get false and stay open. Once text is set, later boxes are left
                // alone, so only the first is answered.
                FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (field == null || text != null)
                    return false;
                text = (string)field.GetValue(form);
                // Setting DialogResult on a modal form closes it and ends its ShowDialog with the
                // chosen answer.
                form.DialogResult = answer;
                return true;
            });
            // Null when no such message box appeared.
            return text;
        }

        private static void Loop()
        {
            while (true)
            {
                Action action;
                // The 10 ms timeout keeps Loop pumping messages while the queue is empty, so forms
                // left open between tests still get their paint and timer messages.
                if (Queue.TryTake(out action, 10))
                    action();
                try
                {
                    // An exception thrown from an event handler between tests is written to stderr
                    // instead of ending the loop.
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }
        }
    }
}
