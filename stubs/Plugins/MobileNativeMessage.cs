// Stand-in for the native message-box plug-in (MobileNativeMessage): writes "message: TITLE: TEXT" to the log.
using UnityEngine;

public class MobileNativeMessage
{
	public MobileNativeMessage(string aTitle, string aMessage) { Engine.Log("message: " + aTitle + ": " + aMessage); }
}
