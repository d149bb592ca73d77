/*
 * Loads screen objects by code through reflection on one assembly and relays screen messages to
 * open screens. While heavier form screens are being built, it shows a modal wait window on a
 * separate STA thread. Load resolves a type name and sets up the instance according to its screen
 * type. It subscribes the instance's send event to GContainer.M_SCR.OnScreen_Send, and its finally
 * block hides the wait window on every path. The assembly, the wait window and its thread are
 * static, so all ScreenManager instances share them. A broadcast visits the main form, its owned
 * forms and the whole control tree, and calls each matching screen's receive handler
 * asynchronously.
 */
using AlriLor.RENSANEX.Global;
using AlriLor.Screen.Base;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AlriLor.Screen
{
    /// <summary>
    /// 화면 객체 로딩/ 메쉬지 리시브 관리자
    /// </summary>
    public class ScreenManager
    {
        public ScreenManager()
        {
            // Loads by display name with no catch here, so an assembly that cannot be found throws
            // out of the constructor; each construction replaces the shared static reference.
            _asmScreen = System.Reflection.Assembly.Load(_szAssembly);
        }


        static protected string _szAssembly = "AlriLor"; //asm.asm 파일명
        /// <summary>
        /// Namespace prefix; "D", "G" or "F" plus the screen code is appended to it to build a type
        /// full name.
        /// </summary>
        static protected string _szScreenTypeName = "AlriLor.Screen";
        static protected Assembly _asmScreen = null;
        /// <summary>
        /// Assigned on the wait thread and cleared by HideWaitScreen, which reads it and nulls it
        /// before closing, so a second hide finds nothing to close.
        /// </summary>
        static protected ScreenWait _waitScreen = null;
        static protected Thread _waitScreenThread = null;
        /// <summary>
        /// Matches ScreenWait.Exit, so the close can be marshalled with Invoke onto the wait
        /// window's own thread.
        /// </summary>
        public delegate void CloseWaitScreen();

        /// <summary>
        /// 대기중 윈도우에 표시
        /// </summary>
        public void ShowWaitScreen()
        {
            try
            {
                // Any earlier wait window is hidden first, so only one wait thread is tracked at a
                // time.
                HideWaitScreen();

                _waitScreenThread = new Thread(new ThreadStart(ShowWaitScreenThreadProc));
                // As a background thread it does not keep the process alive, and Windows Forms
                // dialogs need the single-threaded apartment set before Start.
                _waitScreenThread.IsBackground = true;
                _waitScreenThread.SetApartmentState(ApartmentState.STA);
                _waitScreenThread.Start();
            }
            catch (System.Exception except)
            {
                Trace.WriteLine(except.ToString());
            }
        }

        /// <summary>
        /// 대기중 윈도우 숨김
        /// </summary>
        public void HideWaitScreen()
        {
            try
            {
                // Waits (5 s at most) until a wait window whose thread has only just started has
                // assigned _waitScreen, so it is not left open.
                for (int i = 0; i < 500 && _waitScreen == null && _waitScreenThread != null && _waitScreenThread.IsAlive; i++)
                    System.Threading.Thread.Sleep(10);
                // The field is copied and cleared before closing, so later calls see no window
                // even while Exit is still running.
                ScreenWait waitScreen = _waitScreen;
                _waitScreen = null;

                if (waitScreen != null)
                {
                    // The window belongs to the wait thread, so other threads go through Invoke,
                    // which blocks until that thread's message loop runs Exit.
                    if (waitScreen.InvokeRequired)
                    {
                        CloseWaitScreen doClose = new CloseWaitScreen(waitScreen.Exit);
                        waitScreen.Invoke(doClose);
                    }
                    else
                    {
                        waitScreen.Exit();
                    }
                }

                if (_waitScreenThread != null && _waitScreenThread.IsAlive)
                {
                    // Interrupt and a 10 ms Join only nudge the thread. The field is cleared only
                    // when the thread was still alive; a finished thread stays referenced, which
                    // the wait loop above tolerates because it checks IsAlive.
                    _waitScreenThread.Interrupt();
                    _waitScreenThread.Join(10);
                    _waitScreenThread = null;
                }
            }
            catch (System.Exception except)
            {
                Trace.WriteLine(except.ToString());
            }
        }

        /// <summary>
        /// 화면 로딩 윈도우 방식 처리
        /// </summary>
        protected void ShowWaitScreenThreadProc()
        {
            try
            {
                Application.OleRequired();
                // The field is set before ShowDialog, which blocks this thread in its own message
                // loop until the dialog closes; HideWaitScreen polls for this assignment.
                _waitScreen = new ScreenWait();
                _waitScreen.ShowDialog();
            }
            catch (System.Exception except)
            {
                Trace.WriteLine(except.ToString());
            }
        }


        /// <summary>
        /// 화면 로딩
        /// </summary>
        public SCREEN_RCODE Load(string szCode, ScreenOption screenOption, out ScreenResult screenResult)
        {
            ScreenBase screenBase = null;

            // Initialised first, so an unsupported code or type returns with "[NONE]", a null
            // ScreenBase and DialogResult.None.
            screenResult = new ScreenResult();
            screenResult.DialogResult = DialogResult.None;
            screenResult.ScreenName = "[NONE]";
            screenResult.ScreenBase = null;

            try
            {
                // 화면 객체 생성
                // 1. Dialog
                // 2. Global - GuideInfo 등, 무거운것들....
                // 3. Form - 주가화면들
                // UI
                string szTypeFullName = _szScreenTypeName + ".D" + szCode;
                // Lookup order is D, then G, then F prefix: for code "1234" this tries
                // AlriLor.Screen.D1234, G1234, then F1234. CreateInstance returns null when
                // the type is absent, which drives the fallback.
                screenBase = (ScreenBase)_asmScreen.CreateInstance(szTypeFullName);

                if (screenBase == null)
                {
                    szTypeFullName = _szScreenTypeName + ".G" + szCode;
                    screenBase = (ScreenBase)_asmScreen.CreateInstance(szTypeFullName);

                    if (screenBase == null)
                    {
                        // The wait window appears only after both the D and G lookups fail, just
                        // before the F type is tried.
                        ShowWaitScreen();

                        szTypeFullName = _szScreenTypeName + ".F" + szCode;
                        screenBase = (ScreenBase)_asmScreen.CreateInstance(szTypeFullName);
                        System.Console.WriteLine("흐름 체크1 : " + screenBase + " : " + szTypeFullName);
                        if (screenBase == null)
                        {
                            Trace.WriteLine("SCRM : Load() - UNSUPPORTED_CODE");
                            return SCREEN_RCODE.UNSUPPORTED_CODE;       // 지원 하지 않는 코드
                        }
                    }
                }

                // The type chooses the setup branch; any value other than FORM, DIALOG or GLOBAL
                // is rejected after the instance has been constructed.
                SCREEN_TYPE screenType = screenBase.GetScreenType();

                if ((screenType != SCREEN_TYPE.FORM) && (screenType != SCREEN_TYPE.DIALOG) && (screenType != SCREEN_TYPE.GLOBAL))
                {
                    System.Console.WriteLine("흐름 체크3");
                    Trace.WriteLine("SCRM : Load() - UNSUPPORTED_TYPE");
                    return SCREEN_RCODE.UNSUPPORTED_TYPE;
                }

                screenResult.ScreenName = screenBase.GetScreenName();
                screenResult.ScreenBase = screenBase;

                // The window text is the screen name, the same value that is returned in
                // screenResult.
                screenBase.Text = screenBase.GetScreenName();
                screenBase.Options = screenOption;

                if (screenType == SCREEN_TYPE.FORM)
                {
                    // UI 형태
                    screenBase.OnScreenEventHandler_Send += new ScreenEventHandler_Send(GContainer.M_SCR.OnScreen_Send);
                    // A form screen is embedded as a non-top-level child that fills its container.
                    screenBase.TopLevel = false;
                    screenBase.Dock = DockStyle.Fill;

                    // Portal 은 열어 놓는다.
                    if (screenBase.GetScreenCode() == "3001")
                    {
                        // This code goes into QueryMDIControl and skips the open-form check below,
                        // so each load adds it again.
                        AlriLor.RENSANEX.Global.GApplication.QueryMDIControl.Add(screenBase);
                    }
                    else
                    {
                        // Open forms are looked up by the type letter plus code, e.g. "F1234"; if
                        // one is found the existing screen is focused and returned, and the new
                        // copy is disposed instead of added.
                        Form of = Application.OpenForms[screenType.ToString().Substring(0, 1) + szCode];

                        if (of != null)
                        {
                            AlriLor.RENSANEX.Global.GApplication.MDIControl.FocusForm((ScreenBase)of);
                            screenResult.ScreenBase = (ScreenBase)of;
                            screenBase.Dispose();
                            return SCREEN_RCODE.SUCCESS;
                        }

                        // MDI컨트롤에 화면 추가
                        AlriLor.RENSANEX.Global.GApplication.MDIControl.Add(screenBase);
                    }
                }
                else if (screenType == SCREEN_TYPE.DIALOG)
                {
                    // Dialog 형태
                    screenBase.OnScreenEventHandler_Send += new ScreenEventHandler_Send(GContainer.M_SCR.OnScreen_Send);
                    // Falls back to the main form when the options give no owner.
                    screenBase.Owner = screenOption.Owner == null ? AlriLor.RENSANEX.Global.GApplication.MainForm : screenOption.Owner;

                    // With no usable owner the dialog is shown unowned. With DoModal, ShowDialog
                    // blocks here until the dialog closes, and its result is returned in
                    // screenResult.
                    if (screenBase.Owner == null || screenBase.Owner.IsDisposed)
                    {
                        if (screenOption.DoModal)
                            screenResult.DialogResult = screenBase.ShowDialog();
                        else
                            screenBase.Show();
                    }
                    else
                    {
                        if (screenOption.DoModal)
                            screenResult.DialogResult = screenBase.ShowDialog(screenBase.Owner);
                        else
                            screenBase.Show(screenBase.Owner);
                    }
                }
                else if (screenType == SCREEN_TYPE.GLOBAL)
                {
                    // UI 형태
                    screenBase.OnScreenEventHandler_Send += new ScreenEventHandler_Send(GContainer.M_SCR.OnScreen_Send);
                    // A global screen is configured but not shown or added anywhere; the caller
                    // gets it through screenResult.ScreenBase.
                    screenBase.Owner = screenOption.Owner == null ? AlriLor.RENSANEX.Global.GApplication.MainForm : screenOption.Owner;
                    screenBase.TopLevel = false;
                    screenBase.Dock = DockStyle.Fill;
                }
            }
            catch (System.Exception except)
            {
                Trace.WriteLine(except.ToString());
                    
                // The instance may already be in screenResult.ScreenBase if the failure came after
                // it was stored.
                screenResult.ScreenName = "[EXCEPTION]";
                Trace.WriteLine("SCRM : Load() - EXCEPTION");
                return SCREEN_RCODE.EXCEPTION;
                
            }
            finally
            {
                HideWaitScreen();
            }

            // Also reached after a modal dialog closes, because ShowDialog returns before this
            // line.
            return SCREEN_RCODE.SUCCESS;
        }

        /// <summary>
        /// Handler shape used for each loaded screen's send event; it passes straight to
        /// BroadcastEvent.
        /// </summary>
        public void OnScreen_Send(object sender, ScreenEventArgs e)
        {
            BroadcastEvent(sender, e);
        }

        /// <summary>
        /// 메쉬지 방송
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BroadcastEvent(object sender, ScreenEventArgs e)
        {
            try
            {
                // Lock 걸기
                Monitor.Enter(this);

                Form mainform = AlriLor.RENSANEX.Global.GApplication.MainForm;

                if (mainform == null || mainform.IsDisposed)
                    return;

                // The main form must be a ScreenBase; otherwise the cast throws and the catch ends
                // the broadcast before any other screen is reached.
                InvokeEvent((ScreenBase)mainform, sender, e);

                // MainForm 아래의 오픈폼
                for (int i = 0; i < mainform.OwnedForms.Length; i++)
                {
                    if (mainform.OwnedForms[i] is ScreenBase)
                        InvokeEvent((ScreenBase)mainform.OwnedForms[i], sender, e);
                }

                // Recursing into the control tree reaches screens embedded as non-top-level
                // children, such as those added to the MDI control.
                FindScreenAndInvoke(mainform.Controls, sender, e);
            }
            catch (System.Exception except)
            {
                System.Diagnostics.Trace.WriteLine(except.ToString());
            }
            finally
            {
                // Lock 풀기
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// ScreenBase 객체를 찾아 Even를 콜함
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="ctrls"></param>
        protected void FindScreenAndInvoke(Control.ControlCollection ctrls, object sender, ScreenEventArgs e)
        {
            // Depth-first walk. A ScreenBase gets the event first, then its owned forms, then its
            // children; any other control is only recursed into.
            foreach (Control ctrl in ctrls)
            {
                if (ctrl is ScreenBase)
                {
                    // Exceptions are caught per screen, so one failing screen does not stop the
                    // walk over its siblings.
                    try
                    {
                        InvokeEvent((ScreenBase)ctrl, sender, e);
                        Form form = (Form)ctrl;

                        for (int i = 0; i < form.OwnedForms.Length; i++)
                        {
                            if (form.OwnedForms[i] is ScreenBase)
                                InvokeEvent((ScreenBase)form.OwnedForms[i], sender, e);
                        }

                        FindScreenAndInvoke(ctrl.Controls, sender, e);
                    }
                    catch (System.Exception except)
                    {
                        System.Diagnostics.Trace.WriteLine(except.ToString());
                        Trace.WriteLine("SCRM : FindScreenAndInvoke() - EXCEPTION");
                    }
                }
                else
                {
                    FindScreenAndInvoke(ctrl.Controls, sender, e);
                }
            }
        }

        protected void InvokeEvent(ScreenBase SB, object sender, ScreenEventArgs e)
        {
            // 대상 화면 코드가 지정되어 있고 SB가 대상이 아니면 아웃...
            if (e.TargetScreenCode.Length != 0)
            {
                if (SB.GetScreenCode() != e.TargetScreenCode)
                    return;
            }

            // Event를 사용하겠다!
            if (SB.UseScreenEvent())
            {
                ScreenEventHandler_Recv p = new ScreenEventHandler_Recv(SB.D_OnScreen_Recv);
                // BeginInvoke runs D_OnScreen_Recv on a thread-pool thread, and no EndInvoke
                // follows, so the broadcast neither waits for the handler nor sees its outcome.
                p.BeginInvoke(sender, e, null, null);
                // Sleep(0) gives up the rest of the time slice to other ready threads.
                System.Threading.Thread.Sleep(0);
            }
        }
    }
}
