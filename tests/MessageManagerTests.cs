/*
 * Checks MessageManager's two text tests, each on one sample that should pass and one that should
 * not.
 */
using Utility;
using Xunit;

namespace Tests
{
    public class MessageManagerTests
    {
        [Theory]
        [InlineData("user1", false)]
        [InlineData("کاربر", true)]
        public void ContainsUnicodeCharacter_FindsCharactersPastLatin1(string input, bool expected)
        {
            // ASCII letters and digits give false; Persian-script letters, outside Latin-1, give
            // true.
            Assert.Equal(expected, new MessageManager().ContainsUnicodeCharacter(input));
        }

        [Theory]
        [InlineData("0912345", false)]
        [InlineData("09a2345", true)]
        public void ContainsCharacter_FindsNonDigits(string input, bool expected)
        {
            // A single letter among digits is enough to give true.
            Assert.Equal(expected, new MessageManager().ContainsCharacter(input));
        }
    }
}
