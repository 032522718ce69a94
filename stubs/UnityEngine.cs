// A plain stand-in for the Unity engine: only the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// This only checks for a null reference, while Unity's conversion is also false for a
		/// destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
	}

	public class GameObject : Object
	{
		private static readonly List<GameObject> made = new();
		private readonly List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			made.Add(this);
			AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)GetComponent(typeof(Transform));
		public Animation animation => (Animation)GetComponent(typeof(Animation));

		public static GameObject Find(string name) => made.FindLast(g => g.activeSelf && g.name == name);

		public void SetActive(bool value) => activeSelf = value;

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		/// <summary>
		/// This stub never calls Awake or OnEnable on the new component, as Unity does, so callers
		/// must run Start themselves.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component => (T)gameObject.GetComponent(typeof(T));
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class CharacterController : Component
	{
	}

	public class RequireComponentAttribute : Attribute
	{
		public RequireComponentAttribute(Type type)
		{
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) => (this.x, this.y) = (x, y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public enum WrapMode
	{
		Loop = 2,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopAll = 4
	}

	public class AnimationClip : Object
	{
		public WrapMode wrapMode;
	}

	public class AudioClip : Object
	{
	}

	public class AnimationState
	{
		public int layer;
		public WrapMode wrapMode;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new();

		public AnimationState this[string name] => states[name];

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { wrapMode = clip.wrapMode };

		public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState state) && state.playing;

		/// <summary>
		/// fadeLength is ignored and the clip plays at once here, while Unity blends to it over
		/// fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation, mode);

		public void Play(string animation, PlayMode mode)
		{
			if (mode == PlayMode.StopAll)
			{
				foreach (AnimationState state in states.Values)
				{
					state.playing = false;
				}
			}
			states[animation].playing = true;
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> values = new();

		public static string GetString(string key) => values.TryGetValue(key, out string value) ? value : "";

		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
