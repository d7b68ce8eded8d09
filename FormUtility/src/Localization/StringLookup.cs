// Hidden-string table of ReportBuilderControl. The encrypted table it read is not shipped and
// nothing is decoded: GetString returns the id as text, so the names and paths built from it are
// the ids. Its callers, inside namespace FormUtility, name it Localization.StringLookup; as
// FormUtility.Localization it is found before System.Windows.Localization.
namespace FormUtility.Localization
{
    public static class StringLookup
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
