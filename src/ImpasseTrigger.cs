/*
 * A SimpleTrigger subtype that adds no behavior of its own.
 */
using UnityEngine;

public class ImpasseTrigger : SimpleTrigger
{
	public ImpasseTrigger():base()
	{
	}
	
}
