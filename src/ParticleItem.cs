/*
 * A pooled particle that ZestKit moves toward a fixed target, then scales, and then returns to
 * ParticleFlowFactory's pool.
 */
using Prime31.ZestKit;
using UnityEngine;

public class ParticleItem : MonoBehaviour
{
    [SerializeField]
    ParticleSystem particles;
    [SerializeField]
    GameObject colorGo;
    [SerializeField]
    Vector3 target;
    [SerializeField]
    float animationTime;
    [SerializeField]
    EaseType easeType;
    [SerializeField]
    EaseType scaleEaseType;
    [SerializeField]
    float scaleTime;
    [SerializeField]
    float scale;

    public Vector3 Position
    {
        set
        {
            transform.position = value;
        }
    }

    public Color Color
    {
        set
        {
            // The first child's sprite fades in from transparent over 0.3 seconds, while only
            // colorGo's own sprite takes the given colour.
            SpriteRenderer sprite = colorGo.transform.GetChild(0).GetComponentInChildren<SpriteRenderer>();
            var col = sprite.color;
            col.a = 0f;
            sprite.color = col;
            sprite.ZKalphaTo(1f, 0.3f).start();



            sprite = colorGo.GetComponent<SpriteRenderer>();
            sprite.color = value;
        }
    }

    public void GoToTarget()
    {
        // The scale tween starts only after the move completes.
        transform.ZKpositionTo(target, animationTime).setEaseType(easeType).setCompletionHandler((value) =>
        {
            transform.ZKlocalScaleTo(Vector3.one * scale, scaleTime).setEaseType(scaleEaseType).setCompletionHandler(val =>
            {
                // Restores normal scale before pooling, so a reused item starts at size one.
                transform.localScale = Vector3.one;
                ParticleFlowFactory.Instance.AddToPool(this);

            }).start();
        }).start();
    }
}
