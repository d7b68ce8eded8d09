/*
 * Carries chart content as a title, a list of series names and a nested dictionary of numeric
 * values keyed by strings.
 */
using System.Collections.Generic;

namespace FormUtility
{
    public class ChartData
    {
        #region Public Members
        /// <summary>
        /// Two-level map from an outer string key to inner string keys and their double values.
        /// </summary>
        public Dictionary<string, Dictionary<string, double>> Data;
        public string Title;
        public List<string> SeriesName;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts every field empty rather than null, so callers can add entries straight away.
        /// </summary>
        public ChartData()
        {
            Title = "";
            Data = new Dictionary<string, Dictionary<string, double>>();
            SeriesName = new List<string>();
        }
        #endregion
    }
}
