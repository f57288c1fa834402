using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the tutorial's UI objects and hands out a component of one of them by the object's name.
/// </summary>
public class TutorialHolder : GenericSingletonMonoBehaviour<TutorialHolder>
{
    [SerializeField]
    private List<GameObject> uiItems;

    public T GetUIItem<T>(string name)
    {
        return uiItems.Find(item => item.name == name).GetComponent<T>();
    }

    public T GetUIItem<T>(GOItems item)
    {
        return GetUIItem<T>(item.ToString());
    }
}
