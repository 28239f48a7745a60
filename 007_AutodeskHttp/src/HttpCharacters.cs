/*
 * Decides which characters may appear in an HTTP token, using a 128-entry lookup table built once
 * in the static constructor. The table is then used to test whole strings or to replace offending
 * characters.
 */
using System;
using System.Linq;
using System.Text;

namespace Autodesk.Http
{
    public static class HttpCharacters
    {
        private static readonly bool[] ValidTokenChars = new bool[128];

        static HttpCharacters()
        {
            // Marks printable ASCII from '!' (33) through '~' (126) as allowed; space, control
            // characters and DEL stay false.
            for (int i = 33; i < 127; i++)
            {
                ValidTokenChars[i] = true;
            }

            // invalid token characters
            ValidTokenChars[(int)'('] = false;
            ValidTokenChars[(int)')'] = false;
            ValidTokenChars[(int)'<'] = false;
            ValidTokenChars[(int)'>'] = false;
            ValidTokenChars[(int)'@'] = false;
            ValidTokenChars[(int)','] = false;
            ValidTokenChars[(int)';'] = false;
            ValidTokenChars[(int)':'] = false;
            ValidTokenChars[(int)'\\'] = false;
            ValidTokenChars[(int)'"'] = false;
            ValidTokenChars[(int)'/'] = false;
            ValidTokenChars[(int)'['] = false;
            ValidTokenChars[(int)']'] = false;
            ValidTokenChars[(int)'?'] = false;
            ValidTokenChars[(int)'='] = false;
            ValidTokenChars[(int)'{'] = false;
            ValidTokenChars[(int)'}'] = false;
        }

        public static bool IsValidTokenCharacter(char c)
        {
            // The c <= 127 check comes first, so non-ASCII characters return false instead of
            // indexing past the table.
            return c <= 127 && ValidTokenChars[c];
        }

        public static bool IsValidToken(string s)
        {
            // Null or empty input is an error here, not a false result.
            if (String.IsNullOrEmpty(s))
            {
                throw new ArgumentException("HTTP string is null or empty", "s");
            }

            return s.All(c => IsValidTokenCharacter(c));
        }

        public static string ReplaceInvalidTokenCharacters(string s, char newChar)
        {
            if (String.IsNullOrEmpty(s))
            {
                throw new ArgumentException("HTTP string is null or empty", "s");
            }

            // The replacement is checked too, so the result is always a valid token of the same
            // length; e.g. "a b/c" with '_' gives "a_b_c".
            if (!IsValidTokenCharacter(newChar))
            {
                throw new ArgumentException("Character is not a valid HTTP character", "newChar");
            }

            var sb = new System.Text.StringBuilder();

            foreach (char c in s)
            {
                if (!IsValidTokenCharacter(c))
                {
                    sb.Append(newChar);
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }
    }
}
