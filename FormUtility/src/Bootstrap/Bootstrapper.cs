// Stands in for the string obfuscator's start-up call, which prepared the hidden-string table.
// The table is not shipped, so there is nothing to start.
namespace Bootstrap
{
    public static class Bootstrapper
    {
        public static void Start()
        {
        }
    }
}
