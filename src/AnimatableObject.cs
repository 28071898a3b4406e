using UnityEngine;
using System.Collections;

/// <summary>
/// An object whose clips are played through mAnimation, the first Animation on it or its
/// children, found when it is constructed.
/// </summary>
public class AnimatableObject : UpdateableBehaviour
{
	protected Animation mAnimation;

	public override void Constructor(Hashtable aObject)
	{
		base.Constructor(aObject);

		mAnimation = GetComponentInChildren<Animation>();
	}
}
