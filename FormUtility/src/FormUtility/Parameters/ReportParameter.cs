/*
 * Plain record of an index, kind, expression and name for a report parameter.
 */
using System;

namespace FormUtility.Parameters
{
    internal class ReportParameter
    {
        #region Public Members
        public int Index;
        public string Kind;
        public string Expression;
        public string Name;
        #endregion

        #region Constructor
        public ReportParameter()
        {
            // An Index of -1 marks a parameter built with the empty constructor that has no
            // position yet.
            Index = -1;
        }
        public ReportParameter(int index, string kind, string expression, string name)
        {
            Index = index;
            Kind = kind;
            Expression = expression;
            Name = name;
        }
        #endregion
    }
}
