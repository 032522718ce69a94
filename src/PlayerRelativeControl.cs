/*
 * Drives a third-person player character's setup, movement animations and end-of-game state. Start
 * turns on background music when PlayerPrefs allows it, moves the player to a "PlayerSpawn" object
 * if one exists, and gives the ThirdPerson object's clips their layers and wrap modes. The Run
 * methods hide ArrowDisplay and pick an aimed or unaimed running clip from the static
 * FireButton.aimSelected flag. Health lowers KillingHealth, and MissionFailed raises the shared
 * failure flags.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[Serializable]
public class PlayerRelativeControl : MonoBehaviour
{
	public Joystick moveJoystick;
	public TouchPad rotateJoystick;
	public Transform cameraPivot;
	public float forwardSpeed;
	public float backwardSpeed;
	public float sidestepSpeed;
	public float jumpSpeed;
	public float inAirMultiplier;
	public Vector2 rotationSpeed;
	public AnimationClip runPlayerForwAnim;
	public AnimationClip runPlayerBackAnim;
	public AnimationClip runPlayerAimForwAnim;
	public AnimationClip runPlayerAimBackAnim;
	public AnimationClip runPlayerAimRightAnim;
	public AnimationClip runPlayerAimLeftAnim;
	public AnimationClip idlePlayerAnim;
	public AnimationClip shoot;
	public AnimationClip shootFrontPlayerAnim;
	public AnimationClip deathAnim;
	public AnimationClip crouchIdlePlayerAnim;
	public AudioClip FireSound;
	public bool startFireSound;
	public GameObject greenDeathCamera;
	public SwitchPlayer script;
	public GameObject ThirdPerson;
	public GameObject ArrowDisplay;
	public bool iAmGreen;
	public bool iAmBrown;
	public GameObject brownSoldierRagdoll;
	public GameObject brownSoldierFakeCollider;
	public AudioClip DeathAudio;
	public bool allowDeathAudio;
	public float KillingHealth;
	public GameObject bgMusic;
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 cameraVelocity;
	private Vector3 velocity;
	private bool isEnabled;
	/// <summary>
	/// Static, so one value is shared by every instance; Start resets it to false and MissionFailed
	/// sets it to true.
	/// </summary>
	[NonSerialized]
	public static bool isMissionFailed;

	/// <summary>
	/// Field defaults; values saved on the component replace them when Unity deserializes it.
	/// </summary>
	public PlayerRelativeControl()
	{
		forwardSpeed = 4f;
		backwardSpeed = 1f;
		sidestepSpeed = 1f;
		jumpSpeed = 8f;
		inAirMultiplier = 0.25f;
		rotationSpeed = new Vector2(50f, 25f);
	}

	public virtual void Start()
	{
		print(PlayerPrefs.GetString("MusicOn"));
		print(PlayerPrefs.GetString("SoundOn"));
		// Only the exact string "True" enables the music object; any other stored value leaves
		// bgMusic unchanged.
		if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			bgMusic.SetActive(true);
		}
		allowDeathAudio = true;
		startFireSound = true;
		// ClampForever holds the last frame of the death clip once it finishes, so the body stays
		// down.
		deathAnim.wrapMode = WrapMode.ClampForever;
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
		GameObject playerSpawn = GameObject.Find("PlayerSpawn");
		// When no object is named "PlayerSpawn", the player keeps its scene position.
		if (playerSpawn)
		{
			thisTransform.position = playerSpawn.transform.position;
		}
		// Higher layers win when clips overlap, so shooting (20) and crouch idle (22) override the
		// running and idle clips on layers 10 to 16.
		ThirdPerson.animation[runPlayerForwAnim.name].layer = 10;
		ThirdPerson.animation[runPlayerBackAnim.name].layer = 11;
		ThirdPerson.animation[runPlayerAimForwAnim.name].layer = 12;
		ThirdPerson.animation[runPlayerAimBackAnim.name].layer = 13;
		ThirdPerson.animation[runPlayerAimRightAnim.name].layer = 14;
		ThirdPerson.animation[runPlayerAimLeftAnim.name].layer = 15;
		ThirdPerson.animation[idlePlayerAnim.name].layer = 16;
		ThirdPerson.animation[shootFrontPlayerAnim.name].layer = 20;
		ThirdPerson.animation[crouchIdlePlayerAnim.name].layer = 22;
		ThirdPerson.animation[runPlayerForwAnim.name].wrapMode = WrapMode.Loop;
		ThirdPerson.animation[runPlayerBackAnim.name].wrapMode = WrapMode.Loop;
		ThirdPerson.animation[runPlayerAimForwAnim.name].wrapMode = WrapMode.Loop;
		ThirdPerson.animation[runPlayerAimBackAnim.name].wrapMode = WrapMode.Loop;
		ThirdPerson.animation[runPlayerAimRightAnim.name].wrapMode = WrapMode.Loop;
		ThirdPerson.animation[runPlayerAimLeftAnim.name].wrapMode = WrapMode.Loop;
		ThirdPerson.animation[idlePlayerAnim.name].wrapMode = WrapMode.Loop;
		ThirdPerson.animation[shoot.name].wrapMode = WrapMode.Loop;
		ThirdPerson.animation[shootFrontPlayerAnim.name].wrapMode = WrapMode.Loop;
		ThirdPerson.animation[crouchIdlePlayerAnim.name].wrapMode = WrapMode.Loop;
		isMissionFailed = false;
	}

	/// <summary>
	/// Stops both touch inputs, then disables this component.
	/// </summary>
	public virtual void OnEndGame()
	{
		moveJoystick.Disable();
		rotateJoystick.Disable();
		enabled = false;
	}

	/// <summary>
	/// Cross-fades over 0.5 seconds; PlayMode.StopAll stops the other clips on this animation
	/// component.
	/// </summary>
	public virtual void RunForward()
	{
		ArrowDisplay.SetActive(false);
		if (!FireButton.aimSelected)
		{
			ThirdPerson.animation.CrossFade(runPlayerForwAnim.name, 0.5f, PlayMode.StopAll);
		}
		else
		{
			ThirdPerson.animation.CrossFade(runPlayerAimForwAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	public virtual void RunBackward()
	{
		ArrowDisplay.SetActive(false);
		if (!FireButton.aimSelected)
		{
			ThirdPerson.animation.CrossFade(runPlayerBackAnim.name, 0.5f, PlayMode.StopAll);
		}
		else
		{
			ThirdPerson.animation.CrossFade(runPlayerAimBackAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Without aiming, strafing left reuses the forward run clip; when aiming, the left strafe clip
	/// starts at once with no cross-fade.
	/// </summary>
	public virtual void RunLeft()
	{
		ArrowDisplay.SetActive(false);
		if (!FireButton.aimSelected)
		{
			ThirdPerson.animation.CrossFade(runPlayerForwAnim.name, 0.5f, PlayMode.StopAll);
		}
		else
		{
			ThirdPerson.animation.Play(runPlayerAimLeftAnim.name, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Mirrors RunLeft with the right strafe clip.
	/// </summary>
	public virtual void RunRight()
	{
		ArrowDisplay.SetActive(false);
		if (!FireButton.aimSelected)
		{
			ThirdPerson.animation.CrossFade(runPlayerForwAnim.name, 0.5f, PlayMode.StopAll);
		}
		else
		{
			ThirdPerson.animation.Play(runPlayerAimRightAnim.name, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Only fades the model into the crouch idle clip; position and health are left unchanged.
	/// </summary>
	public virtual void reCreatePlayer()
	{
		Debug.Log("recreate player");
		ThirdPerson.animation.CrossFade(crouchIdlePlayerAnim.name, 0.5f, PlayMode.StopAll);
	}

	/// <summary>
	/// Subtracts without clamping, so KillingHealth can go below zero, and negative damage raises
	/// it.
	/// </summary>
	public virtual void Health(int damage)
	{
		KillingHealth -= damage;
	}

	/// <summary>
	/// Sets this class's static flag and GameControllerNew.isGameOver, so code reading either flag
	/// sees the failure.
	/// </summary>
	public virtual void MissionFailed()
	{
		isMissionFailed = true;
		GameControllerNew.isGameOver = true;
	}

	public virtual void Main()
	{
	}
}
