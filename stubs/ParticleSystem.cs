// Stand-in for the Unity engine's ParticleSystem: no particles; it holds its emission rate.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float emissionRate;
	}
}
