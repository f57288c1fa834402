// Stand-in for the Prime31 ZestKit tween plug-in: the extension methods that make tweens on
// transforms, images and sprites. Global namespace, since UIController.cs does not import
// Prime31.ZestKit. The context argument is accepted and unused.
using Prime31.ZestKit;
using UnityEngine;
using UnityEngine.UI;

public static class ZestKitExtensions
{
    public static ITween<Vector3> ZKlocalPositionTo(this Transform self, Vector3 to, float duration, object context = null)
    {
        return new Tween<Vector3>(self, () => self.localPosition, value => self.localPosition = value, Vector3.Lerp, to, duration);
    }

    public static ITween<Vector3> ZKpositionTo(this Transform self, Vector3 to, float duration)
    {
        return new Tween<Vector3>(self, () => self.position, value => self.position = value, Vector3.Lerp, to, duration);
    }

    public static ITween<Vector3> ZKlocalScaleTo(this Transform self, Vector3 to, float duration)
    {
        return new Tween<Vector3>(self, () => self.localScale, value => self.localScale = value, Vector3.Lerp, to, duration);
    }

    public static ITween<Quaternion> ZKlocalRotationTo(this Transform self, Quaternion to, float duration, object context)
    {
        return new Tween<Quaternion>(self, () => self.localRotation, value => self.localRotation = value, Quaternion.Slerp, to, duration);
    }

    public static ITween<Color> ZKcolorTo(this Image self, Color to, float duration, object context)
    {
        return new Tween<Color>(self, () => self.color, value => self.color = value, Color.Lerp, to, duration);
    }

    /// <summary>
    /// Fades only the alpha, so a colour set meanwhile stays.
    /// </summary>
    public static ITween<Color> ZKalphaTo(this SpriteRenderer self, float to, float duration)
    {
        Color target = self.color;
        target.a = to;
        return new Tween<Color>(self, () => self.color, value =>
        {
            Color color = self.color;
            color.a = value.a;
            self.color = color;
        }, Color.Lerp, target, duration);
    }
}
