/*
 * An empty component type with no members of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchPlayer : MonoBehaviour
{
}
