/*
 * Hooks the StartBT button to a round start: Start adds ClickStartCT to the button's onClick list,
 * and each click zeroes the score, sets gaming, swaps the score labels and sets the panel's
 * IsStart flag.
 */
using UnityEngine;

public class StartBT : MonoBehaviour {

	public UIButton startCT;

	void Start () {
	
		EventDelegate event1 = new EventDelegate(this, "ClickStartCT");
		EventDelegate.Add(startCT.onClick, event1);
	}

	void ClickStartCT()
	{
		EatBoy eatBoy = GameObject.Find("player 2").GetComponent<EatBoy>();
		eatBoy.ThisScore = 0;
		eatBoy.gaming = true;
		GameObject.Find("ThisScorer").GetComponent<UILabel>().enabled = true;
		GameObject.Find("HighScore").GetComponent<UILabel>().enabled = false;
		GameObject.Find("SellectBTs").GetComponent<Animator>().SetBool("IsStart", true);
	}
}
