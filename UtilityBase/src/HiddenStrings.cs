// The program's own strings were kept encrypted in a resource that is not shipped with these
// parts. Nothing is decoded here: a lookup gives back the id as text, so callers get a
// distinct, harmless value. The start-up call of the tool that encrypted them does nothing.
namespace HiddenStrings
{
    internal static class StringTable
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }

    internal static class Bootstrapper
    {
        internal static void Start()
        {
        }
    }
}
