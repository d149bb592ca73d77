namespace AlriLor.RENSANEX.Global
{
    /// <summary>
    /// 프로그램 버전
    /// </summary>
    static class GVersion
    {
        public static string AppVersion = "1.0.0";
    }
}
