// Stand-in for the Aspose.Cells enumerations that FormUtility.ExcellImporter names: the values it
// uses, and the first value of each, which a Style holds until it is set.
namespace Aspose.Cells
{
    /// <summary>Only the type of MyCell.CellType; the callers never set it.</summary>
    public enum CellValueType
    {
        IsNull
    }

    public enum SheetType
    {
        Worksheet
    }

    public enum SaveFormat
    {
        Xlsx
    }

    public enum BackgroundType
    {
        None,
        Solid
    }

    public enum TextAlignmentType
    {
        General,
        Center
    }

    public enum TextDirectionType
    {
        Context,
        RightToLeft
    }

    public enum BorderType
    {
        TopBorder,
        BottomBorder,
        LeftBorder,
        RightBorder
    }

    public enum CellBorderType
    {
        None,
        Double
    }
}
