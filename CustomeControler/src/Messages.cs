namespace CustomeControler
{
    /// <summary>
    /// Captions the screens give the standard message box.
    /// </summary>
    public static class Messages
    {
        public const string Confirmation = "تایید";
    }
}
