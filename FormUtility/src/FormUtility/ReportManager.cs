/*
 * Holds report periods and a thin report client that forwards production report requests for one
 * company, together with the session's user id.
 */
namespace FormUtility
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System;
    using System.Collections.Generic;
    using UtilityBase;

    /// <summary>
    /// A report period: its kind plus start and end times. Nothing here checks that Start comes
    /// before End.
    /// </summary>
    public class ReportTime
    {
        public TimeType Type;
        public DateTime Start;
        public DateTime End;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportTime()
        {
            // Defaults to a daily period whose Start and End each come from a separate read of
            // local DateTime.Now.
            Type = FormUtility.TimeType.Daily;
            Start = DateTime.Now;
            End = DateTime.Now;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportTime(TimeType type, DateTime start, DateTime end)
        {
            Type = type;
            Start = start;
            End = end;
        }
    }

    public class ReportManager
    {
        public LorrivioServiceClient Client;
        public LorrivioWcfManager WcfManager;
        public int CompanyId;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReportManager(int CompanyId, LorrivioServiceClient client, LorrivioWcfManager service)
        {
            Client = client;
            WcfManager = service;
            this.CompanyId = CompanyId;
        }

        /// <summary>
        /// Sends the session's user id, this manager's company, the machine type and the selected
        /// units as an array. SelectedUnit must not be null, since ToArray is called on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Report_Form_Production Report_GetProductFormInfo(int MachineTypeId, List<int> SelectedUnit, DateTime Start, DateTime End)
        {
            return Client.Report_GetForm_Production(WcfManager.UserId, CompanyId, MachineTypeId, SelectedUnit.ToArray());
        }

    }
}
