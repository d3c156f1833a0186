/*
 * Toggles emission through the emission module, a struct whose setters write straight to the
 * particle system.
 */
namespace Belsavel.Core
{
    using UnityEngine;

    public static class ParticleSystemExtensions
    {
        public static void SetEmissionEnabled(this ParticleSystem ps, bool emissionEnabled)
        {
            var em = ps.emission;
            em.enabled = emissionEnabled;
        }
    }
}
