/*
 * Toggles scene sound from a UI button: Start hooks ClickAudioCT to audioCT's click, and each
 * click flips audioBtnNum, mutes or unmutes the AudioSources on "player 2" and "Main_Scene", and
 * shows the matching texture.
 */
using UnityEngine;

public class AudioBT : MonoBehaviour {

	private Sprite audioBtn;

	public UIButton audioCT;

	private char audioBtnNum = '4';//4静音 3声音
	// Use this for initialization
	void Start () {
	
		if(audioCT != null)
		{
			EventDelegate event1 = new EventDelegate(this, "ClickAudioCT");
			EventDelegate.Add(audioCT.onClick, event1);
		}
	}
	
	// Update is called once per frame
	void Update () {


	
	}
	
	void ClickAudioCT()
	{
		if(audioBtnNum == '4')
		{
			audioBtnNum = '3';
			GameObject.Find("player 2").GetComponent<AudioSource>().mute = false;
			GameObject.Find("Main_Scene").GetComponent<AudioSource>().mute = false;
		}
		else
		{
			audioBtnNum = '4';
			GameObject.Find("player 2").GetComponent<AudioSource>().mute = true;
			GameObject.Find("Main_Scene").GetComponent<AudioSource>().mute = true;
		}
		// The char is appended to the resource name, so textures named audioBT3 and audioBT4 are
		// loaded.
		GameObject.Find("AudioBT").GetComponent<Renderer>().material.mainTexture = Resources.Load("audioBT"+audioBtnNum) as Texture;
	}
}
