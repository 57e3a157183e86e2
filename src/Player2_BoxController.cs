/*
 * Drives player 2's box from fixed input names, but only while the ragdoll is within maxDist. It
 * steers with stick and keyboard axes, flips with pitch torque in the air, and pushes forward or
 * back on the ground. Distance, speed and clamp come from the Inspector.
 */
using UnityEngine;

public class Player2_BoxController : MonoBehaviour
{
	public Transform ragdoll;
	public float maxDist;

	public float moveSpeed;
	public float rotSpeedMax;
	public bool player2IsInBox;

	private float rotSpeed;
	private float rotAccel;
	private float flipSpeed;

	private Rigidbody m_Rigidbody;

	/// <summary>
	/// Caches the Rigidbody in Awake so it is set before any Start or FixedUpdate runs.
	/// </summary>
	void Awake()
	{
		m_Rigidbody = GetComponent<Rigidbody>();
	}

	void Start ()
	{
		rotAccel = 1f;
		rotSpeed = 0f;
		flipSpeed = 0f;
	}

	//Handle physics

	void FixedUpdate()
	{
		
		//rotation and direction force

		//Player 2 Controls

		if (Vector3.Distance (transform.position, ragdoll.position) > maxDist) {
			player2IsInBox = false;
			
		} else {
			
			player2IsInBox = true;

	if(Input.GetAxis("JoystickStearingP2") > 0.3 || Input.GetAxis("JoystickStearingP2") < -0.3)
		
		{ 
			// The keyboard block below zeroes rotSpeed when its axis is idle, so stick steering
			// restarts from 0 each step: axis 1.0 turns 2.5 degrees.
			rotSpeed += rotAccel / 2 * Input.GetAxis("JoystickStearingP2");
			rotSpeed = Mathf.Clamp(rotSpeed, -rotSpeedMax, rotSpeedMax);
			
		} 
		else 
		{
			rotSpeed = 0f;
		}
		
		transform.Rotate(Vector3.up * rotSpeed * 5);
		
		if (Input.GetAxis("KeyboardStearingP2") != 0) {
			rotSpeed += rotAccel * Input.GetAxis("KeyboardStearingP2");
			rotSpeed = Mathf.Clamp (rotSpeed, -rotSpeedMax, rotSpeedMax);
		} else {
			rotSpeed = 0f;
		}
		transform.Rotate (Vector3.up * rotSpeed * 2);
		
		//flip while in the air, drive while on the ground
		
		if (!Physics.Raycast (transform.position, Vector3.down, 0.3f)) {
			
			// The flip stick uses a wider ±0.4 dead zone than steering's ±0.3.
			if (Input.GetAxis("FlipP2") > 0.4 ||Input.GetAxis("FlipP2") < -0.4)
			{
					flipSpeed += rotAccel * Input.GetAxis("FlipP2");
					flipSpeed = Mathf.Clamp(flipSpeed, -rotSpeedMax, rotSpeedMax);
			}
			else
			{
				flipSpeed = 0;
			}
			
		//Player 2 Flip
		m_Rigidbody.AddRelativeTorque(flipSpeed * 20, 0, 0);
			
			// Keyboard flip runs only while FlipP2 is at or below zero.
			if (Input.GetAxis("KeyboardFlipP2") != 0 && Input.GetAxis("FlipP2") <= 0 )
			{
				flipSpeed += (rotAccel * Input.GetAxis("KeyboardFlipP2"));
				flipSpeed = Mathf.Clamp(flipSpeed, -rotSpeedMax, rotSpeedMax);
				
			}
			else
			{
				flipSpeed = 0;
			}
			
			m_Rigidbody.AddRelativeTorque(flipSpeed * 20,0,0);
		}
		else 
		{
			    // At most one drive force applies per step: the stick drives only while
			    // KeyboardFlipP2 is idle, and the arrow keys only while the throttle axis reads
			    // exactly 0.
			    if (Input.GetAxis("KeyboardFlipP2") == 0)
				{
					if (Input.GetAxis("Joystick1ThrottleP2") > 0)
				{
					// The force is scaled by 100, so moveSpeed 4.5 gives 450, the fixed value
					// BoxController_v2 uses.
					m_Rigidbody.AddRelativeForce(Vector3.forward * moveSpeed * 100);
				}
				else if(Input.GetAxis("Joystick1ThrottleP2") < 0)
				{
					m_Rigidbody.AddRelativeForce(Vector3.forward * -moveSpeed * 100);
				}
				}
			
				if (Input.GetAxis("Joystick1ThrottleP2") == 0)
			{
					if (Input.GetKey((KeyCode.UpArrow)))
				{
					m_Rigidbody.AddRelativeForce(Vector3.forward * moveSpeed * 100);
				}
				else if(Input.GetKey((KeyCode.DownArrow)))
				{
					m_Rigidbody.AddRelativeForce(Vector3.forward * -moveSpeed * 100);
				}
				}
		}
		}
	}
}
