/*
 * Chooses, in Awake, one child ledge uniformly at random and marks it with hasSnow. The integer
 * Random.Range excludes its upper bound, so with three ledges the index is 0, 1 or 2. ActivateRow
 * and GetChosenWindow then work on that ledge alone.
 */
using UnityEngine;

public class EverestGrappleWindowRow : MonoBehaviour
{
	private EverestGrappleWindowLedge chosenWindow;
	
	//--------------------------------------
	private void Awake()
	{
		EverestGrappleWindowLedge[] windows = this.transform.GetComponentsInChildren<EverestGrappleWindowLedge>();

		int rand = Random.Range(0, windows.Length);
		chosenWindow = windows[rand];
		chosenWindow.hasSnow = true;
	}

	//--------------------------------------
	public void ActivateRow()
	{
		chosenWindow.isActive = true;
	}

	//--------------------------------------
	public EverestGrappleWindowLedge GetChosenWindow()
	{
		return chosenWindow;
	}
}
