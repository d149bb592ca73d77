using System;
using System.IO;

namespace AlriLor.RENSANEX.Common.Utility
{
    /// <summary>
    /// 파일/경로 도우미
    /// </summary>
    public static class FileHelper
    {
        public static bool isExistsFile(string szFileName)
        {
            return File.Exists(szFileName);
        }

        /// <summary>
        /// 실행 파일이 있는 폴더(끝에 구분자 없음)
        /// </summary>
        public static string getApplicationPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }
    }
}
