/*
 * Passes each press and release to the controller's LeftButton or RightButton, chosen by isLeft,
 * along with the pressed flag.
 */
using UnityEngine;
using strange.extensions.injector;
using PawPatrolEnums;

public class SkyeMini_MoveButton : MonoBehaviour
{
	public bool isLeft;
	
	public SkyeMini_Controller mController;

	private void Awake()
	{
		Destroy(gameObject);
	}
	
	private void OnPress( bool isDown )
	{
		if(isLeft)
		{
			mController.LeftButton(isDown);
		}
		else
		{
			mController.RightButton(isDown);
		}
	}
}
