// Stand-in for the Prime31 ZestKit tween plug-in: the ease curves the scripts name.
namespace Prime31.ZestKit
{
    public enum EaseType
    {
        Linear,
        SineOut,
        SineInOut
    }
}
