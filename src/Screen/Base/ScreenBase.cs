/*
 * Base form for screens, giving default identity values that subclasses override, messaging
 * between screens, message boxes titled with the screen name, and a wait window on its own thread.
 * Messages leave through OnScreen_Send, which raises OnScreenEventHandler_Send. They arrive
 * through D_OnScreen_Recv from any thread, which hands them to the virtual OnScreen_Recv on the
 * form's UI thread. ShowWaitScreen and HideWaitScreen share _waitScreen and _waitScreenThread
 * between the calling thread and the wait thread.
 */
namespace AlriLor.Screen.Base
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows.Forms;
    using AlriLor.RENSANEX.Global;

    public class ScreenBase : Form, IScreen
    {
        #region Fields (5)

        /// <summary>
        /// Lets HideWaitScreen run ScreenWait.Exit through Invoke on the thread that created the
        /// wait window.
        /// </summary>
        public delegate void CloseWaitScreen();

        protected ScreenOption _screenOption;

        protected String _screenCode = "";

        public event ScreenEventHandler_Send OnScreenEventHandler_Send = null;

        /// <summary>
        /// Written by the wait thread in ShowWaitScreenThreadProc, then read and cleared by
        /// HideWaitScreen on the caller's thread.
        /// </summary>
        protected ScreenWait _waitScreen = null;
        protected Thread _waitScreenThread = null;
        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Constructors

        public ScreenBase()
        {
        }

        #endregion Constructors

        #region Properties (2)

        public ScreenOption Options
        {
            get
            {
                return _screenOption;
            }
            set
            {
                _screenOption = value;
            }
        }

        public String ScreenCode
        {
            get
            {
                return _screenCode;
            }
            set
            {
                _screenCode = value;
            }
        }

        #endregion Properties

        #region Methods (43)

        /// <summary>화면에서 통신문서를 발생 시킵니다.
        /// </summary>
        /// <param name="e">통신ID,전문등을 갖는 매개변수 입니다.</param>
        public void OnScreen_Send(ScreenEventArgs e)
        {
            // With no subscriber the message is dropped without error.
            if (OnScreenEventHandler_Send != null)
                OnScreenEventHandler_Send(this, e);
        }

        /// <summary>
        /// 서버로부터 수신된 전문을 화면의 스레드에서 OnScreen_Recv로 전달합니다.
        /// </summary>
        /// <param name="sender">보내는 화면</param>
        /// <param name="e">전문과 기타 정보</param>
        public void D_OnScreen_Recv(object sender, ScreenEventArgs e)
        {
            try
            {
                // Callers may be on any thread; Invoke runs OnScreen_Recv on the thread that owns
                // this form, blocks until it returns, and rethrows its exceptions here.
                if (this.InvokeRequired)
                {
                    ScreenEventHandler_Recv _handler = new ScreenEventHandler_Recv(OnScreen_Recv);
                    this.Invoke(_handler, new object[] { sender, e });
                }
                else
                {
                    OnScreen_Recv(sender, e);
                }
            }
            catch (System.ObjectDisposedException ex)
            {
                // Invoke on a disposed form ends up here; this and every other failure below is
                // only traced, and the message is lost.
                Trace.WriteLine(ex.ToString());
            }
            catch (System.NullReferenceException ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Derived screens override this to handle messages; when reached through D_OnScreen_Recv
        /// it runs on the form's UI thread.
        /// </summary>
        public virtual void OnScreen_Recv(object sender, ScreenEventArgs e) { }

        /// <summary>
        /// Defaults that screens override to describe themselves; GetScreenName also titles the
        /// message boxes below and, for form screens, the main window.
        /// </summary>
        public virtual SCREEN_TYPE GetScreenType()
        {
            return SCREEN_TYPE.NONE;
        }

        public virtual String GetScreenCode()
        {
            return "NONE";
        }

        public virtual String GetScreenName()
        {
            return "NONE";
        }

        public virtual String GetScreenDescription()
        {
            return "NONE";
        }

        public virtual bool UseMutipleInstance()
        {
            return true;
        }

        public virtual bool UseScreenEvent()
        {
            return true;
        }

        /// <summary>
        /// The single-argument forms pass an empty subtitle, so the box is titled with the screen
        /// name alone.
        /// </summary>
        public DialogResult MessageBox(String szText)
        {
            return MessageBox("", szText);
        }

        public DialogResult MessageBoxWarning(String szText)
        {
            return MessageBoxWarning("", szText);
        }

        public DialogResult MessageBoxStop(String szText)
        {
            return MessageBoxStop("", szText);
        }

        public DialogResult MessageBoxYn(String szText)
        {
            return MessageBoxYn("", szText);
        }

        public DialogResult MessageBoxyN(String szText)
        {
            return MessageBoxyN("", szText);
        }

        public DialogResult MessageBox(String szSubTitle, String szText)
        {
            // Example: screen name "[G9001] MSSQL DB" with subtitle "Save" gives "[G9001] MSSQL DB
            // - Save"; an empty subtitle gives the screen name alone, and a null subtitle throws
            // on Length.
            if (szSubTitle.Length > 0)
                szSubTitle = this.GetScreenName() + " - " + szSubTitle;
            else
                szSubTitle = this.GetScreenName();

            return GApplication.MessageBox(szSubTitle, szText);
        }

        /// <summary>
        /// Same title rule as the two-argument MessageBox; only the GApplication call differs.
        /// </summary>
        public DialogResult MessageBoxWarning(String szSubTitle, String szText)
        {
            if (szSubTitle.Length > 0)
                szSubTitle = this.GetScreenName() + " - " + szSubTitle;
            else
                szSubTitle = this.GetScreenName();

            return GApplication.MessageBoxWarning(szSubTitle, szText);
        }

        public DialogResult MessageBoxStop(String szSubTitle, String szText)
        {
            if (szSubTitle.Length > 0)
                szSubTitle = this.GetScreenName() + " - " + szSubTitle;
            else
                szSubTitle = this.GetScreenName();

            return GApplication.MessageBoxStop(szSubTitle, szText);
        }

        public DialogResult MessageBoxYn(String szSubTitle, String szText)
        {
            if (szSubTitle.Length > 0)
                szSubTitle = this.GetScreenName() + " - " + szSubTitle;
            else
                szSubTitle = this.GetScreenName();

            return GApplication.MessageBoxYn(szSubTitle, szText);
        }

        public DialogResult MessageBoxyN(String szSubTitle, String szText)
        {
            if (szSubTitle.Length > 0)
                szSubTitle = this.GetScreenName() + " - " + szSubTitle;
            else
                szSubTitle = this.GetScreenName();

            return GApplication.MessageBoxyN(szSubTitle, szText);
        }

        public void ShowWaitScreen()
        {
            try
            {
                // Closes any wait window that is still open first, so the shared fields track only
                // one window at a time.
                this.HideWaitScreen();
                // ShowDialog blocks, so the window runs its own message loop on a separate thread,
                // and this method returns before _waitScreen is assigned.
                _waitScreenThread = new Thread(new ThreadStart(this.ShowWaitScreenThreadProc));
                // A background thread does not keep the process alive if the application exits
                // with the window still open.
                _waitScreenThread.IsBackground = true;
                // Windows Forms windows need a single-threaded apartment.
                _waitScreenThread.SetApartmentState(ApartmentState.STA);
                _waitScreenThread.Start();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        public void HideWaitScreen()
        {
            try
            {
                // Waits (5 s at most) until a wait window whose thread has only just started has
                // assigned _waitScreen, so it is not left open.
                for (int i = 0; i < 500 && _waitScreen == null && _waitScreenThread != null && _waitScreenThread.IsAlive; i++)
                    Thread.Sleep(10);
                // The window is moved into a local and the field cleared first, so a later call
                // does not find the same window again.
                ScreenWait ws = _waitScreen;
                _waitScreen = null;
                if (ws != null)
                {
                    // The window belongs to the wait thread, so from any other thread Exit is
                    // marshalled there through CloseWaitScreen.
                    if (ws.InvokeRequired)
                    {
                        CloseWaitScreen closeWaitScreen = new CloseWaitScreen(ws.Exit);
                        ws.Invoke(closeWaitScreen);
                    }
                    else
                    {
                        ws.Exit();
                    }
                }
                
                if (_waitScreenThread != null)
                {
                    if (_waitScreenThread.IsAlive)
                    {
                        // Interrupt plus a 10 ms Join gives the wait thread a brief chance to end,
                        // and the field is cleared either way; a thread that has already finished
                        // stays in the field until the next ShowWaitScreen replaces it.
                        _waitScreenThread.Interrupt();
                        _waitScreenThread.Join(10);
                        _waitScreenThread = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected void ShowWaitScreenThreadProc()
        {
            try
            {
                // Initializes OLE on this new thread before the window is created.
                System.Windows.Forms.Application.OleRequired();
                // Assigned before ShowDialog, which blocks until the window closes, so
                // HideWaitScreen can reach the window while it is shown.
                _waitScreen = new ScreenWait();
                _waitScreen.ShowDialog();
            }
            catch (Exception ex)
            {
                // Exceptions on the wait thread, including a ThreadInterruptedException caused by
                // HideWaitScreen's Interrupt, are traced here instead of ending the process.
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Nothing in this class assigns components, so here only the base Form disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
