// Stands in for the program's hidden-string table. The table is not shipped and nothing is
// decoded: each lookup returns the id as text.
namespace StringResources
{
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
