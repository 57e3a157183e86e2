using UnityEngine;

/// <summary>
/// Trigger zone that returns one player's box to boxLocation and ragdoll to characterLocation, on
/// entry or on that player's reset button.
/// </summary>
public class LimitedPlayerReset : MonoBehaviour {

	//defines if it's a trigger to teleport to the player's box checkpoint
	//or reset the player to character checkpoint
	//Inspector set to true if trigger teleports player to the box
	[SerializeField] private bool isToBox;

	//Inspector set to true if player has limited resets left
	[SerializeField] private bool HasLimitedResets;

	//Inspector set to true to wait until the player box is out in the world to activate this reset
	//includes the box being piloted by another player
	[SerializeField] private bool needsToBeOutOfBox;

	enum PlayerNumber {player1, player2, player3, player4};
	[SerializeField] PlayerNumber player;

	//true when the player object is in the trigger
	public bool isInTrigger;

	//to prevent button spamming
	private bool hasPressed;

	//central location to check how many respawns left
	public int resetsLeft;

	[SerializeField] private GUIText resetsLeftText;//displays remaning resets
	[SerializeField] private string playerNumber;//used to identify which player object which is colliding with the trigger

	public Transform characterLocation;
	public GameObject playerCharacter;
	private GameObject playerCharacterClone;

	public Transform boxLocation;
	public GameObject playerBox;
	private GameObject playerBoxClone;

	private string respawnButton;
	private string respawnKey;

	void Start()
	{
		hasPressed = false;

		switch (player) {

		case (PlayerNumber.player1):
			resetsLeft = 3;
			// Overrides any Inspector value; an active object named Player1 must exist at start.
			// Every player begins with 3 resets.
			playerBox = GameObject.Find("Player1");
			if(isToBox)
			{
				respawnButton = "P1_ResetToBox";
			}
			else
			{
				respawnButton = "P1_ResetToStart";
			}
			break;

		case (PlayerNumber.player2):
			resetsLeft = 3;
			playerBox = GameObject.Find("Player2");
			if(isToBox)
			{
				respawnButton = "P2_ResetToBox";
			}
			else
			{
				respawnButton = "P2_ResetToStart";
			}
			break;

		case (PlayerNumber.player3):
			resetsLeft = 3;
			playerBox = GameObject.Find("Player3");
			if(isToBox)
			{
				respawnButton = "P3_ResetToBox";
			}
			else
			{
				respawnButton = "P3_ResetToStart";
			}
			break;

		case (PlayerNumber.player4):
			resetsLeft = 3;
			playerBox = GameObject.Find("Player4");
			if(isToBox)
			{
				respawnButton = "P4_ResetToBox";
			}
			else
			{
				respawnButton = "P4_ResetToStart";
			}
			break;


		}


				
	}

	void OnTriggerEnter(Collider other)
	{
		// Only a collider tagged with playerNumber counts.
		if (other.tag == playerNumber) {
			isInTrigger = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == playerNumber) {
			isInTrigger = false;
		}
	}

	void Update()
	{
		resetsLeftText.text = resetsLeft.ToString ();

		if (needsToBeOutOfBox == true) {

			// The box must carry BoxController_v2.
			if(playerBox.GetComponent<BoxController_v2>().playerIsInBox == false)
			{

				if (isInTrigger == true) {
					isInTrigger = false;
					Invoke ("spawnPlayer", 2f);


				} else if (hasPressed == false && Input.GetButtonDown (respawnButton)) {
					hasPressed = true;
					spawnPlayer ();
				}
				
			}
			
		} else {
		

				if (isInTrigger == true) {
					hasPressed = true;
					Invoke ("spawnPlayer", 2f);



					// Cleared at once so Update does not queue another delayed respawn every frame
					// while the player stays inside.
					isInTrigger = false;


				}else if (hasPressed == false && Input.GetButtonDown (respawnButton)) {


				//if we are limiting the player resets..
				if (HasLimitedResets == true && resetsLeft > 0) {
					// Only button resets spend the count; trigger respawns are free.
					resetsLeft -= 1;



					hasPressed = true;
					spawnPlayer ();

				}

				//play out of chances
				if (HasLimitedResets == true && resetsLeft == 0) {
					// Checked after the decrement, so the press that spends the last reset
					// respawns and then deactivates the box.
					Invoke ("deactivatePlayer", 0f);

				}

				//we're not limiting the player resets
				if (HasLimitedResets == false) {


					hasPressed = true;
					spawnPlayer ();
				}
			}
		}
	}


	
	void spawnPlayer()
	{


		playerBox.GetComponent<Rigidbody>().transform.position = boxLocation.transform.position;
		// Yaw comes from this trigger's rotation, not boxLocation's.
		playerBox.GetComponent<Rigidbody>().transform.rotation = Quaternion.Euler( new Vector3 (0, transform.eulerAngles.y, 0));
		playerBox.GetComponent<Rigidbody>().velocity = Vector3.zero;

		playerCharacter.GetComponent<Rigidbody>().transform.position = characterLocation.transform.position;
		playerCharacter.GetComponent<Rigidbody>().transform.rotation = Quaternion.Euler( new Vector3 (-45, 0, 0));
		// Velocity is zeroed on the first Rigidbody in the character or its children, checking the
		// character itself first.
		playerCharacter.GetComponentInChildren<Rigidbody>().velocity = Vector3.zero;

		isInTrigger = false;
		// Clearing hasPressed lets the button fire again; it also ends the block set during a
		// 2-second delayed respawn.
		hasPressed = false;

	}

	void deactivatePlayer()
	{
		playerBox.GetComponent<Rigidbody>().transform.position = boxLocation.transform.position;
		playerBox.GetComponent<Rigidbody>().transform.rotation = Quaternion.Euler( new Vector3 (0, transform.eulerAngles.y, 0));
		playerBox.GetComponent<Rigidbody>().velocity = Vector3.zero;
		playerBox.SetActive (false);


		playerCharacter.GetComponent<Rigidbody>().transform.position = characterLocation.transform.position;
		playerCharacter.GetComponent<Rigidbody>().transform.rotation = Quaternion.Euler( new Vector3 (-45, 0, 0));
		playerCharacter.GetComponentInChildren<Rigidbody>().velocity = Vector3.zero;

		isInTrigger = false;
		hasPressed = false;
	}
}
