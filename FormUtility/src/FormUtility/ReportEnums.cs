namespace FormUtility
{
    /// <summary>
    /// Granularity of a ReportTime period.
    /// </summary>
    public enum TimeType
    {
        Daily,
        weekly,
        Monthly,
        Yearly,
        Custom
    }

    /// <summary>
    /// How the association charts break a period down. The value is sent to the service as a
    /// byte, numbered like AssociationShowingType's ShowType: 1 month, 2 year, 3 combined.
    /// </summary>
    public enum ShowKind : byte
    {
        Monthly = 1,
        Yearly = 2,
        Cumulative = 3
    }

    /// <summary>
    /// Material of an association chart; MonitorDataManager.TEMP maps it with the operation to
    /// a report column.
    /// </summary>
    public enum MaterialType
    {
        Clinker,
        Cement
    }

    public enum OperationType
    {
        Production,
        Delivery,
        Export,
        Store
    }

    /// <summary>
    /// Order of the monthly series labels: REGULARITY runs year by year, BY_MONTH month by month.
    /// </summary>
    public enum SortingType
    {
        REGULARITY,
        BY_MONTH
    }
}
