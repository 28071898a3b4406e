/*
 * MonoBehaviour with an empty constructor, Start and Update; it adds no behavior.
 */
using UnityEngine;

public class ZumaMini_Light : MonoBehaviour 
{
	public ZumaMini_Light ()
	{

	}

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
}
