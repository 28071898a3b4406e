/*
 * Drives a pattern button's look: setting color swaps in a material from buttonMaterials, and
 * Highlight and PlayParticleBurst start or stop child particle systems found by name in Start.
 */
using UnityEngine;

public class ChasePatternSampleButton : MonoBehaviour {

	public Material[] buttonMaterials;

	private ParticleSystem mButtonParticleBurst;
	private ParticleSystem mPatternButtonHighlight;
	private chaseDashButtonColor mColor;

	// Use this for initialization
	void Start () {
		var particleFX = gameObject.transform.FindChild("ButtonParticleBurst");
		if(particleFX != null)
		{
			mButtonParticleBurst = particleFX.gameObject.GetComponent<ParticleSystem>();
		}

		mPatternButtonHighlight = gameObject.transform.FindChild("PatternButtonHighlightPrefab").gameObject.GetComponent<ParticleSystem>();
	}

	public chaseDashButtonColor color
	{
		get{return mColor;}
		set
		{
			mColor = value;
			// The enum value indexes buttonMaterials directly, so the array must hold one material
			// per color, in enum order.
			gameObject.renderer.material = buttonMaterials[(int)mColor];
		}
	}

	public void Highlight(bool highlight = true)
	{
		if(highlight)
		{
			mPatternButtonHighlight.Play();
		}
		else
		{
			mPatternButtonHighlight.Stop();
		}

		mPatternButtonHighlight.renderer.enabled = highlight;
	}

	public void PlayParticleBurst()
	{
		mButtonParticleBurst.Play();
	}
}
