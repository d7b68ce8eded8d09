namespace PersianCalendar
{
    /// <summary>
    /// TafkikMantaghehSetting names this type through the alias MU and calls none of its members,
    /// so it holds none.
    /// </summary>
    public class PersianDateTime
    {
    }
}
