/*
 * Carries only one static aim flag, which the example and tests set directly.
 */
using System;
using UnityEngine;

[Serializable]
public class FireButton : MonoBehaviour
{
	[NonSerialized]
	public static bool aimSelected;
}
