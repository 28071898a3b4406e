using UnityEngine;

/// <summary>
/// Removes its own GameObject once the particle system has finished emitting and all particles are
/// gone.
/// </summary>
public class ParticleSystemAutoDestroy : MonoBehaviour {

	private ParticleSystem ps;
	
	// Use this for initialization
	public void Start () {
		ps = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	public void Update () {
		// The null check keeps objects without a ParticleSystem alive instead of destroying them.
		if( ps && !ps.IsAlive() )
		{
			Destroy(gameObject);
		}
	}
}
