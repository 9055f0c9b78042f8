using UnityEngine;

/// <summary>
/// Attack events of the on-screen joystick: its Attack2 button sets attacktrig2, which MeterCheck
/// reads and clears.
/// </summary>
public class JoystickEvent : MonoBehaviour
{
	public bool attacktrig2;

	public void Attack2Down()
	{
		attacktrig2 = true;
	}
}
