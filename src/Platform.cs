/*
 * A SimpleTrigger subclass with an empty Start of its own.
 */
using UnityEngine;

public class Platform : SimpleTrigger
{
	void Start () 
	{
	
	}
}
