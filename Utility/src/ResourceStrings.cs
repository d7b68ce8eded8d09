// The program's own strings were kept encrypted in a resource that is not shipped with these
// parts. Nothing is decoded here: a lookup gives back the id as text, so callers get a
// distinct, harmless value.
namespace Strings
{
    internal static class ResourceStrings
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
