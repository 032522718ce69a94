// Does the engine's part: builds the scene's objects, calls Start, and makes the calls that the game's other scripts make.
using System;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Every public field of PlayerRelativeControl whose type is AnimationClip, found by reflection
	/// once. BuildScene fills these fields and Playing searches them, so a field's name is also its
	/// clip's name and its key in the Animation.
	/// </summary>
	private static readonly FieldInfo[] clipFields = Array.FindAll(typeof(PlayerRelativeControl).GetFields(), f => f.FieldType == typeof(AnimationClip));

	public static PlayerRelativeControl BuildScene()
	{
		GameObject player = new GameObject("Player");
		player.AddComponent<CharacterController>();
		PlayerRelativeControl control = player.AddComponent<PlayerRelativeControl>();
		control.moveJoystick = new GameObject("MoveJoystick").AddComponent<Joystick>();
		control.rotateJoystick = new GameObject("RotateJoystick").AddComponent<TouchPad>();
		control.ThirdPerson = new GameObject("ThirdPerson");
		Animation animation = control.ThirdPerson.AddComponent<Animation>();
		foreach (FieldInfo field in clipFields)
		{
			// Naming the clip after its field and adding it under that name makes the Animation's
			// state key match the field, so Playing can test each field by name.
			AnimationClip clip = new AnimationClip { name = field.Name };
			animation.AddClip(clip, clip.name);
			field.SetValue(control, clip);
		}
		control.ArrowDisplay = new GameObject("ArrowDisplay");
		control.bgMusic = new GameObject("bgMusic");
		// bgMusic starts inactive, so the activeSelf printed after Start shows whether Start
		// switched it on.
		control.bgMusic.SetActive(false);
		// Starting from 100, Health(25) should print 75, since the tests expect each hit to be
		// taken off KillingHealth.
		control.KillingHealth = 100f;
		return control;
	}

	public static void Main(string[] args)
	{
		// The first argument becomes the MusicOn preference, set before BuildScene and Start so it
		// is in place when Start runs.
		if (args.Length > 0)
		{
			PlayerPrefs.SetString("MusicOn", args[0]);
		}
		// The spawn must exist before Start, which the tests expect to move the player to this
		// position.
		new GameObject("PlayerSpawn").transform.position = new Vector3(3f, 0f, 5f);
		PlayerRelativeControl player = BuildScene();
		player.Start();
		Console.WriteLine($"Start: at {player.transform.position}, bgMusic {player.bgMusic.activeSelf}");
		foreach (bool aim in new[] { false, true })
		{
			// aimSelected is static, so each pass of the outer loop runs all four moves first
			// without aim and then with aim, giving eight lines.
			FireButton.aimSelected = aim;
			foreach (Action run in new Action[] { player.RunForward, player.RunBackward, player.RunLeft, player.RunRight })
			{
				run();
				Console.WriteLine($"{run.Method.Name}, aim {aim}: {Playing(player)}, arrow {player.ArrowDisplay.activeSelf}");
			}
		}
		player.reCreatePlayer();
		Console.WriteLine($"reCreatePlayer: {Playing(player)}");
		player.Health(25);
		Console.WriteLine($"Health(25): {player.KillingHealth} left");
		player.MissionFailed();
		Console.WriteLine($"MissionFailed: {PlayerRelativeControl.isMissionFailed}, game over {GameControllerNew.isGameOver}");
		player.OnEndGame();
		Console.WriteLine($"OnEndGame: pads {player.moveJoystick.gameObject.activeSelf} {player.rotateJoystick.gameObject.activeSelf}, script {player.enabled}");
	}

	private static string Playing(PlayerRelativeControl player)
	{
		// Gives the first clip field, in field order, whose state is playing, or null, which
		// prints as empty, when none is.
		return Array.Find(clipFields, f => player.ThirdPerson.animation.IsPlaying(f.Name))?.Name;
	}
}
