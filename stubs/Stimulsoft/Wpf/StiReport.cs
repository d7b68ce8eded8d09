// Stand-in for Stimulsoft's StiReport (report engine, not shipped). The engine that parses,
// renders and prints a report is not rebuilt: this report only loads, holds and saves the bytes
// of the report file, so the project's upload, download, designer and viewer paths can run.
using System.IO;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    public class StiReport
    {
        byte[] content = new byte[0];

        public StiReport()
        {
            Dictionary = new StiDictionary();
        }

        /// <summary>Data sources and variables; nothing parses the file, so both stay empty.</summary>
        public StiDictionary Dictionary { get; private set; }

        /// <summary>Reads a report template from a file.</summary>
        public void Load(string path)
        {
            content = File.ReadAllBytes(path);
        }

        /// <summary>Holds a rendered document received as bytes.</summary>
        public void LoadDocument(byte[] document)
        {
            content = document;
        }

        /// <summary>Writes the held bytes back to a file.</summary>
        public void Save(string path)
        {
            File.WriteAllBytes(path, content);
        }
    }
}
