/*
 * String utilities for cutting text to a length and capitalizing its first character.
 */
using System;

namespace Ixtador.Tools.Helper
{
    public class StringHelper
    {
        public static string Truncate(string text, int maxSize)
        {
            // Null and empty are returned unchanged; a 10-character text with maxSize 4 keeps its
            // first 4 characters.
            if (string.IsNullOrEmpty(text))
                return text;
            else if (text.Length <= maxSize)
                return text;
            else
                return text.Substring(0, maxSize);
        }

        /// <summary>
        /// A null input throws on Length; ToUpper uses the current culture.
        /// </summary>
        public static string Put1stUp(string sInput)
        {
            if (sInput.Length > 0)
                return sInput.Substring(0, 1).ToUpper() + sInput.Substring(1);
            else
                return "";
        }
    }
}
