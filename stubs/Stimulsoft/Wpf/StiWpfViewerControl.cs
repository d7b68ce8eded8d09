// Stand-in for Stimulsoft's WPF report viewer (not shipped). Rendering is not rebuilt: the
// control holds the report it is given.
using System.Windows.Controls;

namespace Stimulsoft.Report.Viewer
{
    public class StiWpfViewerControl : Control
    {
        public StiReport Report { get; set; }
    }
}
