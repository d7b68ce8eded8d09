namespace PersianCalendar
{
    /// <summary>
    /// Type of PersianYearMonthCalender.showtype. Nothing sets or reads a value of it, so it
    /// names none.
    /// </summary>
    public enum ShowType
    {
    }
}
