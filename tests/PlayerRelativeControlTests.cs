/*
 * Checks PlayerRelativeControl on scenes built by Program.BuildScene, with each test starting the
 * control itself. The aim, mission and game-over flags, PlayerPrefs and the list GameObject.Find
 * searches are all static and outlive a test, so each test sets the statics it depends on rather
 * than assuming a fresh state.
 */
using UnityEngine;
using Xunit;

// One class: xunit runs its tests in sequence over the shared statics.
public class PlayerRelativeControlTests
{
	private static PlayerRelativeControl Started()
	{
		PlayerRelativeControl player = Program.BuildScene();
		player.Start();
		return player;
	}

	[Fact]
	public void StartSetsMusicSpawnClipsAndClearsMissionFlag()
	{
		PlayerPrefs.SetString("MusicOn", "True");
		new GameObject("PlayerSpawn").transform.position = new Vector3(3f, 0f, 5f);
		// Setting the flag first lets the final assert prove that Start clears it.
		PlayerRelativeControl.isMissionFailed = true;
		PlayerRelativeControl player = Started();
		Animation animation = player.ThirdPerson.animation;
		Assert.Equal(new Vector3(3f, 0f, 5f), player.transform.position);
		Assert.True(player.bgMusic.activeSelf);
		Assert.Equal(10, animation["runPlayerForwAnim"].layer);
		Assert.Equal(20, animation["shootFrontPlayerAnim"].layer);
		Assert.Equal(22, animation["crouchIdlePlayerAnim"].layer);
		Assert.All(new[] { "runPlayerForwAnim", "runPlayerBackAnim", "runPlayerAimForwAnim", "runPlayerAimBackAnim", "runPlayerAimRightAnim", "runPlayerAimLeftAnim" }, run => Assert.Equal(WrapMode.Loop, animation[run].wrapMode));
		Assert.Equal(WrapMode.ClampForever, player.deathAnim.wrapMode);
		Assert.False(PlayerRelativeControl.isMissionFailed);
	}

	[Fact]
	public void StartLeavesMusicOffForOtherValuesAndPlaceWithoutSpawn()
	{
		// Lowercase "true" differs from the "True" of the previous test, and music is expected to
		// stay off, so only the exact "True" should turn it on.
		PlayerPrefs.SetString("MusicOn", "true");
		// Find only returns active objects, so deactivating each match until Find gives null hides
		// every spawn that earlier tests or Main left behind.
		while (GameObject.Find("PlayerSpawn") is GameObject spawn)
		{
			spawn.SetActive(false);
		}
		PlayerRelativeControl player = Program.BuildScene();
		// The position is set before Start and, with no spawn to find, is expected to stay the
		// same.
		player.transform.position = new Vector3(1f, 2f, 3f);
		player.Start();
		Assert.False(player.bgMusic.activeSelf);
		Assert.Equal(new Vector3(1f, 2f, 3f), player.transform.position);
	}

	/// <summary>
	/// Without aim, moving left or right is expected to play the forward run clip; with aim, each
	/// direction has its own clip.
	/// </summary>
	[Theory]
	[InlineData("RunForward", false, "runPlayerForwAnim")]
	[InlineData("RunBackward", false, "runPlayerBackAnim")]
	[InlineData("RunLeft", false, "runPlayerForwAnim")]
	[InlineData("RunRight", false, "runPlayerForwAnim")]
	[InlineData("RunForward", true, "runPlayerAimForwAnim")]
	[InlineData("RunBackward", true, "runPlayerAimBackAnim")]
	[InlineData("RunLeft", true, "runPlayerAimLeftAnim")]
	[InlineData("RunRight", true, "runPlayerAimRightAnim")]
	public void RunPlaysTheClipForAimAndHidesArrow(string run, bool aim, string clip)
	{
		FireButton.aimSelected = aim;
		PlayerRelativeControl player = Started();
		// The move is called by its name through reflection, so the inline data must match a
		// public method name exactly.
		typeof(PlayerRelativeControl).GetMethod(run).Invoke(player, null);
		Assert.True(player.ThirdPerson.animation.IsPlaying(clip));
		Assert.False(player.ArrowDisplay.activeSelf);
	}

	[Fact]
	public void ReCreatePlayerPlaysCrouchIdle()
	{
		PlayerRelativeControl player = Started();
		player.reCreatePlayer();
		Assert.True(player.ThirdPerson.animation.IsPlaying("crouchIdlePlayerAnim"));
	}

	[Fact]
	public void HealthTakesHitsOffKillingHealth()
	{
		PlayerRelativeControl player = Started();
		player.Health(25);
		player.Health(10);
		// 100 - 25 - 10 = 65.
		Assert.Equal(65f, player.KillingHealth);
	}

	[Fact]
	public void MissionFailedSetsBothFlags()
	{
		// isGameOver is static and may already be true from an earlier test, so it is cleared
		// first for the assert to mean anything.
		GameControllerNew.isGameOver = false;
		Started().MissionFailed();
		Assert.True(PlayerRelativeControl.isMissionFailed);
		Assert.True(GameControllerNew.isGameOver);
	}

	[Fact]
	public void OnEndGameDisablesPadsAndScript()
	{
		PlayerRelativeControl player = Started();
		player.OnEndGame();
		Assert.False(player.moveJoystick.gameObject.activeSelf);
		Assert.False(player.rotateJoystick.gameObject.activeSelf);
		Assert.False(player.enabled);
	}
}
