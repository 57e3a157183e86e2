/*
 * Drives one of four player boxes. Start picks that player's keys and builds input names from a
 * P1–P4 prefix. Each physics step, FixedUpdate reads input only while the ragdoll is within
 * maxDist of the box. It turns the box about its up axis, then either pushes it along its local
 * forward when a short downward ray hits ground, or applies pitch torque to flip it while
 * airborne.
 */
using UnityEngine;

public class BoxController_v2 : MonoBehaviour
{
	/// <summary>
	/// Box-to-ragdoll distance in world units; above it the player counts as out of the box and all
	/// input is ignored.
	/// </summary>
	private float maxDist = 0.8f;
	public Transform ragdoll;

	private float moveSpeed = 450f;
	private float rotSpeedMax = 3f;

	/// <summary>
	/// Rewritten every physics step; LimitedPlayerReset reads it to hold back resets until the box
	/// has been left.
	/// </summary>
	public bool playerIsInBox;

	private float rotSpeed;
	private float rotAccel;
	private float flipSpeed;

	private Rigidbody m_Rigidbody;

	[SerializeField] Player player;
	private string playerNumber;

	public string throttle, reverse, turn, tilt, interact, resetToBox, resetToStart;
	public KeyCode turnRightKeyboard, turnLeftKeyboard, throttleKeyboard, reverseKeyboard, toBoxKeyboard, toStartKeyboard, interactKeyboard;


	enum Player {player1, player2, player3, player4};

	void Start ()
	{
		m_Rigidbody = GetComponent<Rigidbody>();

		rotAccel = 1f;
		rotSpeed = 0f;
		flipSpeed = 0f;

		// Overwrites any key codes set in the Inspector, because Start runs after serialized
		// values load; every player shares Return for interact.
		switch (player) {

		case (Player.player1):
			playerNumber = "P1";
			turnRightKeyboard = KeyCode.D;
			turnLeftKeyboard = KeyCode.A;
			throttleKeyboard = KeyCode.W;
			reverseKeyboard = KeyCode.S;
			toStartKeyboard = KeyCode.Q;
			toBoxKeyboard = KeyCode.E;
			interactKeyboard = KeyCode.Return;
			break;

		case (Player.player2):
			playerNumber = "P2";
			turnRightKeyboard = KeyCode.RightArrow;
			turnLeftKeyboard = KeyCode.LeftArrow;
			throttleKeyboard = KeyCode.UpArrow;
			reverseKeyboard = KeyCode.DownArrow;
			toStartKeyboard = KeyCode.Delete;
			toBoxKeyboard = KeyCode.PageDown;
			interactKeyboard = KeyCode.Return;
			break;

		case (Player.player3):
			playerNumber = "P3";
			turnRightKeyboard = KeyCode.L;
			turnLeftKeyboard = KeyCode.J;
			throttleKeyboard = KeyCode.I;
			reverseKeyboard = KeyCode.K;
			toStartKeyboard = KeyCode.U;
			toBoxKeyboard = KeyCode.O;
			interactKeyboard = KeyCode.Return;
			break;

		case (Player.player4):
			playerNumber = "P4";
			turnRightKeyboard = KeyCode.Keypad3;
			turnLeftKeyboard = KeyCode.Keypad1;
			throttleKeyboard = KeyCode.Keypad5;
			reverseKeyboard = KeyCode.Keypad2;
			toStartKeyboard = KeyCode.Keypad4;
			toBoxKeyboard = KeyCode.Keypad6;
			interactKeyboard = KeyCode.Return;
			break;

		}

		// These names must exist in the Input Manager (P2 gives P2_Turn, P2_Throttle and so on),
		// since Input.GetAxis throws on unknown names.
		turn = playerNumber + "_Turn";
		tilt = playerNumber + "_Tilt";
		throttle = playerNumber + "_Throttle";
		reverse = playerNumber + "_Reverse";
		interact = playerNumber + "_Interact";
		resetToBox = playerNumber + "_ResetToBox";
		resetToStart = playerNumber + "_ResetToStart";

	}

	//Handle physics

	void FixedUpdate()
	{
		
		//rotation and direction force

		if (Vector3.Distance (transform.position, ragdoll.position) > maxDist) {
			playerIsInBox = false;

		} else {
			
			playerIsInBox = true;

			//Keyboard/Joystick mixed controls
			if (Input.GetAxis (turn) > 0.2 || Input.GetAxis (turn) < -0.2) 
			{ 
					// Stick steering is skipped while a turn key is held. The keyboard blocks
					// below zero rotSpeed whenever their key is up, so this starts each step at 0:
					// an axis of 1.0 gives 0.5 and a 2.5-degree turn.
					if (Input.GetKey (turnRightKeyboard) == false && Input.GetKey (turnLeftKeyboard) == false) 
					{
						rotSpeed += rotAccel / 2 * Input.GetAxis (turn);
						rotSpeed = Mathf.Clamp(rotSpeed, -rotSpeedMax, rotSpeedMax);
					}
					else
					{
						rotSpeed = 0f;
					}
			} 
			else 
			{
				rotSpeed = 0f;
			}
			
			transform.Rotate(Vector3.up * rotSpeed * 5);
			
			//Keyboard only controls
			if (Input.GetKey (turnRightKeyboard) == true && Input.GetAxis (turn) == 0) {
				rotSpeed += rotAccel * 1f;
				rotSpeed = Mathf.Clamp (rotSpeed, -rotSpeedMax, rotSpeedMax);
			} else {
				rotSpeed = 0f;
			}
			transform.Rotate (Vector3.up * rotSpeed * 2);
			
			
			if (Input.GetKey (turnLeftKeyboard) == true && Input.GetAxis (turn) == 0) {
				rotSpeed += rotAccel * -1;
				rotSpeed = Mathf.Clamp (rotSpeed, -rotSpeedMax, rotSpeedMax);
				
			} else {
				rotSpeed = 0;
			}
			
			transform.Rotate (Vector3.up * rotSpeed * 2);
			
			//drive when on the ground, flip when in the air
			if (Physics.Raycast (transform.position, Vector3.down, 0.3f)) {
				if (Input.GetKey (throttleKeyboard) || Input.GetButton (throttle)) {
					m_Rigidbody.AddRelativeForce( Vector3.forward * moveSpeed);
				} else if (Input.GetKey (reverseKeyboard) || Input.GetButton (reverse)) {
					m_Rigidbody.AddRelativeForce( Vector3.forward * -moveSpeed);
				}
			
			} else {
			
			//Joystick flip
			if (Input.GetAxis (tilt) > 0.2 || Input.GetAxis (tilt) < -0.2) {
				flipSpeed += rotAccel * Input.GetAxis (tilt);
				flipSpeed = Mathf.Clamp (flipSpeed, -rotSpeedMax, rotSpeedMax);
				
			} else {
				flipSpeed = 0;
			}
			
			m_Rigidbody.AddRelativeTorque (flipSpeed * 20, 0, 0);
			
			//Keyboard flip
			if (Input.GetKey (throttleKeyboard) && Input.GetAxis (tilt) <= 0) {
				flipSpeed += rotAccel * 1f;
				flipSpeed = Mathf.Clamp (flipSpeed, -rotSpeedMax, rotSpeedMax);
			} else {
				flipSpeed = 0;
			}
			
			m_Rigidbody.AddRelativeTorque (flipSpeed * 20, 0, 0);
			
			
			if (Input.GetKey (reverseKeyboard) && Input.GetAxis (tilt) <= 0) {
				flipSpeed += rotAccel * -1;
				flipSpeed = Mathf.Clamp (flipSpeed, -rotSpeedMax, rotSpeedMax);
			} else {
				flipSpeed = 0;
			}
			
			m_Rigidbody.AddRelativeTorque (flipSpeed * 20, 0, 0);
			
			}
		}

	}
	}
