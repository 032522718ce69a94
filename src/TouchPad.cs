/*
 * A Joystick subtype that adds nothing, so its Disable also deactivates its game object.
 */
using System;

[Serializable]
public class TouchPad : Joystick
{
}
