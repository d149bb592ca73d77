/*
 * Loads one XML configuration file per process and exposes its values as static properties,
 * together with directory paths derived from the folder the program runs in. Initialize must run
 * first: it strips a trailing Client or Service folder to find the shared root, opens
 * Config\DRADEREXConfig.xml under it, fixes the test and debug flags from the AppMode bits, builds
 * default sub-folder paths, records the machine's first IPv4 address and works out the sibling
 * client and scheduler folders. Most properties read or write the loaded profile through a section
 * name and a key, and the path properties pass the computed paths as the default argument.
 * Password and connection string values go through GCrypto in both directions, and setting
 * APP_MODE_SCHEDULER recomputes the sibling folders at once.
 */
using System;
using System.IO;
using System.Collections;
using AlriLor.RENSANEX.Common;
using AlriLor.RENSANEX.Common.Profile;
using AlriLor.RENSANEX.Global;
using System.Net.NetworkInformation;
using System.Management;
using System.Net;
using System.Net.Sockets;

namespace DRADEREX.Common.Application
{
    /// <summary>
    /// Static and process-wide: the properties go through the single shared _profile, so all
    /// callers in the process see one configuration and there is no instance to create or pass
    /// around.
    /// </summary>
    public static class InsConfigure
    {
        #region Name & Member

        /// <summary>
        /// Holds the loaded configuration and doubles as the initialized marker, because Initialize
        /// returns at once when it is non-null. It stays null until Initialize succeeds, so reading
        /// any profile-backed property before then throws NullReferenceException.
        /// </summary>
        private static AlriLor.RENSANEX.Common.Profile.Profile _profile = null;

        #region Section Name

        /// <summary>
        /// Each property passes one of these six section names together with its own key, so moving
        /// a key to another section of the configuration means changing the property as well as the
        /// file.
        /// </summary>
        private static readonly string _SectionApplication = "APPLICATION";
        private static readonly string _SectionComponent = "COMPONENT";
        private static readonly string _SectionDatabase = "DATABASE";
        private static readonly string _SectionService = "SERVICE";
        private static readonly string _SectionServicePool = "SERVICEPOOL";
        private static readonly string _SectionFirmbanking = "FIRMBANKING";

        #endregion
        #region Application Path

        /// <summary>
        /// Computed path defaults filled by Initialize; the public path properties pass them to the
        /// profile as the default argument of GetValue, alongside the key of the same name.
        /// </summary>
        private static string _AppDirectory = string.Empty;
        private static string _InsideBankDirectory = string.Empty;
        /// <summary>
        /// Unlike the other path fields, these two are filled by SetOtherAppDirectory, and they
        /// change every time APP_MODE_SCHEDULER is assigned.
        /// </summary>
        private static string _AppDirectoryByInsideBank = string.Empty;
        private static string _AppDirectoryByScheduler = string.Empty;
        private static string _AppReportDirectory = string.Empty;
        private static string _AppDocumentsDirectory = string.Empty;
        private static string _AppSaveDocumentsDirectory = string.Empty;
        private static string _AppDatabaseDirectory = string.Empty;
        private static string _AppIASDirectory = string.Empty;
        private static string _AppUserDirectory = string.Empty;
        private static string _AppHelpDirectory = string.Empty;
        private static string _AppNPKIDirectory = string.Empty;
        private static bool _APP_MODE_SCHEDULER = false;
        public static bool APP_MODE_SCHEDULER
        {
            get
            {
                return _APP_MODE_SCHEDULER;
            }
            // Setting the flag recalculates the sibling Client and Service folders immediately. If
            // it is set before Initialize the calculation runs on an empty program folder, but
            // Initialize calls SetOtherAppDirectory again, so the final paths match the flag
            // either way.
            set
            {
                _APP_MODE_SCHEDULER = value;
                SetOtherAppDirectory();
            }
        }
        public static bool APP_MODE_MANAGEMENT = false;
        public static bool APP_MODE_TEST = false;
        public static bool APP_MODE_DEBUG = false;
        public static bool APP_WEBSERVER_MODE = false;
        public static bool APP_FIRMSERVER_MODE = false;
        public static bool APP_DUAL_MODE = false;

        #endregion
        #region Network Address

        /// <summary>
        /// Filled by SetLocalIP with the first IPv4 address the host name resolves to, or the
        /// loopback text when there is none; IsLocalDatabase compares it with DbServerIp.
        /// </summary>
        public static string LocalIP = string.Empty;
        public static string AppPid = "";
        private static string _serverMacAddr = string.Empty;

        #endregion

        #endregion

        #region 초기화

        /// <summary>
        /// 설정파일(Config\DRADEREXConfig.xml)을 읽어 설정값과 경로를 초기화한다.
        /// </summary>
        public static int Initialize(string appDirectory)
        {
            // 이미 생성되었을 경우 본 함수를 수행시키지 않는다.
            if (_profile != null) return 0;

            // The folder is stored before the configuration check, so when the file is missing and
            // the exception is thrown, _AppDirectory already holds the new value while _profile
            // stays null and a later call can try again.
            _AppDirectory = appDirectory;

            // Client/Service 디렉토리를 제거하여 설정파일 위치를 찾는다.
            var replaceWord = "";
            // Only these two exact suffixes are recognised, and EndsWith is case-sensitive here; a
            // folder spelled in other case or ending with a backslash leaves replaceWord empty.
            if (appDirectory.EndsWith("\\Client"))
            {
                replaceWord = "\\Client";
            }
            else if (appDirectory.EndsWith("\\Service"))
            {
                replaceWord = "\\Service";
            }
            // LastIndexOf takes the final occurrence, so a root that itself contains the word
            // loses only the trailing folder: C:\Client\Client gives index 9 and the root
            // C:\Client.
            int _InsideBankDirectoryEndIndex = _AppDirectory.LastIndexOf(replaceWord);
            // For "C:\InsideBank\Client" the index is 12, which gives "C:\InsideBank", and the
            // file is then read from "C:\InsideBank\Config\DRADEREXConfig.xml".
            _InsideBankDirectory = _AppDirectory.Substring(0, _InsideBankDirectoryEndIndex);

            // 설정파일이 없으면 익셉션 발생시킨다.
            string xmlFilePath = String.Format(@"{0}\Config\DRADEREXConfig.xml", _InsideBankDirectory);
            // A missing file throws before _profile is assigned, so none of the later steps run
            // and the class stays uninitialized.
            if (!File.Exists(xmlFilePath))
            {
                throw new Exception(String.Format("경로에 설정파일이 존재하지 않습니다.\r\n{0}", xmlFilePath));
            }

            // This is the only place the profile is created; from here on the properties read and
            // write through this object.
            _profile = new AlriLor.RENSANEX.Common.Profile.Xml(xmlFilePath);

            // The flags are computed once here and are not refreshed if AppMode changes later.
            // Debug needs bit 16 plus a test bit: AppMode 18 gives 18&2=2 and 18&16=16, so both
            // are true; AppMode 16 alone gives test false and so debug false; the default 1 sets
            // neither.
            IsAppModeTest = (AppMode & 2) != 0 || (AppMode & 4) != 0;
            IsAppModeDebug = (AppMode & 16) != 0 && IsAppModeTest;

            #region 경로 값을 설정한다

            // Sub-folders are plain string concatenations on the program folder with no existence
            // check: for C:\App\Client, Reports becomes C:\App\Client\Reports.
            _AppReportDirectory = _AppDirectory + "\\Reports";
            _AppDocumentsDirectory = _AppDirectory + "\\Documents";
            // The save folder starts equal to Documents; it only differs once the
            // AppSaveDocumentsDirectory setter stores another value.
            _AppSaveDocumentsDirectory = _AppDocumentsDirectory;
            _AppDatabaseDirectory = _AppDirectory + "\\Database";
            _AppIASDirectory = _AppDirectory + "\\Lib\\IAS";
            _AppUserDirectory = _AppDirectory + "\\User";
            _AppHelpDirectory = _AppDirectory + "\\Help";
            // Unlike the others, this one hangs off the shared root rather than the program
            // folder: C:\App\Client gives C:\App\AppData, the same folder a C:\App\Service program
            // gets.
            _AppNPKIDirectory = _InsideBankDirectory + "\\AppData";

            #endregion

            // SetOtherAppDirectory runs last, so the sibling folders reflect whatever
            // APP_MODE_SCHEDULER holds at this moment.
            SetLocalIP();
            SetOtherAppDirectory();

            // Both exits return 0; failures surface only as exceptions.
            return 0;
        }

        #endregion

        #region 주요 설정값

        #region Application

        public static string AgencyDivision
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AgencyDivision", "1");
            }
            set
            {
                _profile.SetValue(_SectionApplication, "AgencyDivision", value);
            }
        }
        #endregion

        #region AppType, AppMode

        /// <summary>
        /// 서비스(Server),콘솔(Rule),클라이언트(Client)  필요에 따른 처리
        /// APP_TYPE_CLIENT = 0
        /// </summary>
        private static int AppType
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppType", 0);
            }
            set
            {
                _profile.SetValue(_SectionApplication, "AppType", value);
            }
        }
        /// <summary>
        /// AppMode : 비트 플래그 (2, 4 : 테스트모드, 16 : 디버그모드)
        /// </summary>
        private static int AppMode
        {
            get
            {
                // Bit flags with default 1. Initialize reads this once to derive IsAppModeTest and
                // IsAppModeDebug.
                return _profile.GetValue(_SectionApplication, "AppMode", 1);
            }
            set
            {
                _profile.SetValue(_SectionApplication, "AppMode", value);
            }
        }

        /// <summary>
        /// Set only in Initialize and false until then, so AppRegistryKey gives its production form
        /// before initialization.
        /// </summary>
        public static bool IsAppModeTest
        {
            get;
            private set;
        }

        public static bool IsAppModeDebug
        {
            get;
            private set;
        }

        #endregion

        #region Application Path

        public static string AppVersion
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppVersion", "1.0.0");
            }
            set
            {
                _profile.SetValue(_SectionApplication, "AppVersion", value);
            }
        }

        public static string AppDirectory
        {
            get
            {
                // The stored key is looked up with _AppDirectory, the folder passed to Initialize,
                // as the default argument; the path getters below follow the same pattern with
                // their own fields.
                return _profile.GetValue(_SectionApplication, "AppDirectory", _AppDirectory);
            }
        }

        public static string InsideBankDirectory
        {
            get
            {
                // The default is the root computed in Initialize, the program folder with its
                // trailing Client or Service folder removed.
                return _profile.GetValue(_SectionApplication, "InsideBankDirectory", _InsideBankDirectory);
            }
        }
        public static string AppDirectoryByInsideBank
        {
            get
            {
                // The default field is read at call time, so after APP_MODE_SCHEDULER changes,
                // this getter passes the recomputed folder.
                return _profile.GetValue(_SectionApplication, "AppDirectoryByInsideBank", _AppDirectoryByInsideBank);
            }
        }

        public static string AppDirectoryByScheduler
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppDirectoryByScheduler", _AppDirectoryByScheduler);
            }
        }

        public static string AppReportDirectory
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppReportDirectory", _AppReportDirectory);
            }
        }

        public static string AppDocumentsDirectory
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppDocumentsDirectory", _AppDocumentsDirectory);
            }
        }

        public static string AppSaveDocumentsDirectory
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppSaveDocumentsDirectory", _AppSaveDocumentsDirectory);
            }
            set
            {
                // Storing a value here replaces the Documents-based default for later reads
                // through the getter.
                _profile.SetValue(_SectionApplication, "AppSaveDocumentsDirectory", value);
            }
        }

        public static string AppUserDirectory
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppUserDirectory", _AppUserDirectory);
            }
        }

        // NP생성 경로
        public static string AppNPKIDirectory
        {
            get
            {
                // The default is the AppData folder under the shared root, not under the program
                // folder.
                return _profile.GetValue(_SectionApplication, "AppNPKIDirectory", _AppNPKIDirectory);
            }
        }

        public static string AppRegistryKey
        {
            get
            {
                // Only the test flag decides the key; the test key adds a T before the final
                // backslash, so test and production installs read different registry keys.
                if (IsAppModeTest)
                    return "Software\\BelbevexBank\\InsideBankNewT\\";
                else
                    return "Software\\BelbevexBank\\InsideBankNew\\";
            }
        }

        public static string AppCultureCode
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppCultureCode", "ko-KR");
            }
            set
            {
                _profile.SetValue(_SectionApplication, "AppCultureCode", value);
            }
        }
        public static string AppSkinName
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppSkinName", "DRADEREX Office Blue");
            }
            set
            {
                _profile.SetValue(_SectionApplication, "AppSkinName", value);
            }
        }

        public static string AppFontName
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppFontName", "Tahoma");
            }
            set
            {
                _profile.SetValue(_SectionApplication, "AppFontName", value);
            }
        }

        public static int AppFontSize
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppFontSize", 9);
            }
            set
            {
                _profile.SetValue(_SectionApplication, "AppFontSize", value);
            }
        }

        public static string AppWindowStateCommonFile
        {
            get
            {
                // The default is built from the AppUserDirectory property, not the field, so a
                // configured user folder also moves this file; with no keys set and C:\App\Client
                // it is C:\App\Client\User\WINSTATE_COMMON.xml.
                return _profile.GetValue(_SectionApplication, "AppWindowStateCommonFile", string.Format(@"{0}\WINSTATE_COMMON.xml", AppUserDirectory));
            }
        }

        public static string AppUpdaterFileName
        {
            get
            {
                // The four updater and starter defaults use the _AppDirectory field, so unlike
                // AppWindowStateCommonFile they don't follow an AppDirectory key in the
                // configuration.
                return _profile.GetValue(_SectionApplication, "AppUpdaterFileName", _AppDirectory + @"\InsideBankUpdater.exe");
            }
        }

        public static string AppUpdaterNewFileName
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppUpdaterNewFileName", _AppDirectory + @"\InsideBankUpdater.new");
            }
        }

        public static string AppStarterFileName
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppStarterFileName", _AppDirectory + "\\InsideBankStarter.exe");
            }
        }

        public static string AppStarterNewFileName
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppStarterNewFileName", _AppDirectory + @"\InsideBankStarter.new");
            }
        }

        public static string AppDefaultLoginId
        {
            get
            {
                return _profile.GetValue(_SectionApplication, "AppDefaultLoginId", "");
            }
            set
            {
                _profile.SetValue(_SectionApplication, "AppDefaultLoginId", value);
            }
        }

        #endregion

        #region COMPONENT

        public static bool AosUse
        {
            get
            {
                return _profile.GetValue(_SectionComponent, "AosUse", true);
            }
            set
            {
                _profile.SetValue(_SectionComponent, "AosUse", value);
            }
        }
        public static bool AosAsyncMode
        {
            get
            {
                return _profile.GetValue(_SectionComponent, "AosAsyncMode", true);
            }
            set
            {
                _profile.SetValue(_SectionComponent, "AosAsyncMode", value);
            }
        }
        #endregion

        #region DATABASE

        /// <summary>
        /// 시스템 Database UserId
        /// </summary>
        public static string DbUserId
        {
            get
            {
                return _profile.GetValue(_SectionDatabase, "DbUserId", "insuser");
            }
            set
            {
                _profile.SetValue(_SectionDatabase, "DbUserId", value);
            }
        }

        /// <summary>
        /// 시스템 Database UserPassword
        /// </summary>
        public static string DbUserPassword
        {
            get
            {
                // The stored value is always passed through decryption; a missing key gives an
                // empty string, which decrypts to an empty password.
                return GCrypto.DecryptString(_profile.GetValue(_SectionDatabase, "DbUserPassword", string.Empty));
            }
            set
            {
                // The getter decrypts what this stores, so both sides must keep using the matching
                // GCrypto routines or stored passwords stop reading back.
                _profile.SetValue(_SectionDatabase, "DbUserPassword", GCrypto.EncryptString(value));
            }
        }

        public static bool DbServerMode
        {
            get
            {
                return _profile.GetValue(_SectionDatabase, "DbServerMode", false);
            }
            set
            {
                _profile.SetValue(_SectionDatabase, "DbServerMode", value);
            }
        }

        /// <summary>
        /// 시스템 Database IP
        /// </summary>
        public static string DbServerIp
        {
            get
            {
                // Kept and compared as text; IsLocalDatabase matches it by exact string equality,
                // so its spelling matters there.
                return _profile.GetValue(_SectionDatabase, "DbServerIp", "127.0.0.1");
            }
            set
            {
                _profile.SetValue(_SectionDatabase, "DbServerIp", value);
            }
        }

        /// <summary>
        /// 시스템 Database Port
        /// </summary>
        public static string DbServerPort
        {
            get
            {
                // The database port is a string here, while the service ports below are integers.
                return _profile.GetValue(_SectionDatabase, "DbServerPort", "5432");
            }
            set
            {
                _profile.SetValue(_SectionDatabase, "DbServerPort", value);
            }
        }

        /// <summary>
        /// 시스템 Database Name
        /// </summary>
        public static string DbCatalog
        {
            get
            {
                return _profile.GetValue(_SectionDatabase, "DbCatalog", "insidebankdb");
            }
            set
            {
                _profile.SetValue(_SectionDatabase, "DbCatalog", value);
            }
        }

        /// <summary>
        /// 시스템 Database 종류
        /// </summary>
        public static int DbType
        {
            get
            {
                return _profile.GetValue(_SectionDatabase, "DbType", 6);
            }
            set
            {
                _profile.SetValue(_SectionDatabase, "DbType", value);
            }
        }

        public static string DbConnectionString
        {
            get
            {
                // Stored encrypted like DbUserPassword and decrypted again on every read rather
                // than cached.
                return GCrypto.DecryptString(_profile.GetValue(_SectionDatabase, "DbConnectionString", string.Empty));
            }
            set
            {
                _profile.SetValue(_SectionDatabase, "DbConnectionString", GCrypto.EncryptString(value));
            }
        }

        public static bool DbUsePermanentConnection
        {
            get
            {
                return _profile.GetValue(_SectionDatabase, "DbUsePermanentConnection", true);
            }
            set
            {
                _profile.SetValue(_SectionDatabase, "DbUsePermanentConnection", value);
            }
        }

        public static int DbCommandTimeout
        {
            get
            {
                return _profile.GetValue(_SectionDatabase, "DbCommandTimeout", 180);
            }
            set
            {
                _profile.SetValue(_SectionDatabase, "DbCommandTimeout", value);
            }
        }

        #endregion

        #region SERVICE

        /// <summary>
        /// CMS인터페이스 서버 사용
        /// 1. 온라인 전문 일 때는 서버를 통해서 처리함
        ///    클라이언트의 요청 -> CMS 서버로 전송 -> AOS 서버로 전송 -> CMS서버를 통해 클라이언트로 Response
        /// 2. 노말 서비스 일 때는 서버 접근
        ///    클라이언트의 요청 -> Namu Server의 각 Function 처리한 후 Response
        /// 온라인 전문만 CMS 인터페이스 서버를 통해 호출한다. 
        /// </summary>
        public static bool SvcUseCmsServer
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcUseCmsServer", true);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcUseCmsServer", value);
            }
        }

        /// <summary>
        /// CMS인터페이스 서버 사용
        /// </summary>
        public static string SvcCmsServerIp
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcCmsServerIp", "127.0.0.1");
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcCmsServerIp", value);
            }
        }

        /// <summary>
        /// CMS인터페이스 서버 사용
        /// </summary>
        public static int SvcCmsServerPort
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcCmsServerPort", 7901);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcCmsServerPort", value);
            }
        }

        public static int SvcCmsConnectionTimeout
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcCmsConnectionTimeout", 5000);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcCmsConnectionTimeout", value);
            }
        }

        public static int SvcCmsReconnectionInterval
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcCmsReconnectionInterval", 2000);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcCmsReconnectionInterval", value);
            }
        }

        public static int SvcCmsResponseTimeout
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcCmsResponseTimeout", 300);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcCmsResponseTimeout", value);
            }
        }

        public static int SvcScrapTimeout
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcScrapTimeout", 300);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcScrapTimeout", value);
            }
        }
        /// <summary>
        /// Firm Banking 서버 사용
        /// 1. 온라인 전문 일 때는 서버를 통해서 처리함
        ///    클라이언트의 요청 -> FB 서버로 전송 -> FB 서버를 통해 클라이언트로 Response
        /// 2. 비 온라인(파일) 서비스 일 때는 서버 접근
        ///    클라이언트의 요청 -> Namu Server의 각 Function 처리한 후 Response
        /// 3. 파일 서비스의 경우 대부분 FirmBanking 에서 작동하므로 다른 NewInside Client에서 작되하지 못함으로
        ///    DRADEREX(SH_DELGATE)로 변경하여 사용해야함.
        /// </summary>
        public static bool SvcUseFbServer
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcUseFbServer", false);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcUseFbServer", value);
            }
        }

        /// <summary>
        /// Firm Banking 서버 사용
        /// </summary>
        public static string SvcFbServerIp
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcFbServerIp", "127.0.0.1");
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcFbServerIp", value);
            }
        }

        /// <summary>
        /// Firm Banking 서버 사용
        /// </summary>
        public static int SvcFbServerPort
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcFbServerPort", 7921);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcFbServerPort", value);
            }
        }

        /// <summary>
        /// Firm Banking 서버 Re-Connect 주기 ( second Time )
        /// </summary>
        public static int SvcFbReconnectTimeInterval
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcFbReconnectTimeInterval", 2000);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcFbReconnectTimeInterval", value);
            }
        }

        public static int SvcFbTimeout
        {
            get
            {
                return _profile.GetValue(_SectionService, "SvcFbTimeout", 30);
            }
            set
            {
                _profile.SetValue(_SectionService, "SvcFbTimeout", value);
            }
        }

        /// <summary>
        /// IIS 서버 도메인
        /// </summary>
        public static string SvcSHBHostName
        {
            get
            {
                string[] lsServerName;
                string sDevelopPath = string.Empty;
                string sServerName = _profile.GetValue(_SectionService, "SvcSHBHostName", "bizbank");

                // Initialize sets debug only together with test, so this condition is decided by
                // test mode alone.
                if (IsAppModeTest || IsAppModeDebug)
                {
                    if (!string.IsNullOrEmpty(sServerName))
                    {
                        // An underscore marks a development name: "dev_x" splits to "dev", only
                        // the first part is kept even for "dev_x_y", and "/newsol" is appended to
                        // the path. A name without an underscore is used whole with no suffix.
                        if (sServerName.Contains("_"))
                        {
                            lsServerName = sServerName.Split('_');
                            sServerName = lsServerName[0];
                            sDevelopPath = "/newsol";
                        }

                        // In test or debug mode the host is built from the stored name; in
                        // production the stored name is ignored and the fixed address in the else
                        // branch is returned.
                        return "https://" + sServerName + ".belbevex.com/serviceEndpoint/httpDigital" + sDevelopPath;
                    }
                }
                else
                {
                    return "https://bizbank.belbevex.com/serviceEndpoint/httpDigital";
                }
                // Reached only in test or debug mode with a null or empty stored name, which is
                // returned as it is rather than as a URL.
                return sServerName;
            }
            set
            {
                // Outside test and debug mode, and for null or empty values, the setter stores
                // nothing and gives no sign of it.
                if (IsAppModeTest || IsAppModeDebug)
                {
                    if (!string.IsNullOrEmpty(value))
                        _profile.SetValue(_SectionService, "SvcSHBHostName", value);
                }
            }
        }

        /// <summary>
        /// Time.jsp 접속 Url
        /// </summary>
        public static string TimeJspUrl
        {
            get
            {
                // This reads the raw key with no mode check and no underscore handling, and the
                // result has no scheme. A stored "dev_x" gives "dev_x.belbevex.com/...".
                string sServerName = _profile.GetValue(_SectionService, "SvcSHBHostName", "bizbank");
                return sServerName + ".belbevex.com/sw/initech/extension/common/tools/Time.jsp";
            }
        }

        /// <summary>
        /// 실시간 메세지에 사용 IP
        /// </summary>
        public static string SignalServerIp
        {
            get
            {
                return _profile.GetValue(_SectionService, "SignalServerIp", "127.0.0.1");
            }
            set
            {
                _profile.SetValue(_SectionService, "SignalServerIp", value);
            }
        }

        /// <summary>
        /// 실시간 메세지에 사용 PORT
        /// </summary>
        public static string SignalServerPort
        {
            get
            {
                // The explicit check turns an empty or null stored value into 7005 as well, so
                // callers always get a non-empty port string.
                string sPort = _profile.GetValue(_SectionService, "SignalServerPort", "7005");
                if (string.IsNullOrEmpty(sPort))
                    sPort = "7005";
                return sPort;
            }
            set
            {
                _profile.SetValue(_SectionService, "SignalServerPort", value);
            }
        }

        /// <summary>
        /// 단말이 SR을 사용하는 단말인지
        /// </summary>
        public static bool SRUeseYn
        {
            get
            {
                // The key is spelled IsSRUese, not after the property name, so the configuration
                // file must use this spelling.
                return _profile.GetValue(_SectionService, "IsSRUese", true);
            }
            set
            {
                _profile.SetValue(_SectionService, "IsSRUese", value);
            }
        }

        /// <summary>
        /// 망분리(STEP5) 도입에 따른 다른 ip를 갖는 명령창 컴퓨터 IP설정 Flag
        /// </summary>
        public static bool NetDivisionYn
        {
            get
            {
                // Stored under IsNetDivision rather than the property name.
                return _profile.GetValue(_SectionService, "IsNetDivision", false);
            }
            set
            {
                _profile.SetValue(_SectionService, "IsNetDivision", value);
            }
        }

        public static string NetDivisionIP
        {
            get
            {
                return _profile.GetValue(_SectionService, "NetDivisionIP", "");
            }
            set
            {
                _profile.SetValue(_SectionService, "NetDivisionIP", value);
            }
        }

        public static bool SignalServerSSLUse
        {
            get
            {
                return _profile.GetValue(_SectionService, "SignalServerSSLUse", true);
            }
            set
            {
                _profile.SetValue(_SectionService, "SignalServerSSLUse", value);
            }
        }

        /// <summary>
        /// Database 가 로컬 PC에 있는지 여부
        /// </summary>
        public static bool IsLocalDatabase
        {
            get
            {
                // Matching is exact string equality against the loopback text or the single
                // address SetLocalIP picked. A value such as localhost, or the address of another
                // adapter on the same machine, counts as remote.
                if (DbServerIp == "127.0.0.1")
                    return true;
                else if (LocalIP == DbServerIp)
                    return true;
                else
                    return false;
            }
        }

        #endregion

        #region SERVICE POOL

        /// <summary>
        /// Thread Pool CommandClsId에 따라서 Class의 Method를 실행시킬지 여부
        /// ThreadPool.UseClsId = True(하나의 Class가 하나의 Thread를 갖는다. Thread Count와는 다른 경우)
        /// </summary>
        public static bool SvcPoolUseClsId
        {
            get
            {
                return _profile.GetValue(_SectionServicePool, "SvcPoolUseClsId", true);
            }
            set
            {
                _profile.SetValue(_SectionServicePool, "SvcPoolUseClsId", value);
            }
        }

        /// <summary>
        /// Thread Pool 의 Thread 개수
        /// </summary>
        public static int SvcPoolThreadCount
        {
            get
            {
                return _profile.GetValue(_SectionServicePool, "SvcPoolThreadCount", 5);
            }
            set
            {
                _profile.SetValue(_SectionServicePool, "SvcPoolThreadCount", value);
            }
        }

        /// <summary>
        /// Thread 마다 Message 큐의 최대 개수
        /// </summary>
        public static int SvcPoolMaxQueueSize
        {
            get
            {
                return _profile.GetValue(_SectionServicePool, "SvcPoolMaxQueueSize", 50000);
            }
            set
            {
                _profile.SetValue(_SectionServicePool, "SvcPoolMaxQueueSize", value);
            }
        }

        /// <summary>
        /// 하나의 요청이 리턴될 때까지 시간(Milisecond)
        /// </summary>
        public static int SvcPoolRequestInterval
        {
            get
            {
                return _profile.GetValue(_SectionServicePool, "SvcPoolRequestInterval", 2000);
            }
            set
            {
                _profile.SetValue(_SectionServicePool, "SvcPoolRequestInterval", value);
            }
        }

        #endregion

        #region FIRM BANK

        /// <summary>
        /// FB TestMode 테스트 모드 실행 여부
        /// 서버에서 가지고 있으므로 사용하지 않아도 된다.
        /// </summary>
        public static bool FbTestMode
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbTestMode", true);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbTestMode", value);
            }
        }

        /// <summary>
        /// FB 서버 IP
        ///사용하지 않는다
        /// </summary>
        public static string FbInterfaceServerIp
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbInterfaceServerIp", "0.0.0.0");
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbInterfaceServerIp", value);
            }
        }

        /// <summary>
        /// FB 서버 Port
        ///사용하지 않는다
        /// </summary>
        public static int FbInterfaceServerPort
        {
            get
            {
                // Same default as SvcFbServerPort, but it is a separate key in the FIRMBANKING
                // section, so changing one leaves the other as it was.
                return _profile.GetValue(_SectionFirmbanking, "FbInterfaceServerPort", 7921);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbInterfaceServerPort", value);
            }
        }

        /// <summary>
        /// Connection Pooling Count
        ///사용하지 않는다
        /// </summary>
        public static int FbInterfaceServerThreadCount
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbInterfaceServerThreadCount", 20);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbInterfaceServerThreadCount", value);
            }
        }

        public static int FbInterfaceServerThreadQueueSize
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbInterfaceServerThreadQueueSize", 300);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbInterfaceServerThreadQueueSize", value);
            }
        }

        public static bool FbUseStartService
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbUseStartService", true);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbUseStartService", value);
            }
        }

        public static int FbStartServiceIntervalSec
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbStartServiceIntervalSec", 1800);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbStartServiceIntervalSec", value);
            }
        }

        public static bool FbUseS0101
        {
            get
            {
                // Separate keys hold the normal and test ports and addresses for the S0101 and
                // C0101 links; this class returns each as stored and does not choose between test
                // and normal itself.
                return _profile.GetValue(_SectionFirmbanking, "FbUseS0101", true);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbUseS0101", value);
            }
        }

        public static string FbS0101Ip
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbS0101Ip", "0.0.0.0");
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbS0101Ip", value);
            }
        }

        public static int FbS0101Port
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbS0101Port", 7931);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbS0101Port", value);
            }
        }

        public static int FbS0101TestPort
        {
            get
            {
                // The test port default equals the normal one, 7931, whereas the C0101 pair
                // defaults to two different ports, 9237 and 9238.
                return _profile.GetValue(_SectionFirmbanking, "FbS0101TestPort", 7931);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbS0101TestPort", value);
            }
        }

        public static string FbC0101Ip
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbC0101Ip", "203.0.113.11");
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbC0101Ip", value);
            }
        }

        public static string FbC0101TestIp
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbC0101TestIp", "203.0.113.11");
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbC0101TestIp", value);
            }
        }

        public static int FbC0101Port
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbC0101Port", 9237);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbC0101Port", value);
            }
        }

        public static int FbC0101TestPort
        {
            get
            {
                return _profile.GetValue(_SectionFirmbanking, "FbC0101TestPort", 9238);
            }
            set
            {
                _profile.SetValue(_SectionFirmbanking, "FbC0101TestPort", value);
            }
        }



        #endregion

        #endregion


        #region Network 설정
        //서비스가 특정 IP에 바인딩 할 경우
        //주어진 IP가 바인딩할 수 있는 IP인지 검사하고 서버단 IP확인할 때 사용
        public static void SetLocalIP()
        {
            // The loopback text is the fallback when no IPv4 address is found, so an IPv6-only
            // host reports 127.0.0.1.
            String localIP = IPAddress.Loopback.ToString();
            ArrayList ipv4s = GetClientIPv4();
            if (ipv4s.Count > 0)
            {
                // The first entry wins, in the order Dns.GetHostEntry returned the addresses, so
                // on a machine with several adapters the chosen address depends on that order.
                LocalIP = ipv4s[0].ToString();
            }
            else
            {
                LocalIP = localIP;
            }
        }
        #endregion
        #region 공인인증 처리 부분 : Home 뱅킹 만든 분들이 멋대로 넣은 부분
        /// <summary>공인인증 처리 부분 : Home 뱅킹 만든 분들이 멋대로 넣은 부분</summary>
        public static bool SINGLE_USER_PASSWORD_USE
        {
            get
            {
                // Always false: no configuration key backs this flag, so turning it on needs a
                // code change.
                return false;

            }
        }
        #endregion

        public static string DecryptString(string sValue)
        {
            // Thin wrappers over the same GCrypto routines the password and connection string
            // properties use, so callers can prepare or read values in the form those properties
            // store.
            return GCrypto.DecryptString(sValue);
        }

        public static string EncryptString(string sValue)
        {
            return GCrypto.EncryptString(sValue);
        }

        /// <summary>
        /// 스케줄러와 클라이언트의 경로를 Set 해준다
        /// </summary>
        static void SetOtherAppDirectory()
        {
            // 스케줄러(서비스)
            if (_APP_MODE_SCHEDULER)
            {
                // GetFullPath collapses the "..": C:\App\Service becomes C:\App\Client. The result
                // is not checked for existence.
                _AppDirectoryByInsideBank = Path.GetFullPath(_AppDirectory + @"\..\Client");
                _AppDirectoryByScheduler = _AppDirectory;
            }
            // 클라이언트
            else
            {
                // For a client, C:\App\Client stays the client folder and C:\App\Service is
                // derived for the scheduler the same way.
                _AppDirectoryByInsideBank = _AppDirectory;
                _AppDirectoryByScheduler = Path.GetFullPath(_AppDirectory + @"\..\Service");
            }
        }
        /// <summary>
        /// Returns an ArrayList of address strings, not IPAddress objects; SetLocalIP calls
        /// ToString on the first element.
        /// </summary>
        public static ArrayList GetClientIPv4()
        {
            ArrayList finalIPv4List = new ArrayList();
            // Resolves the machine's own host name through DNS; a lookup failure surfaces as an
            // exception from Dns.GetHostEntry and passes straight to the caller.
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());

            if (host.AddressList.Length > 0)
            {
                foreach (var item in host.AddressList)
                {
                    // Only InterNetwork, that is IPv4, addresses are kept, in lookup order; IPv6
                    // entries are skipped, and the list comes back empty when none qualify.
                    if (item.AddressFamily == AddressFamily.InterNetwork)
                        finalIPv4List.Add(item.ToString());
                }

            }
            return finalIPv4List;
        }
    }
}
