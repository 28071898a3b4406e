using UnityEngine;

/// <summary>
/// Hides its debug mesh at runtime; the collider stays active.
/// </summary>
public class BasicCollider : MonoBehaviour
{
	public MeshRenderer meshRenderer;
	
	// Use this for initialization
	void Start ()
	{
		if(meshRenderer)
		{
			meshRenderer.enabled = false;
		}
	}
}
