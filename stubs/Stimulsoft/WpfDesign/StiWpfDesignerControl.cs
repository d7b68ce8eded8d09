// Stand-in for Stimulsoft's WPF report designer (not shipped). Designing is not rebuilt: the
// control holds the report it is given, which is saved as it was loaded.
using System.Windows.Controls;

namespace Stimulsoft.Report.WpfDesign
{
    public class StiWpfDesignerControl : Control
    {
        public StiReport Report { get; set; }
    }
}
