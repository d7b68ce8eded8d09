// Stand-in for Aspose.Cells' Style, Font, Border, Borders and StyleFlag: only the members
// FormUtility.ExcellImporter calls. A Style is a plain set of values until a Cells or Range
// ApplyStyle copies the parts its StyleFlag names onto the ClosedXML cells.
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Style
    {
        public Style()
        {
            Font = new Font();
            Borders = new Borders();
        }

        public Font Font { get; private set; }

        public Borders Borders { get; private set; }

        public int RotationAngle { get; set; }

        /// <summary>The fill colour, shown when Pattern is Solid.</summary>
        public System.Drawing.Color ForegroundColor { get; set; }

        public BackgroundType Pattern { get; set; }

        public TextAlignmentType HorizontalAlignment { get; set; }

        public TextAlignmentType VerticalAlignment { get; set; }

        public bool ShrinkToFit { get; set; }

        public TextDirectionType TextDirection { get; set; }

        /// <summary>Nothing to do: the values are read when the style is applied.</summary>
        public void Update()
        {
        }

        internal void CopyTo(IXLStyle target, StyleFlag flag)
        {
            if (flag.All || flag.FontName)
                if (!string.IsNullOrEmpty(Font.Name)) target.Font.FontName = Font.Name;
            if (flag.All)
            {
                if (Font.Size > 0) target.Font.FontSize = Font.Size;
                target.Font.FontColor = XLColor.FromColor(Font.Color);
                target.Font.Bold = Font.IsBold;
                target.Fill.PatternType = Pattern == BackgroundType.Solid ? XLFillPatternValues.Solid : XLFillPatternValues.None;
                if (Pattern == BackgroundType.Solid) target.Fill.BackgroundColor = XLColor.FromColor(ForegroundColor);
                target.Alignment.TextRotation = RotationAngle;
                // Only Center carries over: any other horizontal value gives General and any other
                // vertical one gives Bottom, as this TextAlignmentType has just General and
                // Center, unlike Aspose.Cells' fuller set.
                target.Alignment.Horizontal = HorizontalAlignment == TextAlignmentType.Center ? XLAlignmentHorizontalValues.Center : XLAlignmentHorizontalValues.General;
                target.Alignment.Vertical = VerticalAlignment == TextAlignmentType.Center ? XLAlignmentVerticalValues.Center : XLAlignmentVerticalValues.Bottom;
                target.Alignment.ReadingOrder = TextDirection == TextDirectionType.RightToLeft ? XLAlignmentReadingOrderValues.RightToLeft : XLAlignmentReadingOrderValues.ContextDependent;
                Borders.CopyTo(target.Border);
            }
            if (flag.All || flag.ShrinkToFit)
                target.Alignment.ShrinkToFit = ShrinkToFit;
            // FontScript: this stand-in's Font has no script setting, so there is nothing to copy.
        }

    }

    public class Font
    {
        public Font()
        {
            Name = XLWorkbook.DefaultStyle.Font.FontName;
            Size = XLWorkbook.DefaultStyle.Font.FontSize;
            Color = System.Drawing.Color.Black;
        }

        public string Name { get; set; }

        public double Size { get; set; }

        public System.Drawing.Color Color { get; set; }

        public bool IsBold { get; set; }
    }

    public class Border
    {
        public CellBorderType LineStyle { get; set; }

        public System.Drawing.Color Color { get; set; }
    }

    /// <summary>The four side borders, indexed by BorderType, and the diagonal.</summary>
    public class Borders
    {
        private readonly Dictionary<BorderType, Border> sides = new Dictionary<BorderType, Border>();

        public Borders()
        {
            foreach (BorderType type in new[] { BorderType.TopBorder, BorderType.BottomBorder, BorderType.LeftBorder, BorderType.RightBorder })
                sides[type] = new Border { Color = System.Drawing.Color.Black };
            DiagonalColor = System.Drawing.Color.Black;
        }

        public Border this[BorderType type]
        {
            get { return sides[type]; }
        }

        public CellBorderType DiagonalStyle { get; set; }

        private System.Drawing.Color DiagonalColor { get; set; }

        /// <summary>Sets the colour of every border, the diagonal included.</summary>
        public void SetColor(System.Drawing.Color color)
        {
            foreach (Border border in sides.Values) border.Color = color;
            DiagonalColor = color;
        }

        /// <summary>Sets the line of every border, the diagonal included.</summary>
        public void SetStyle(CellBorderType style)
        {
            foreach (Border border in sides.Values) border.LineStyle = style;
            DiagonalStyle = style;
        }

        internal void CopyTo(IXLBorder target)
        {
            target.TopBorder = Line(sides[BorderType.TopBorder].LineStyle);
            target.TopBorderColor = XLColor.FromColor(sides[BorderType.TopBorder].Color);
            target.BottomBorder = Line(sides[BorderType.BottomBorder].LineStyle);
            target.BottomBorderColor = XLColor.FromColor(sides[BorderType.BottomBorder].Color);
            target.LeftBorder = Line(sides[BorderType.LeftBorder].LineStyle);
            target.LeftBorderColor = XLColor.FromColor(sides[BorderType.LeftBorder].Color);
            target.RightBorder = Line(sides[BorderType.RightBorder].LineStyle);
            target.RightBorderColor = XLColor.FromColor(sides[BorderType.RightBorder].Color);
            target.DiagonalBorder = Line(DiagonalStyle);
            target.DiagonalBorderColor = XLColor.FromColor(DiagonalColor);
            target.DiagonalUp = target.DiagonalDown = DiagonalStyle != CellBorderType.None;
        }

        private static XLBorderStyleValues Line(CellBorderType type)
        {
            return type == CellBorderType.Double ? XLBorderStyleValues.Double : XLBorderStyleValues.None;
        }
    }

    /// <summary>Names the parts of a Style that ApplyStyle copies.</summary>
    public class StyleFlag
    {
        public bool All { get; set; }

        public bool FontName { get; set; }

        public bool FontScript { get; set; }

        public bool ShrinkToFit { get; set; }
    }
}
