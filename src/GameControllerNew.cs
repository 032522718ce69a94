/*
 * Carries only one static game-over flag, which the tests expect MissionFailed to set.
 */
using System;
using UnityEngine;

[Serializable]
public class GameControllerNew : MonoBehaviour
{
	[NonSerialized]
	public static bool isGameOver;
}
