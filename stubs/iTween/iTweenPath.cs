// Stand-in for the tween library's path component (iTweenPath): named node lists that iTweenPath.GetPath returns.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	// Case-insensitive, among the iTweenPath components of active objects; null (and a log line) when none matches.
	public static Vector3[] GetPath(string aName)
	{
		foreach (iTweenPath p in FindObjectsOfType<iTweenPath>())
			if (p.pathName.ToLower() == aName.ToLower()) return p.nodes.ToArray();
		Debug.Log("No path with that name (" + aName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}
