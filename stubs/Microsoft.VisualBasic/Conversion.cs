// Stand-in for Microsoft.VisualBasic.Conversion (Val, Hex), which Debian's Mono lacks:
// only the two members that obralio calls, written from their callers.
using System.Globalization;

namespace Microsoft.VisualBasic
{
    public static class Conversion
    {
        // The number at the start of the text ("128kbps" -> 128); 0 when there is none.
        public static double Val(string text)
        {
            string s = (text ?? "").Replace(" ", "");
            int n = 0;
            while (n < s.Length && (char.IsDigit(s[n]) || (s[n] == '.' && s.IndexOf('.') == n) || (n == 0 && (s[n] == '-' || s[n] == '+'))))
                n++;
            double val;
            return double.TryParse(s.Substring(0, n), NumberStyles.Float, CultureInfo.InvariantCulture, out val) ? val : 0;
        }

        // Upper-case hexadecimal digits of the number.
        public static string Hex(int number)
        {
            return number.ToString("X");
        }
    }
}
