// Hidden-string table of DeliveryGroupReportSetting. The table it read is not shipped and nothing
// is decoded: parseString returns its argument, the string's id.
namespace FormUtility
{
    public static class LanguageDic
    {
        public static string parseString(string id)
        {
            return id;
        }
    }
}
