/*
 * Two character scans over a string, each returning true at the first match and false on empty
 * input.
 */
namespace Utility
{
    using System.Runtime.CompilerServices;

    public class MessageManager
    {
        public bool ContainsUnicodeCharacter(string input)
        {
            foreach (char character in input.ToCharArray())
            {
                // Any char above 255 is outside Latin-1, so 'é' (233) is ignored but '€' (8364)
                // gives true.
                if (character > 255)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ContainsCharacter(string Input)
        {
            foreach (char character in Input.ToCharArray())
            {
                // True on any non-digit, so "123" gives false while "12a" or "-1" gives true.
                if (character > '9' || character < '0')
                {
                    return true;
                }
            }
            return false;
        }

        public MessageManager()
        {
        }
    }
}
