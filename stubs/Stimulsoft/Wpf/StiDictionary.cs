// Stand-in for Stimulsoft's report dictionary (data sources and variables of a report; not
// shipped). The report file is not parsed, so the collections hold only what is added to them.
using System.Collections.Generic;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDictionary
    {
        public StiDictionary()
        {
            DataSources = new StiDataSourcesCollection();
            Variables = new List<StiVariable>();
        }

        public StiDataSourcesCollection DataSources { get; private set; }

        public List<StiVariable> Variables { get; private set; }
    }

    public class StiDataSourcesCollection : List<StiDataSource>
    {
        /// <summary>The data source of that name, or null.</summary>
        public StiDataSource this[string name]
        {
            get { return Find(s => s.Name == name); }
        }
    }

    public class StiDataSource
    {
        public string Name { get; set; }
    }

    public class StiSqlSource : StiDataSource
    {
    }

    public class StiVariable
    {
    }
}
