/*
 * On start, removes the TV render planes and the render-to-texture setup when the device reports
 * under 300 MB of memory or a quality level is named Android_Test.
 */
using UnityEngine;

public class PupPupBoogieStoreFront : MonoBehaviour
{
	public GameObject[] mTVRenderPlane = null;
	public GameObject mRenderToTextureSetup = null;
	
	private void Start()
	{
		bool debugDevice = false;
		string[] items = QualitySettings.names;
		for(int i = 0; i < items.Length; ++i)
		{
			if(items[i] == "Android_Test")
			{
				debugDevice = true;
			}
		}
		if(SystemInfo.systemMemorySize < 300 ||
		   debugDevice)
		{
			SwitchToLowFidelity();
		}
	}
	
	public void SwitchToLowFidelity()
	{
		for(int i = 0; i < mTVRenderPlane.Length; ++i)
		{
			Destroy(mTVRenderPlane[i]);
		}
		Destroy(mRenderToTextureSetup);
	}
}
