/*
 * Checks whether text parses as a date-time or a decimal in the current culture, so results depend
 * on machine settings; NumberStyles.Number allows a sign and group separators but no currency
 * symbol.
 */
using System;
using System.Globalization;

namespace AlriLor.RENSANEX.Common.Utility
{
    /// <summary>
    /// 문자열 형식 검사
    /// </summary>
    public static class Validation
    {
        public static bool IsDateTime(string szValue)
        {
            DateTime dt;
            return DateTime.TryParse(szValue, out dt);
        }

        public static bool IsDecimal(string szValue)
        {
            decimal d;
            return decimal.TryParse(szValue, NumberStyles.Number, CultureInfo.CurrentCulture, out d);
        }
    }
}
