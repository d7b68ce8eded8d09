namespace FormUtility
{
    /// <summary>
    /// Tells the user that the screen is smaller than the report view needs (1280 x 768). The
    /// notice is shown as soon as it is made.
    /// </summary>
    public class ResolutionNotice
    {
        public ResolutionNotice(int Width, int Height)
        {
            CustomeControler.MessageBox cMessage = new CustomeControler.MessageBox("وضوح صفحه نمایش " + Width + " × " + Height + " ، کمینه 1280 × 768");
            cMessage.Show();
        }
    }
}
