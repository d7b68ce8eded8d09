using DevExpress.Xpf.Charts;
using System;
using System.Globalization;
using System.Windows.Data;

namespace BarSideBySide2DChartControl {
    /// <summary>
    /// Turns the selected Bar2DKind into a new model of its type, and a series' model back into
    /// the kind of its type. No selection gives no model.
    /// </summary>
    public class Bar2DKindToBar2DModelConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            Bar2DKind kind = value as Bar2DKind;
            return kind == null ? null : (Bar2DModel)Activator.CreateInstance(kind.Type);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            Bar2DModel model = value as Bar2DModel;
            return model == null ? null : new Bar2DKind(model.GetType(), null);
        }
    }
}
