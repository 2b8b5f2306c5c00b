/*
 * Drives the game through Program's helpers and checks the scene state afterwards. xUnit makes a
 * new JobTests for each test, so the constructor clears the saved high score and rebuilds the
 * static scene, which every test shares along with the Program fields and the highscore file.
 */
using UnityEngine;
using Xunit;
using static Program;

public class JobTests
{
	public JobTests()
	{
		// The saved score is cleared before Build, whose first frame runs every Start, so the
		// high-score label can start from "0" as SweetsAreMadeInTheField checks.
		PlayerPrefs.SetInt("highscore", 0);
		Build();
	}

	[Fact]
	public void SoundClickFlipsBothSources()
	{
		foreach (var on in new[] { true, false })
		{
			Click("AudioBT");
			// On the first pass on is true, so both sources unmute and the texture is audioBT3;
			// the second click mutes them again with audioBT4.
			Assert.Equal((!on, !on, on ? "audioBT3" : "audioBT4"), (sound.mute, music.mute, button.material.mainTexture.name));
		}
	}

	[Fact]
	public void SweetsAreMadeInTheField()
	{
		Assert.Equal((false, "0"), (score.enabled, high.text));
		for (int i = 0; i < 300; i++, Touch(Sweets()[0]))
			foreach (var s in Sweets())
				Assert.True(s.transform.position is { y: 5.2f, x: >= -17.5f and <= 17.5f, z: >= -35 and <= 40 } p && p.z % 1 == 0 && !(p.x > 8 && p.z is > -22 and < -2));
	}

	[Fact]
	public void StartClickStartsARoundThatDrainsHp()
	{
		boy.ThisScore = 70;
		Click("StartBT");
		Assert.Equal((true, 0, true, false, true), (boy.gaming, boy.ThisScore, score.enabled, high.enabled, panel.bools["IsStart"]));
		Engine.Run(1);
		// Run(1) is 50 frames, so HP is expected to fall from 1 by HpCutter once per frame.
		Assert.Equal(1 - 50 * boy.HpCutter, hp.value, 4);
	}

	// Another tag changes nothing; HP stays within 1.
	[Fact]
	public void EatingASweet()
	{
		Click("StartBT");
		Touch(new GameObject("rock").AddComponent<Collider>().gameObject);
		Touch(Sweets()[0]);
		Engine.Frame();
		Assert.Equal((1 - boy.HpCutter, "50", 3, boy.eatsound, true), (hp.value, score.text, Sweets().Length, sound.played, eyes.bools["eated"]));
	}

	// Then 30 keeps the 50, with the player inside abs(x) <= 6, abs(z) <= 10.
	[Fact]
	public void RoundEndSavesABetterScoreForTheNextStart()
	{
		// The first round saves 50, and Build leaves the highscore file alone, so the second
		// round, scoring only 30, still finds 50.
		foreach (var (points, where, back) in new[] { (50, new Vector3(12, 1, 20), new Vector3(0, 1.3156f, -0.058412f)), (30, new Vector3(5, 1, -9), new Vector3(5, 1, -9)) })
		{
			Click("StartBT");
			(boy.ThisScore, boy.HpCutter, boy.transform.position) = (points, 0.1f, where);
			Engine.Run(2);
			Assert.Equal((new Vector3(-160, -380, 0), false, false, "50", 50, back), (GameObject.Find("HP").transform.localPosition,
				score.enabled, panel.bools["IsStart"], high.text, PlayerPrefs.GetInt("highscore", 0), boy.transform.position));
			Build();
		}
	}

	[Fact]
	public void HeheClickResetsTheSavedHighScore()
	{
		GUI.click = "hehe";
		PlayerPrefs.SetInt("highscore", 9);
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("highscore", 0));
	}
}
