/*
 * Pairs an info panel type with a game object. [Serializable] lets Unity serialize the struct, for
 * example so the pairs can be edited in the inspector.
 */
using System;
using UnityEngine;
[Serializable]
public struct InfoPanelElements
{
    public InfoPanelType Type;
    public GameObject go;
}
public enum InfoPanelType
{
    Step1Img_Hand,
    Step3Anim_Wind,
    Step3Img_Wind,
    Step5Anim_Match,
    Step5Img_Match,
    Step6Img_Tokens,
    Step7Img_Boosters,
    Buttons,
    BStep7Anim_Fall,
    BStep10Anim_Wind,
    BStep17Anim_Match,
    BStep23Anim_LMatch,
    RainbowPiece,
    LastItem
}
