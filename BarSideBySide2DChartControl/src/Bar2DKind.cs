using System;

namespace BarSideBySide2DChartControl {
    /// <summary>
    /// One entry of the bar style list: the Bar2DModel type and the name shown for it. Two kinds
    /// of the same type are equal, so a model set on a series selects its entry in the list.
    /// </summary>
    public class Bar2DKind {
        public Type Type { get; private set; }
        public string Name { get; private set; }
        public Bar2DKind(Type type, string name) {
            Type = type;
            Name = name;
        }
        public override string ToString() {
            return Name;
        }
        public override bool Equals(object obj) {
            Bar2DKind other = obj as Bar2DKind;
            return other != null && other.Type == Type;
        }
        public override int GetHashCode() {
            return Type == null ? 0 : Type.GetHashCode();
        }
    }
}
