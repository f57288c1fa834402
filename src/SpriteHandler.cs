/*
 * Singleton holding inspector-assigned sprites, read through its single instance. They cover piece
 * colours, highlights, settings toggles, character moods, icons, boosters, flags and badges.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteHandler : GenericSingletonMonoBehaviour<SpriteHandler>
{
    public Sprite pieceColorBlue;
    public Sprite pieceColorRed;
    public Sprite pieceColorGreen;
    public Sprite pieceColorPurple;
    public Sprite pieceColorYellow;
    public Sprite pieceColorMulticolor;

    public Sprite highlightDefault;
    public Sprite highlightRed;

    public Sprite soundOn;
    public Sprite soundOff;

    public Sprite musicOn;
    public Sprite musicOff;

    public Sprite characterWithHeart;
    public Sprite characterWithSaddness;
    public Sprite characterWithHappiness;
    public Sprite characterWithReward;
    public Sprite characterWithGameOver;

    public Sprite doneIcon;
    public Sprite watchIcon;
    public Sprite brokenHeart;
    public Sprite heart;
    public Sprite giftGrey;

    /// <summary>
    /// Each on and off pair gives the icon for the two states of one setting.
    /// </summary>
    public Sprite screenShakeOn;
    public Sprite screenShakeOff;

    public Sprite batterySaveModeOn;
    public Sprite batterySaveModeOff;

    public List<Sprite> BoosterIconList;
    public List<Sprite> flags= new List<Sprite>();
    public List<Sprite> badges = new List<Sprite>();

    /// <summary>
    /// Only forwards to the singleton base Awake.
    /// </summary>
    private void Awake()
    {
        base.Awake();
    }

}
