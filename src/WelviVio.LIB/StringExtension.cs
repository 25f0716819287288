using System.Globalization;

namespace WelviVio.LIB
{
    /// <summary>
    /// 字符串转换 that never throw.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>The integer the text holds, or 0.</summary>
        public static int ToInt(this string s)
        {
            int value;
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>True for "True" in any case, false otherwise.</summary>
        public static bool ToBool(this string s)
        {
            bool value;
            return bool.TryParse(s, out value) && value;
        }
    }
}
