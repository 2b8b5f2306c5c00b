// Stand-in for the Unity engine: what src/ calls, and the frames example/ runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z);
public record struct Rect(float x, float y, float width, float height);
/// <summary>
/// Ignores the angles and returns an all-zero default, where Unity returns the rotation they
/// describe.
/// </summary>
public struct Quaternion { public static Quaternion Euler(float x, float y, float z) => default; }
public class Sprite { }
public class AudioClip { }
public class Texture { public string name; }
public class Material { public Texture mainTexture; }
public class Transform { public Vector3 position, localPosition; }

public class GameObject
{
	public static List<GameObject> scene = new();
	public string name, tag;
	public Transform transform = new();
	public List<Component> components = new();
	public GameObject(string name) { this.name = name; scene.Add(this); }
	public static GameObject Find(string name) => scene.Find(o => o.name == name);
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}
public class Collider : Component { }
public class Renderer : Component { public Material material = new(); }
public class AudioSource : Component { public bool mute; public AudioClip played; public void PlayOneShot(AudioClip clip) => played = clip; }
public class Animator : Component { public Dictionary<string, bool> bools = new(); public void SetBool(string name, bool value) => bools[name] = value; }

public class MonoBehaviour : Component
{
	public bool enabled = true;
	internal void Call(string method, object arg = null) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, arg == null ? null : new[] { arg });
	public void Invoke(string method, float time) => Engine.After(time, () => Call(method));
	public static GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		// Copies only the tag, position and a Collider; Unity's Instantiate clones every component
		// and child of the prefab.
		var o = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag, transform = { position = position } };
		if (prefab.GetComponent<Collider>() != null) o.AddComponent<Collider>();
		return o;
	}
	/// <summary>
	/// The object leaves the scene at once; Unity's Destroy takes effect only after the current
	/// update loop.
	/// </summary>
	public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);
	public static void Destroy(GameObject obj, float time) => Engine.After(time, () => Destroy(obj));
}

public static class Engine
{
	static int frame;
	static List<(int at, Action run)> timers = new();
	static int Frames(float seconds) => (int)(seconds * 50 + .5f);
	internal static void After(float delay, Action run) => timers.Add((frame + Frames(delay), run));
	public static void Reset() { GameObject.scene.Clear(); timers.Clear(); frame = 0; }
	public static void Run(float seconds) { for (int n = Frames(seconds); n-- > 0;) Frame(); }
	public static void Frame()
	{
		frame++;
		var all = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		// Start runs only on frame 1 here, while Unity calls Start for each script before its
		// first Update, including objects made later.
		if (frame == 1) all.ForEach(b => b.Call("Start"));
		all.ForEach(b => b.Call("FixedUpdate"));
		all.ForEach(b => b.Call("Update"));
		foreach (var t in timers.ToList()) if (t.at <= frame) { timers.Remove(t); t.run(); }
		all.ForEach(b => b.Call("OnGUI"));
		GUI.click = null;
	}
}

public static class GUI
{
	public static string click;
	public static bool Button(Rect r, string text) => click == text;
}

public static class Resources { public static object Load(string path) => new Texture { name = path }; }

public static class PlayerPrefs
{
	public static int GetInt(string key, int fallback) => File.Exists(AppContext.BaseDirectory + key) ? int.Parse(File.ReadAllText(AppContext.BaseDirectory + key)) : fallback;
	public static void SetInt(string key, int value) => File.WriteAllText(AppContext.BaseDirectory + key, value + "");
}

public static class Random
{
	static System.Random random = new();
	public static int Range(int min, int max) => random.Next(min, max);
	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Mathf { public static float Abs(float f) => Math.Abs(f); }
