/*
 * Singleton that maps each Booster value to sprites set in the inspector. These cover holder
 * backgrounds in active and inactive states, normal booster icons and big icons. Each getter scans
 * its array and returns null when no entry matches.
 */
using UnityEngine;


public class BoosterHandler : GenericSingletonMonoBehaviour<BoosterHandler>
{

    [SerializeField]
    BoosterHolderSprites[] boosterHolderSprites;
    [SerializeField]
    BoosterSprites[] boosterSprites;
    [SerializeField]
    BoosterSprites[] bigBoosterSprites;
    [SerializeField]
    public Sprite levelUpReward;

    [System.Serializable]
    class BoosterHolderSprites
    {
        public Booster boosterType;
        public Sprite activeHolderSprite;
        public Sprite inactiveHolderSprite;
    }

    [System.Serializable]
    class BoosterSprites
    {
        public Booster boosterType;
        public Sprite activeSprite;
        public Sprite inactiveSprite;
    }


    private void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Returns the first matching entry.
    /// </summary>
    public Sprite GetActiveHolderSprite(Booster booster)
    {
        foreach (BoosterHolderSprites boosterHolder in boosterHolderSprites)
        {
            if (boosterHolder.boosterType == booster)
            {
                return boosterHolder.activeHolderSprite;
            }
        }
        return null;
    }

    /// <summary>
    /// Scans the whole array without stopping, so with duplicate entries the last match wins.
    /// </summary>
    public Sprite GetInactiveHolderSprite(Booster booster)
    {
        Sprite inactiveHolderSprite = null;
        for (int i = 0; i < boosterHolderSprites.Length; i++)
        {
            if (booster == boosterHolderSprites[i].boosterType)
            {
                inactiveHolderSprite = boosterHolderSprites[i].inactiveHolderSprite;
            }
        }
        return inactiveHolderSprite;
    }

    /// <summary>
    /// As in the inactive holder lookup, the last matching entry wins.
    /// </summary>
    public Sprite GetActiveSprite(Booster booster)
    {
        Sprite activeBoosterSprite = null;
        for (int i = 0; i < boosterSprites.Length; i++)
        {
            if (booster == boosterSprites[i].boosterType)
            {
                activeBoosterSprite = boosterSprites[i].activeSprite;
            }
        }
        return activeBoosterSprite;
    }
    /// <summary>
    /// Stops at the first match, unlike the two lookups above.
    /// </summary>
    public Sprite GetBigActiveSprite(Booster booster)
    {
        Sprite sprite = null;

        for (int i = 0; i < bigBoosterSprites.Length; i++)
        {
            if (booster == bigBoosterSprites[i].boosterType)
            {
                sprite = bigBoosterSprites[i].activeSprite;
                break;
            }
        }
        return sprite;
    }

}
