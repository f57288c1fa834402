using UnityEngine;

/// <summary>
/// Base of the scene singletons: the instance that wakes last is Instance. A subclass declaring its
/// own Awake must call base.Awake().
/// </summary>
public class GenericSingletonMonoBehaviour<T> : MonoBehaviour where T : GenericSingletonMonoBehaviour<T>
{
    public static T Instance { get; private set; }

    protected void Awake()
    {
        Instance = (T)this;
    }
}
