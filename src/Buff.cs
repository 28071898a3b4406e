/*
 * Abstract buff: OnActivate and OnDeactivate receive a LeadPup, and Execute advances the buff.
 */
using UnityEngine;

public abstract class Buff 
{
	public abstract void OnActivate( LeadPup aLeadpup );
	public abstract void OnDeactivate( LeadPup aLeadpup );
	public abstract void Execute();
}
