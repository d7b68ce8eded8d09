namespace FormUtility
{
    /// <summary>
    /// Texts of the remain form (RemainForm): captions, questions and messages. The resource
    /// they came from was not shipped; each text is written from where the form shows it.
    /// </summary>
    internal static class Strings
    {
        // Question before the grid is rebuilt for another kind while edits are unsaved.
        public const string DataChangedSure = "اطلاعات تغییر یافته است، آیا مایل به ذخیره اطلاعات وارد شده می باشید؟";
        // Same question when another company is chosen.
        public const string DataChangedSure_Company = "اطلاعات شرکت قبلی تغییر یافته است، آیا مایل به ذخیره اطلاعات وارد شده می باشید؟";
        // Header of the totals row and column.
        public const string tsarfin = "جمع";
        // The department's used materials could not be loaded.
        public const string tmsg1 = "خطا در دریافت مواد مصرفی واحد";
        // The department's produced materials could not be loaded.
        public const string tmsg2 = "خطا در دریافت مواد تولیدی واحد";
        public const string tsubmit = "ثبت";
        public const string tempty = "پاک کردن فرم";
        // Question before every cell is cleared.
        public const string mclear = "همه مقادیر وارد شده پاک خواهند شد، آیا مطمئن هستید؟";
        public const string tsubmiterr = "خطا در ثبت اطلاعات";
        public const string tsubmitsuc = "اطلاعات با موفقیت ثبت شد";
        public const string tloaderr = "خطا در دریافت اطلاعات";
    }
}
