using System.ComponentModel;
using FormUtility;
using Xunit;

namespace Tests
{
    /// <summary>
    /// ExellView, the window every report screen opens on the sheet its builder wrote. Under Mono
    /// the window itself cannot be made (its constructor and Resize handler name WPF types), so
    /// this checks the first step of its InitializeComponent: the resource lookup.
    /// </summary>
    public class ExellViewTests
    {
        [Fact]
        public void FindsItsResources()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExellView));
            // Both entries are shipped empty; a missing resource file would throw here and leave
            // the window without its viewer.
            Assert.Null(resources.GetObject("axOfficeViewer1.OcxState"));
            Assert.Null(resources.GetObject("$this.Icon"));
        }
    }
}
