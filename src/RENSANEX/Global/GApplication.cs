using System;
using System.Windows.Forms;
using System.IO;

using Microsoft.Win32;
using AlriLor.RENSANEX.Control;
using AlriLor.Screen.Base;

namespace AlriLor.RENSANEX.Global
{
    /// <summary>
    /// Process-wide settings and helpers: installed client paths, message boxes, screen loading and
    /// status-bar text.
    /// </summary>
    static class GApplication
    {
        public static string _szAppVersion = GVersion.AppVersion;
        public static string _szAppType = "GENERAL";
        public static string _szAppPath = "";
        public static string _szTitle = "AlriLor";   
        public static Form _formMain = null;
        public static MDIControl _MDIControl = null;
        public static QueryMDIControl _QueryMDIControl = null;

        public static bool _bRestartApplication = false;
        public static Form MainForm { get { return _formMain; } set { _formMain = value; } }
        public static MDIControl MDIControl { get { return _MDIControl; } set { _MDIControl = value; } }
        public static QueryMDIControl QueryMDIControl { get { return _QueryMDIControl; } set { _QueryMDIControl = value; } }
        public static string AppVersion { get { return _szAppVersion; } set { _szAppVersion = value; } }
        public static string AppPath { get { return _szAppPath; } set { _szAppPath = value; } }
        public static string Title { get { return _szTitle; } set { _szTitle = value; } }
        public static bool RestartApplication { get { return _bRestartApplication; } set { _bRestartApplication = value; } }
        public static string AppType { get { return _szAppType; } set { _szAppType = value; } }
        /// <summary>
        /// INSIDE BANK AP경로
        /// </summary>
        public static string _szInsidePath = "";
        /// <summary>
        /// INSIDE BANK AP경로
        /// </summary>
        public static string InsideBankAppPath { get { return _szInsidePath; } set { _szInsidePath = value; } }

        /// <summary>
        /// INSIDE BANK lite AP경로
        /// </summary>
        public static string _szInsideLitePath = "";
        /// <summary>
        /// INSIDE BANK lite AP경로
        /// </summary>
        public static string InsideBankLiteAppPath { get { return _szInsideLitePath; } set { _szInsideLitePath = value; } }

        /// <summary>
        /// INSIDE BANK NEW AP경로
        /// </summary>
        public static string _szInsideNewCPath = "";
        /// <summary>
        /// INSIDE BANK NEW AP경로
        /// </summary>
        public static string InsideBankNewCAppPath { get { return _szInsideNewCPath; } set { _szInsideNewCPath = value; } }

        /// <summary>
        /// INSIDE BANK NEW AP경로
        /// </summary>
        public static string _szInsideNewSPath = "";
        /// <summary>
        /// INSIDE BANK NEW AP경로
        /// </summary>
        public static string InsideBankNewSAppPath { get { return _szInsideNewSPath; } set { _szInsideNewSPath = value; } }

        /// <summary>
        /// Global Application 초기화
        /// </summary>
        /// <returns>성공시 0, 실패시 에러코드</returns>
        public static int Initialize()
        {
            try
            {
                // Stored with a trailing backslash, so callers append file names directly.
                _szAppPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\";

                RegistryKey reg = Registry.CurrentUser;

                    // inside bank
                    // HKCU\Software\ZalviNix\NeoICube
                    // ExecuteDir : D:\Program Files (x86)\NICrbInside
                    RegistryKey regInside = reg.OpenSubKey(@"Software\ZalviNix\NeoICube", RegistryKeyPermissionCheck.ReadSubTree);
                    // Each client path is set only when its registry value exists. Otherwise it
                    // keeps its empty default.
                    if (regInside != null && regInside.GetValue("ExecuteDir") != null)
                    {
                        InsideBankAppPath = regInside.GetValue("ExecuteDir").ToString();
                    }
                    if (regInside != null) regInside.Close();

                    // inside bank lite
                    // HKCU\Software\PelmeNo\InsideBankLite\IBL
                    // AppDirectory : D:\Program Files (x86)\NIPDALite\bin\
                    regInside = reg.OpenSubKey(@"Software\PelmeNo\InsideBankLite\IBL", RegistryKeyPermissionCheck.ReadSubTree);
                    if (regInside != null && regInside.GetValue("AppDirectory") != null)
                    {
                        InsideBankLiteAppPath = regInside.GetValue("AppDirectory").ToString();
                    }
                    if (regInside != null) regInside.Close();

                    // InsideBank Client 경로 : HKCU\Software\PelmeNo\InsideBankNew\AppDirectory
                    // InsideBank Service 경로 : Client경로를 조합하여 추출

                regInside = reg.OpenSubKey(@"Software\PelmeNo\InsideBankNew", RegistryKeyPermissionCheck.ReadSubTree);
                if (regInside != null && regInside.GetValue("AppDirectory") != null)
                {
                    InsideBankNewCAppPath = regInside.GetValue("AppDirectory").ToString();

                    // The service path is derived by text substitution, e.g. "D:\X\Client\"
                    // becomes "D:\X\Service\". Every "Client" in the path is replaced. When
                    // "Client" is absent, the service path stays empty.
                    if (InsideBankNewCAppPath.Contains("Client"))
                    {
                        InsideBankNewSAppPath = InsideBankNewCAppPath.Replace("Client", "Service"); //insidebackNewC의 경로를 조합하여 위치 파악
                    }
                }
                if (regInside != null) regInside.Close();

                return 0;
            }
            catch(System.Exception ex)
            {
                // Errors are shown to the user, and -91 is returned as the failure code.
                MessageBoxStop(ex.ToString());
                return -91;
            }            
        }

        /// <summary>
        /// 알림 메시지박스 - 버튼 : 확인
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBox(string szText)
        {
            return MessageBox("", szText);
        }
        /// <summary>
        /// 경고 메시지박스 - 버튼 : 확인
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBoxWarning(string szText)
        {
            return MessageBoxWarning("", szText);
        }
        /// <summary>
        /// 중지 메시지박스 - 버튼 : 확인
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBoxStop(string szText)
        {
            return MessageBoxStop("", szText);
        }
        /// <summary>
        /// 질의 메시지박스 - 버튼 : Y/N, 초이스 : Y
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBoxYn(string szText)
        {
            return MessageBoxYn("", szText);
        }
        /// <summary>
        /// 질의 메시지박스 - 버튼 : Y/N, 초이스 : N
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBoxyN(string szText)
        {
            return MessageBoxyN("", szText);
        }

        /// <summary>
        /// 알림 메시지박스 - 버튼 : 확인
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBox(string szSubTitle, string szText)
        {
            // An empty subtitle leaves the text unchanged. A non-empty subtitle is put above the
            // text, separated by a blank line. The same rule applies to every overload below, and
            // a null subtitle throws.
            if (szSubTitle.Length > 0)
                szText = szSubTitle + "\n\n" + szText;

            return System.Windows.Forms.MessageBox.Show(szText, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// 경고 메시지박스 - 버튼 : 확인
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBoxWarning(string szSubTitle, string szText)
        {
            if (szSubTitle.Length > 0)
                szText = szSubTitle + "\n\n" + szText;

            return System.Windows.Forms.MessageBox.Show(szText, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// 중지 메시지박스 - 버튼 : 확인
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBoxStop(string szSubTitle, string szText)
        {
            if (szSubTitle.Length > 0)
                szText = szSubTitle + "\n\n" + szText;

            return System.Windows.Forms.MessageBox.Show(szText, Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        /// <summary>
        /// 질의 메시지박스 - 버튼 : Y/N, 초이스 : Y
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBoxYn(string szSubTitle, string szText)
        {
            if (szSubTitle.Length > 0)
                szText = szSubTitle + "\n\n" + szText;

            // Yes is the default button, so pressing Enter confirms.
            return System.Windows.Forms.MessageBox.Show(szText, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// 질의 메시지박스 - 버튼 : Y/N, 초이스 : N
        /// </summary>
        /// <param name="szText"></param>
        public static DialogResult MessageBoxyN(string szSubTitle, string szText)
        {
            if (szSubTitle.Length > 0)
                szText = szSubTitle + "\n\n" + szText;

            // No is the default button, so pressing Enter declines.
            return System.Windows.Forms.MessageBox.Show(szText, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// 스크린 생성!
        /// </summary>
        /// <param name="nScreenCode">스크린코드</param>
        /// <param name="screenParameter">스크린생성시 전달할 파라미터</param>
        /// <param name="screenResult">스크린이 종료될 때 전달되는 결과값</param>
        /// <returns>생성결과, SCREEN_RCODE 참고</returns>
        public static int LoadScreen(int nScreenCode, ScreenOption screenOption, out ScreenResult screenResult)
        {
            // The code is zero-padded to four digits, e.g. 12 becomes "0012".
            return LoadScreen(nScreenCode.ToString("D4"), screenOption, out screenResult);
        }

        /// <summary>
        /// 스크린 생성!
        /// </summary>
        /// <param name="szScreenCode">스크린코드</param>
        /// <param name="screenParameter">스크린생성시 전달할 파라미터</param>
        /// <param name="screenResult">스크린이 종료될 때 전달되는 결과값</param>
        /// <returns>생성결과, SCREEN_RCODE 참고</returns>
        public static int LoadScreen(string szScreenCode, ScreenOption screenOption, out ScreenResult screenResult)
        {
            // Pre-set so that the out parameter is assigned even if Load throws before assigning
            // it.
            screenResult = new ScreenResult();

            string szErrMsgPrex = "화면을 생성할 수 없습니다.\n";

            try
            {
                SCREEN_RCODE rc = GContainer.M_SCR.Load(szScreenCode, screenOption, out screenResult);

                if (rc != SCREEN_RCODE.SUCCESS)
                {
                    // Result codes not listed here return -1 without showing a message.
                    switch (rc)
                    {
                        case SCREEN_RCODE.UNSUPPORTED_CODE:
                            MessageBoxStop(screenResult.ScreenName, szErrMsgPrex + "정의되지 않은 화면코드 입니다.");
                            break;
                        case SCREEN_RCODE.UNSUPPORTED_TYPE:
                            MessageBoxStop(screenResult.ScreenName, szErrMsgPrex + "정의되지 않은 화면형식 입니다.");
                            break;
                        case SCREEN_RCODE.AUTHORITY_VIOLATION:
                            MessageBoxStop(screenResult.ScreenName, szErrMsgPrex + "화면을 사용할 권한이 없습니다.");
                            break;
                        case SCREEN_RCODE.EXCEPTION:
                            MessageBoxStop(screenResult.ScreenName, szErrMsgPrex + "예외 오류가 발생했습니다.");
                            break;
                    }
                    return -1;
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                // On an exception the result is overwritten with a marker name and no screen, and
                // EXCEPTION is returned. A normal load failure returns -1 instead.
                screenResult.DialogResult = DialogResult.None;
                screenResult.ScreenName = "[EXCEPTION]";
                screenResult.ScreenBase = null;
                return (int)SCREEN_RCODE.EXCEPTION;
            }

            return 0;
        }

        /// <summary>
        /// 상태바 표시 처리
        /// </summary>
        /// <param name="szMessage"></param>
        public static void SetStatusText(ScreenBase sb, string szMessage)
        {
            // 메인 화면에게 통지
            ScreenEventArgs screen_event = new ScreenEventArgs();
            // The message is routed to the screen with code "MAIN" through the calling screen, so
            // sb must not be null.
            screen_event.TargetScreenCode = "MAIN";
            screen_event.Data["OPCODE"] = "SetStatusText";
            screen_event.Data["MSG"] = szMessage;
            sb.OnScreen_Send(screen_event);
        }
    }


}
