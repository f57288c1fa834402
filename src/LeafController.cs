/*
 * Pauses or resumes all leaf particle systems together, so paused leaves hold in place instead of
 * being cleared.
 */
using UnityEngine;

public class LeafController : GenericSingletonMonoBehaviour<LeafController>
{
    [SerializeField]
    private ParticleSystem[] leaves;

    public void PauseParticles(bool value)
    {
        foreach (ParticleSystem leaf in leaves)
        {
            if (value)
            {
                // Pause keeps the live particles where they are, and Play resumes from there.
                leaf.Pause();
            }
            else
            {
                leaf.Play();
            }
        }
    }
}
