/*
 * Hides its optional mesh at Start and moves the object onto the depth-trigger layer, holding a
 * target depth layer and a change flag.
 */
using UnityEngine;

public class DepthTrigger : UpdateableBehaviour
{
	public MeshRenderer meshRenderer;
	
	public enum ZDepthLayer
	{
		Ground = 0,
		Buildings = 1,
		Cliffs = 2,
		NONE = 3,
		Water = 4
	}

    public  bool mShouldChangeZDepth = true;

	public ZDepthLayer zDepthLayer;
	
	// Use this for initialization
	void Start ()
	{
		gameObject.layer = PawPatrol_Layers.DEPTH_TRIGGERS_LAYER;
		
		if(meshRenderer)
		{
			meshRenderer.enabled = false;
		}
	}
}
