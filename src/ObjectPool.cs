using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out piece objects, reusing inactive ones and making new ones from
/// PrefabHandler.piecePrefab when none is free. A handed-out object stays inactive until the
/// caller activates it, and is free again once it is deactivated.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool current;

    private List<GameObject> pooledPieces = new List<GameObject>();

    private void Awake()
    {
        current = this;
    }

    public GameObject GetPooledObject(PoolObjects type)
    {
        GameObject pooledObject = pooledPieces.Find(item => !item.activeSelf);
        if (pooledObject == null)
        {
            pooledObject = Instantiate(GenericSingletonMonoBehaviour<PrefabHandler>.Instance.piecePrefab);
            pooledObject.SetActive(false);
            pooledObject.transform.SetParent(transform, false);
            pooledPieces.Add(pooledObject);
        }
        return pooledObject;
    }

    public PieceController GetPooledPiece()
    {
        return GetPooledObject(PoolObjects.Pieces).GetComponent<PieceController>();
    }
}
