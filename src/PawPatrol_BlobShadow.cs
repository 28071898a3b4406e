/*
 * Holds a projector reference set in the inspector; start does no work.
 */
using UnityEngine;

public class PawPatrol_BlobShadow : MonoBehaviour {
	
	public Projector mProjector;
	
	void Start()
	{
		if(Application.isEditor)
		{
			return;
		}
	}
}
