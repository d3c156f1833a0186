/*
 * Holds string helpers. FormatInBMK shortens large numbers to one decimal plus a localized suffix
 * looked up by key. ConvertUnicodePointToUTF8 replaces U+ code point notations with the characters
 * they name. Two small extensions test for web addresses and cut strings to a length.
 */
using System;
using System.Text.RegularExpressions;

namespace Belsavel.Core
{
    public static class StringUtils
    {

        public static string FormatInBMK(float number)
        {
            string ret = String.Empty;

            // Thresholds run from largest down, so each number gets the biggest unit that fits.
            // For example, 2500 gives 2.5 followed by the thousand suffix text. Values under 1000,
            // negatives included, print as whole numbers with the current culture's group
            // separators.
            if (number >= 1000000000)
            {
                float value = (number / 1000000000);
                ret = value.ToString("n1") + " " + GameContextModel<GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("NUMBER:BILLION_SHORT");
            }
            else if (number >= 1000000)
            {
                float value = (number / 1000000);
                ret = value.ToString("n1") + " " + GameContextModel<GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("NUMBER:MILLION_SHORT");
            }
            else if (number >= 1000)
            {
                ret = (number / 1000).ToString("n1") + " " + GameContextModel<GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("NUMBER:THOUSAND_SHORT");
            }
            else
            {
                ret = number.ToString("n0");
            }

            return ret;
        }

        public static string FormatInBMK(this int number)
        {
            return FormatInBMK((float)number);
        }

        public static string ConvertUnicodePointToUTF8(this string str)
        {
            if (str == null)
            {
                return null;
            }

            // Regex.Split keeps the captured group, so the result alternates plain text at even
            // indexes and hex digits at odd ones. The pattern accepts four or five hex digits, or
            // six starting with 10.
            string[] codePoints = Regex.Split(str, @"[Uu]\+(10[0-9A-Fa-f]{4}|[0-9A-Fa-f]?[0-9A-Fa-f]{4})");

            for (int i = 1; i < codePoints.Length; i += 2)
            {
                int hex = int.Parse(codePoints[i], System.Globalization.NumberStyles.HexNumber);
                // A zero code point is left as its bare hex digits, since the split already
                // removed the U+ prefix. Values in the surrogate range make ConvertFromUtf32
                // throw.
                if (hex != 0)
                {
                    // normal character
                    codePoints[i] = Char.ConvertFromUtf32(hex) + string.Empty;
                }
            }
            return string.Join(string.Empty, codePoints);
        }

        /// <summary>
        /// True for an absolute http or https address; anything else, a sprite name or path
        /// included, is not a URL.
        /// </summary>
        public static bool CheckValidURL(this string str)
        {
            Uri uri;
            return Uri.TryCreate(str, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// The first maxLength characters; a shorter string, or null, is returned as it is.
        /// </summary>
        public static string Truncate(this string str, int maxLength)
        {
            if (str == null || str.Length <= maxLength)
            {
                return str;
            }

            return str.Substring(0, maxLength);
        }
    }
}
