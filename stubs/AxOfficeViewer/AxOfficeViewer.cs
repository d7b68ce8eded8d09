// Stand-in for the ActiveX Office viewer (AxOfficeViewer.AxOfficeViewer, an AxHost wrapper of a
// COM control; not shipped). Showing a workbook needs the host program, which is not rebuilt:
// this Windows Forms control opens an existing file and refuses a missing one.
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxOfficeViewer
{
    public class AxOfficeViewer : Control, ISupportInitialize
    {
        /// <summary>Saved state of the COM control; nothing here reads it.</summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Open(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(fileName);
            }
        }

        public void Close()
        {
        }
    }
}
