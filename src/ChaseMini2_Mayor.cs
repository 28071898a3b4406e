/*
 * Switches between two animator variants of the mayor so that exactly one is active at a time.
 * Each public action first activates the variant it needs and then plays a named state on it.
 * StartEngine also plays this object's AudioSource.
 */
using UnityEngine;

public class ChaseMini2_Mayor : MonoBehaviour
{
	public Animator mMayorNormal;
	public Animator mMayorSmiling;
	
	public void Idle()
	{
		ShowMayorNormal();
		mMayorNormal.Play("Car_Idle");
	}
	
	public void StartEngine()
	{
		ShowMayorNormal();
		audio.Play();
		mMayorNormal.Play("Car_Start_Engine");
	}
	
	public void Celebrate()
	{
		ShowMayorSmiling();
		mMayorSmiling.Play("Car_Clapping");
	}
	
	public void LookBack()
	{
		ShowMayorNormal();
		mMayorNormal.Play("Car_Look_Back");
	}
	
	private void ShowMayorNormal()
	{
		mMayorNormal.gameObject.SetActive(true);
		mMayorSmiling.gameObject.SetActive(false);
	}
	
	private void ShowMayorSmiling()
	{
		mMayorNormal.gameObject.SetActive(false);
		mMayorSmiling.gameObject.SetActive(true);
	}
}
