using UnityEngine;
using System.Collections;

/// <summary>
/// The cannon's projectile: parented to the cannon mouth while idle, freed to physics when fired,
/// pulled back with iTween after 3 seconds or a ledge hit.
/// </summary>
public class EverestGrappleHook : MonoBehaviour
{
	public Transform startingPos;
	public ParticleSystem particles;

	public bool isFlying;
	public int numTries;

	public Animator cannonAnimator;

	private EverestGrappleGameController gameController;
	private Transform startParent;

	// other embedded values
	private static float MAX_TRIES = 2;

	//----------------------------------------------
	private void Start()
	{
		StopMotion();
		ShowHelper(false);

		// get controller
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<EverestGrappleGameController>();

		transform.position = startingPos.position;

		// throw to cannon mouth
		startParent = this.transform.parent;
		this.transform.parent = startingPos;
		// Same 90 degree z rotation that BackToStart restores, so the hook always rests at one
		// angle in the mouth.
		transform.localRotation = Quaternion.Euler(0, 0, 90f);
	}

	//----------------------------------------------
	// params
	public void AdjustParticles(float speed)
	{
		particles.startSpeed = speed;
		particles.Clear();

		float lifetime = particles.startLifetime;
		// Pre-runs the helper particles for a longer time as misses grow: with lifetime 2, 1 try
		// simulates 1 second and 2 tries 2 seconds.
		particles.Simulate( ( (numTries / MAX_TRIES) * lifetime ));
	}

	public void ShowHelper(bool bEnable)
	{
		if(bEnable)
		{
			if(!particles.isPlaying)
			{
				particles.Play();
			}
		}
		else
		{
			particles.Stop();
			particles.Clear();
		}
	}

	public void OpenLauncher(bool bEnable)
	{
		// revert to default
		if(!bEnable)
		{
			cannonAnimator.enabled = true;
		}
		else
		{
			// disable animator after a while, so that the elbow position is at last state
			StartCoroutine("TurnOffAnimator");
		}

		cannonAnimator.SetBool("Open", bEnable);
	}

	private IEnumerator TurnOffAnimator()
	{
		yield return new WaitForSeconds(0.5f);
		cannonAnimator.enabled = false;
	}
	
	//----------------------------------------------
	// actions
	public void LaunchHook(Vector3 direction, float force)
	{
		// Ignored while flying, so a second shot cannot start before the hook returns.
		if(!isFlying)
		{
			// Leaves the cannon's hierarchy so turning the cannon no longer drags the hook.
			transform.parent = startParent;
			isFlying = true;

			// params
			force *= 200;

			// before launch, allow free movement in space
			rigidbody.useGravity = true;

			// projectile z adjust to the target indicator object
			iTween.MoveTo(gameObject, iTween.Hash("z", -0.4f, "time", 0));

			rigidbody.isKinematic = false;
			rigidbody.AddForce(new Vector3(direction.x * force, direction.y * force, 0));

			// launch a trigger function in x secs.
			iTween.MoveTo(gameObject, iTween.Hash("delay", 3, "oncomplete", "ReturnToStart", "time", 0));


			ShowHelper(false);

			// play SFX
			gameController.mSoundFXPlayer.PlaySoundFXOneShot("GRAPPLE_SHOOT", 0.5f);
		}
	}

	public void StopMotion()
	{
		iTween.Stop(gameObject);

		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
	}

	public void ReturnToStart()
	{
		StopMotion();

		float duration = 1;

		iTween.MoveTo(gameObject, iTween.Hash("position", startingPos.position, "easetype", iTween.EaseType.easeOutQuad, "time", duration,
		                                      "oncomplete", "BackToStart"));
		iTween.RotateTo(gameObject, iTween.Hash("rotation", Quaternion.Euler(0, 0, 90), "time", duration,
		                                        "easetype", iTween.EaseType.easeOutQuad));

		// play SFX
		gameController.mSoundFXPlayer.PlaySoundFXOneShot("GRAPPLE_REEL_IN", 0.5f);
	}

	public void BackToStart()
	{
		// Counts each return, including the one after a landing, which the -1 reset turns into 0.
		numTries++;
		isFlying = false;

		// do incremental hints
		if(numTries > 0)
		{
			gameController.GrappleMissed();
		}

		// back under the start position
		transform.parent = startingPos;

		transform.localRotation = Quaternion.Euler(0, 0, 90f);

		// close cannon
		OpenLauncher(false);
	}
}
