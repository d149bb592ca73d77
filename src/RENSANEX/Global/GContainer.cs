using AlriLor.RENSANEX.Database;
using AlriLor.Screen;

namespace AlriLor.RENSANEX.Global
{
    /// <summary>
    /// 프로그램 전체에서 함께 쓰는 객체(화면 관리자, 데이터베이스 관리자)
    /// </summary>
    static class GContainer
    {
        public static ScreenManager M_SCR = null;
        public static DatabaseManager M_DB_MS = null;
        public static DatabaseManager M_DB_SQL = null;
        public static DatabaseManager M_DB_PG = null;
    }
}
