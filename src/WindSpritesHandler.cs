/*
 * Singleton holding inspector-assigned wind sprites for two styles, fire and flag. Each style has
 * up, down, right, left and empty variants.
 */
using UnityEngine;

public class WindSpritesHandler : GenericSingletonMonoBehaviour<WindSpritesHandler>
{

    //fire
    [Header("Fire Wind")]
    public Sprite fireWindUp;
    public Sprite fireWindDown;
    public Sprite fireWindRight;
    public Sprite fireWindLeft;
    public Sprite fireWindEmpty;
    //flag
    [Header("Flag Wind")]
    public Sprite flagWindUp;
    public Sprite flagWindDown;
    public Sprite flagWindRight;
    public Sprite flagWindLeft;
    public Sprite flagWindEmpty;
}
