using UnityEngine;

public static class PawPatrol_Utils
{
	/// <summary>
	/// Gives "name":"value with the value left open: the next segment of the caller starts with the
	/// closing quote.
	/// </summary>
	public static string BuildJsonString(string aName, string aValue)
	{
		return "\"" + aName + "\":\"" + aValue;
	}

	/// <summary>
	/// Puts the object and everything under it on the layer; nothing is deactivated.
	/// </summary>
	public static void SetLayerRecursively(GameObject aObject, int aLayer)
	{
		aObject.layer = aLayer;

		foreach(Transform _child in aObject.transform)
		{
			SetLayerRecursively(_child.gameObject, aLayer);
		}
	}
}
