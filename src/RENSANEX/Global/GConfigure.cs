/*
 * Loads program settings once at startup into public static fields read across the program:
 * database connection strings and names, the Blowfish key and a network adapter address. Load
 * reads each value from the DATABASE or CRYPTO section of the given XML profile, falling back to a
 * default when the entry, the section or the file itself is missing.
 */
using System.Linq;
using System.Net.NetworkInformation;
using AlriLor.RENSANEX.Common.Profile;

namespace AlriLor.RENSANEX.Global
{
    /// <summary>
    /// 실행 파일 옆의 AlriLor.cfg(Xml 프로파일)에서 읽은 설정
    /// </summary>
    static class GConfigure
    {
        private const string _SectionDatabase = "DATABASE";
        private const string _SectionCrypto = "CRYPTO";

        public static string MS_DB_CONNECTION_STRING = string.Empty;
        public static string MS_DB_DATABASE_NAME = string.Empty;
        public static string SQL_DB_CONNECTION_STRING = string.Empty;
        public static string SQL_DB_DATABASE_NAME = string.Empty;
        public static string PG_DB_CONNECTION_STRING = string.Empty;
        public static string PG_DB_DATABASE_NAME = string.Empty;
        public static string BLOWFISH_KEY = string.Empty;
        public static string MAC_ADDR = string.Empty;

        public static void Load(string szFileName)
        {
            // Xml reads the file again for each GetValue below, so the file is parsed once per
            // setting.
            IReadOnlyProfile profile = new Xml(szFileName);

            MS_DB_CONNECTION_STRING = profile.GetValue(_SectionDatabase, "MS_DB_CONNECTION_STRING", string.Empty);
            MS_DB_DATABASE_NAME = profile.GetValue(_SectionDatabase, "MS_DB_DATABASE_NAME", "MSSQL");
            SQL_DB_CONNECTION_STRING = profile.GetValue(_SectionDatabase, "SQL_DB_CONNECTION_STRING", string.Empty);
            SQL_DB_DATABASE_NAME = profile.GetValue(_SectionDatabase, "SQL_DB_DATABASE_NAME", "SQLITE");
            PG_DB_CONNECTION_STRING = profile.GetValue(_SectionDatabase, "PG_DB_CONNECTION_STRING", string.Empty);
            PG_DB_DATABASE_NAME = profile.GetValue(_SectionDatabase, "PG_DB_DATABASE_NAME", "POSTGRE");
            BLOWFISH_KEY = profile.GetValue(_SectionCrypto, "BLOWFISH_KEY", string.Empty);

            // 첫 번째 네트워크 어댑터의 물리 주소
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            // This is the first non-loopback adapter in the order the system lists them, whatever
            // its state; with no such adapter the field is empty. PhysicalAddress.ToString gives
            // hex digits without separators.
            MAC_ADDR = nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
        }
    }
}
