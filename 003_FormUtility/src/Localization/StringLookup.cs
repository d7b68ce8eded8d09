// Hidden-string table of ReportBuilderControl. The encrypted table it read is not shipped and
// nothing is decoded: GetString returns the id as text, so the names and paths built from it are
// the ids.
namespace Localization
{
    public static class StringLookup
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
