// Does Unity's part: the scene, its frames, and clicks and touches.
using System.Linq;
using UnityEngine;
using static System.Console;

public static class Program
{
	public static EatBoy boy;
	public static AudioSource sound, music;
	public static Renderer button;
	public static UILabel score, high;
	public static UISlider hp;
	public static Animator eyes, panel;

	public static void Build()
	{
		// Reset empties the static scene and timers and sets the frame count to 0, so the Frame at
		// the end is frame 1 again and calls every Start.
		Engine.Reset();
		(sound = Add<AudioSource>("player 2")).mute = (music = Add<AudioSource>("Main_Scene")).mute = true;
		boy = Add<EatBoy>("player 2");
		button = Add<Renderer>("AudioBT");
		Add<AudioBT>("AudioBT").audioCT = Add<UIButton>("AudioBT");
		Add<StartBT>("StartBT").startCT = Add<UIButton>("StartBT");
		score = Add<UILabel>("ThisScorer");
		high = Add<UILabel>("HighScore");
		hp = Add<UISlider>("HP");
		eyes = Add<Animator>("eyes_0");
		panel = Add<Animator>("SellectBTs");
		// The five sweet prefabs get the tag "Sweet" from their leading s, while PSeatPer and
		// highScorePS keep a null tag.
		foreach (var name in "sweet1 sweet2 sweet3 sweet4 sweet5 PSeatPer highScorePS".Split(' '))
		{
			GameObject prefab = new GameObject(name) { tag = name[0] == 's' ? "Sweet" : null };
			prefab.AddComponent<Collider>();
			GameObject.scene.Remove(prefab); // an asset, not in the scene
			// EatBoy needs a public field named exactly like each prefab, since GetField gives
			// null for a missing one and SetValue then throws.
			typeof(EatBoy).GetField(name).SetValue(boy, prefab);
		}
		boy.eatsound = new AudioClip();
		// This first frame is where StartBT adds its click handler, so a Click before it would run
		// no delegates.
		Engine.Frame();
	}

	/// <summary>
	/// An existing object of that name is reused, so several components share one object, as on
	/// "AudioBT".
	/// </summary>
	static T Add<T>(string name) where T : Component, new() => (GameObject.Find(name) ?? new GameObject(name)).AddComponent<T>();
	public static void Click(string name) => GameObject.Find(name).GetComponent<UIButton>().Call("OnClick");
	public static GameObject[] Sweets() => GameObject.scene.Where(o => o.tag == "Sweet").ToArray();
	public static void Touch(GameObject thing) => boy.Call("OnTriggerEnter", thing.GetComponent<Collider>());

	public static void Main()
	{
		Build();
		WriteLine($"sweets {string.Join(" ", Sweets().Select(s => s.transform.position))}\nhigh score {high.text}");
		Click("AudioBT");
		WriteLine($"muted {sound.mute} {music.mute}, {button.material.mainTexture.name}");
		// GUI.Button returns true for "hehe" only during this frame's OnGUI, because Frame clears
		// click at its end.
		GUI.click = "hehe";
		Engine.Frame();
		WriteLine($"after hehe, saved {PlayerPrefs.GetInt("highscore", 0)}");
		Click("StartBT");
		// At 50 frames a second this is 500 frames.
		Engine.Run(10);
		WriteLine($"gaming {boy.gaming}, HP {hp.value}, score {score.text}");
		while (boy.ThisScore <= boy.HighScore) Touch(Sweets()[0]);
		WriteLine($"after eating, score {boy.ThisScore}, eated {eyes.bools["eated"]}");
		boy.transform.position = new Vector3(12, 1, 20);
		while (boy.gaming) Engine.Frame();
		Engine.Run(1.5f);
		WriteLine($"round end, high score {high.text}, saved {PlayerPrefs.GetInt("highscore", 0)}, player {boy.transform.position}");
	}
}
