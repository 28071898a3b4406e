/*
 * Searches by touch or held mouse, raycasting only against the obstacles layer and moving the
 * light target to the hit. An unfound ZumaMini_Object that is hit is held for 40 steps. Then trash
 * starts the swim to it; anything else is marked found, cleared and answered with the wrong sound.
 */
using UnityEngine;

public class ZumaMini_Searching : ZumaMini_State 
{
	bool mFoundObject;
	int mFoundFrameCount;
	
	public override void Enter ()
	{
		base.Enter ();
		
		Time.timeScale = 1;

		mLeadPup.Animate("Swim", 0);
		
		mFoundObject = false;
	}
	
	public override void Execute (int aStep)
	{
		base.Execute (aStep);
		
		// Passes at steps 0, 900, 1800 and so on.
		if(aStep % 900 == 0)
		{
			mSoundFXPlayer.PlaySoundFX("hint", false, false);
		}
		
		// Keeps 90% of velocity each step, so 10 becomes 9, then 8.1.
		mLeadPup.rigidbody.velocity *= .9f;
		
		Vector2 inputPosition= Vector2.zero;
		bool screenTouched = false;
		if (Input.touches.Length > 0)
		{
			inputPosition=Input.GetTouch(0).position;
			screenTouched=true;
		}
		else
		{
			if(Input.GetMouseButton(0))
			{
				inputPosition = Input.mousePosition;
				screenTouched=true;
			}
		}
		if(!mFoundObject)
		{
			if(screenTouched)
			{

				Vector3 screenPos = 
					Camera.main.ScreenToWorldPoint(new Vector3(inputPosition.x, inputPosition.y, Camera.main.transform.position.z));  
				
				RaycastHit hit;
				Ray theRay = Camera.main.ScreenPointToRay(inputPosition);
				if(Physics.Raycast(theRay, out hit, Mathf.Infinity, 1<<PawPatrol_Layers.OBSTACLES_LAYER))
				{
					mZumaMiniController.mLightTarget = hit.point;
					
					ZumaMini_Object cur = hit.collider.gameObject.GetComponent<ZumaMini_Object>();
					if(cur != null && !cur.mFound)
					{
						mFoundObject = true;
						mFoundFrameCount = 0;
						mZumaMiniController.mCurrentObject = cur;
					}
				}
			}
			
		}
		else
		{
			mFoundFrameCount++;
			
			if(mFoundFrameCount == 40)
			{
				if(mZumaMiniController.mCurrentObject.mIsTrash)
				{
					mZumaMiniController.EnterSwimmingToObject();
				}
				else
				{
					mZumaMiniController.mCurrentObject.Found(mZumaMiniController);
					mZumaMiniController.mCurrentObject = null;
					
					mZumaMiniController.PlayWrongSound();
					
					
					mFoundObject = false;
				}
			}
		}
	}
	
	public override void Exit ()
	{
	}
}
