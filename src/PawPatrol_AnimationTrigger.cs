/*
 * A trigger volume that keeps its listed Animations, Animators and particle systems stopped until
 * the first entry starts them all. Every exit stops them again. After the first entry isActive
 * stays false, so later entries never restart them. Null slots in the arrays are skipped.
 */
using UnityEngine;

public class PawPatrol_AnimationTrigger : SimpleTrigger {

	public Animation[] mAnimations;    
	public Animator[] mAnimators;
	public ParticleSystem[] mParticles;
	public bool disableNotifyTriggerEnter;

	private bool isActive = true;
        
	void Awake()
	{
		// With disableNotifyTriggerEnter set, entry is never subscribed, and only exits act,
		// unless a subclass calls NotifyTriggerEnter itself.
		if ( !disableNotifyTriggerEnter )
			onTriggerEnter += NotifyTriggerEnter;
		onTriggerExit += NotifyTriggerExit;
		
		// Everything is stopped at Awake so nothing plays before the first entry; disabling an
		// Animator is how it is held still.
		foreach ( Animation anim in mAnimations )
		{
			if ( anim != null )
				anim.Stop();
		}
		foreach ( Animator animator in mAnimators )
		{
			if ( animator != null )
				animator.enabled = false;
		}
		foreach ( ParticleSystem particle in mParticles )
		{
			if ( particle != null )
				particle.Stop();
		}
	}

	protected virtual void NotifyTriggerEnter( Collider aCollider, SimpleTrigger s )
	{
		if(isActive)
		{
			isActive = false;
			foreach ( Animation anim in mAnimations )
			{
				if ( anim != null )
					anim.Play();
			}
			foreach ( Animator animator in mAnimators )
			{
				if ( animator != null )
					animator.enabled = true;
			}
			foreach ( ParticleSystem particle in mParticles )
			{
				if ( particle != null )
					particle.Play();
			}
		}
	}
	
	protected virtual void NotifyTriggerExit( Collider aCollider, SimpleTrigger s )
	{
		foreach ( Animation anim in mAnimations )
		{
			if ( anim != null )
				anim.Stop();
		}
		foreach ( Animator animator in mAnimators )
		{
			if ( animator != null )
				animator.enabled = false;
		}
		foreach ( ParticleSystem particle in mParticles )
		{
			if ( particle != null )
				particle.Stop();
		}
	}
}
