// Stand-in for the particle plug-in (Particle Playground): the component type only; nothing calls into it.
using UnityEngine;

namespace ParticlePlayground
{
	public class PlaygroundParticlesC : MonoBehaviour { }
}
