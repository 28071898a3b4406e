/*
 * Stretches this object between two transforms every frame. It is placed at startPoint, aimed with
 * LookAt at endPoint, and its local z scale is set to twice their distance. The x and y scale are
 * kept as they are.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class RopeIndicator : MonoBehaviour
{
	private GameObject currentIndicator;
	
	public Transform  startPoint;
	public Transform  endPoint;
	
	private Vector3  startVec3;
	private Vector3  endVec3;
	
	private void Start()
	{
		startVec3   = new Vector3(startPoint.position.x, startPoint.position.y, startPoint.position.z);
		endVec3     = new Vector3(endPoint.position.x, endPoint.position.y, endPoint.position.z);
		this.transform.position = startVec3;
	}
	
	private void Update()
	{
		startVec3       = new Vector3(startPoint.position.x, startPoint.position.y, startPoint.position.z);
		endVec3         = new Vector3(endPoint.position.x, endPoint.position.y, endPoint.position.z);
		
		transform.position = startVec3;
		
		float dist = Vector3.Distance( startVec3, endVec3 );
		Vector3 scale = transform.localScale;
		// A distance of 1.5 gives a z scale of 3; the factor of 2 suggests the mesh spans half a
		// unit along z.
		this.transform.localScale = new Vector3(scale.x, scale.y, (dist * 2));
		transform.LookAt(endPoint);
	}
}
