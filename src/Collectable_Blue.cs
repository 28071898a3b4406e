/*
 * A pickup that spins about its up axis at 100 degrees per second and does nothing on character
 * entry.
 */
using UnityEngine;

public class Collectable_Blue : Collectable
{
	void Update()
	{
		transform.Rotate ( Vector3.up , 100.0f * Time.deltaTime );
	}
	
	public override void OnCharacterEnterTrigger( Level aLevel ) 
    {
	}
}
