// Stand-in for DevExpress WPF Charts' bar label positions, bar models and bar point animations:
// names a series keeps; nothing is drawn or animated with them.
namespace DevExpress.Xpf.Charts
{
    public enum Bar2DLabelPosition
    {
        Outside,
        Center
    }

    /// <summary>
    /// Empty marker types in this stub, unlike the DevExpress models and animations, which carry
    /// the look and motion of the bars.
    /// </summary>
    public abstract class Bar2DModel
    {
    }

    public class OutsetBar2DModel : Bar2DModel { }
    public class GradientBar2DModel : Bar2DModel { }
    public class BorderlessGradientBar2DModel : Bar2DModel { }
    public class SimpleBar2DModel : Bar2DModel { }
    public class BorderlessSimpleBar2DModel : Bar2DModel { }
    public class FlatBar2DModel : Bar2DModel { }
    public class FlatGlassBar2DModel : Bar2DModel { }
    public class SteelColumnBar2DModel : Bar2DModel { }
    public class TransparentBar2DModel : Bar2DModel { }
    public class Quasi3DBar2DModel : Bar2DModel { }
    public class GlassCylinderBar2DModel : Bar2DModel { }

    public abstract class Bar2DAnimationBase
    {
    }

    public class Bar2DGrowUpAnimation : Bar2DAnimationBase { }
    public class Bar2DDropInAnimation : Bar2DAnimationBase { }
    public class Bar2DBounceAnimation : Bar2DAnimationBase { }
    public class Bar2DSlideFromLeftAnimation : Bar2DAnimationBase { }
    public class Bar2DSlideFromRightAnimation : Bar2DAnimationBase { }
    public class Bar2DSlideFromBottomAnimation : Bar2DAnimationBase { }
    public class Bar2DSlideFromTopAnimation : Bar2DAnimationBase { }
    public class Bar2DWidenAnimation : Bar2DAnimationBase { }
    public class Bar2DFadeInAnimation : Bar2DAnimationBase { }
}
