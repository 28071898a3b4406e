using UnityEngine;

/// <summary>
/// The bin an object is lobbed into; the pup walks to mDropLocation to drop it there.
/// </summary>
public class RockyMini_Bin : MonoBehaviour 
{
	
	public bool mIsRecyle;
	public GameObject mDropLocation;
	
}
