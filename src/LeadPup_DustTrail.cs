/*
 * Stores the LeadPup passed under the "leadPup" key; its Start and Execute do nothing.
 */
using System.Collections;
using UnityEngine;

public class LeadPup_DustTrail : UpdateableBehaviour
{
		public LeadPup mLeadPup;
		
		public void Start()
		{

		}


		public override void Constructor(Hashtable aObject)
		{
			mLeadPup = aObject["leadPup"] as LeadPup;
		}
		
		public override void Execute(int aStep)
		{

		}
}
