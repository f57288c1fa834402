using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Takes back the particle items that finished their flight.
/// </summary>
public class ParticleFlowFactory : GenericSingletonMonoBehaviour<ParticleFlowFactory>
{
    private List<ParticleItem> pool = new List<ParticleItem>();

    public void AddToPool(ParticleItem item)
    {
        item.gameObject.SetActive(false);
        pool.Add(item);
    }
}
