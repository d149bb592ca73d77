/*
 * Every image property builds a new 16 by 16 bitmap on each read, so two reads never share one
 * object and the caller owns each result.
 */
using System.Drawing;

namespace AlriLor.Properties
{
    /// <summary>
    /// 화면에 쓰이는 이미지(원본 이미지가 없어 빈 자리표시 이미지)
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            // Uses the default 32-bit ARGB pixel format, whose pixels start fully transparent.
            return new Bitmap(16, 16);
        }

        internal static Bitmap blt_제목 { get { return Blank(); } }

        internal static Bitmap blt_도움말상세 { get { return Blank(); } }

        internal static Bitmap blt_GTL_도움말_경고 { get { return Blank(); } }

        internal static Bitmap 초기화 { get { return Blank(); } }
    }
}
