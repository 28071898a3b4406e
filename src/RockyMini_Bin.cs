using UnityEngine;

/// <summary>
/// The bin an object is lobbed into; mDropLocation is not read in the code shown.
/// </summary>
public class RockyMini_Bin : MonoBehaviour 
{
	
	public bool mIsRecyle;
	public GameObject mDropLocation;
	
}
