using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Launches this object when the player attacks within 15 units of the chosen character.
/// </summary>
public class MeterCheck : MonoBehaviour 
{
	public Transform[] Gorilla;
	public float dist;
	
	JoystickEvent joystick;
	gameplay gamobj;
	
	public Rigidbody rd;
	bool launched;
	
	void Start ()
	{
		rd = GetComponent<Rigidbody>();
		joystick = FindObjectOfType(typeof(JoystickEvent)) as JoystickEvent;
		gamobj = FindObjectOfType(typeof(gameplay)) as gameplay;
	}
	
		
	void Update ()
	{
		// Indexes by the selected vehicle, so Gorilla needs one entry per vehicle slot.
		dist = Vector3.Distance(transform.position, Gorilla[inappurchase.count].position);
		
		if(dist < 15)
		{
			// The attack flag stays set until the coroutine clears it one second later, so
			// launched keeps this object to one impulse.
			if(joystick.attacktrig2 == true && !launched)
			{
				launched = true;
				rd.AddForce(50f,15f,0f,ForceMode.Impulse);
				StartCoroutine(wait());
				
			}
			
		}
	}
	
	IEnumerator wait(){
		
			
		yield return new WaitForSeconds(1);
			joystick.attacktrig2 = false;
			gamobj.ForcTrig = true;
			// The object is hidden five seconds after the gameplay flag is set.
			yield return new WaitForSeconds(5);
			
			gameObject.SetActive(false);
	}
}
