using UnityEngine;

/// <summary>
/// This script can be attached to buttons. It calls the specified function on the target when the button gets clicked.
/// </summary>

public class csButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnPress,
		OnRelease,
	}

	/// <summary>
	/// The object that will be sent the message.
	/// </summary>

	public GameObject target;

	/// <summary>
	/// Function to call on the target.
	/// </summary>

	public string functionName;

	/// <summary>
	/// Trigger condition -- when should the message be sent out?
	/// </summary>

	public Trigger trigger;

	void OnPress (bool isPressed)
	{
		// && binds tighter than ||, so this sends on press in OnPress mode or on release in
		// OnRelease mode.
		if (isPressed && trigger == Trigger.OnPress ||
			!isPressed && trigger == Trigger.OnRelease)
		{
			Send();
		}
	}

	/// <summary>
	/// Send the notification to the target.
	/// </summary>

	void Send ()
	{
		// SendMessage passes no argument, so the target's method must take no parameters.
		target.SendMessage(functionName);
	}
}
