// The program's own strings were kept encrypted in a resource that is not shipped with these
// parts. Nothing is decoded here: a lookup gives back the id as text, so callers get a
// distinct, harmless value. The start-up call of the tool that encrypted them does nothing.
namespace XnHC73BJJjuUPPGpnp
{
    internal static class KQZuaQagpZnI83pZ9V
    {
        internal static string L31Updrrn5(int id)
        {
            return id.ToString();
        }
    }
}

namespace ol7huAd0BOoI8fZK0I
{
    internal static class MNFEKGHgpqX3CXI0Ft
    {
        internal static void vaPGmVKzMFtOC()
        {
        }
    }
}
