/*
 * Runs a timed eating game on the player object: sweets spawn at random spots, FixedUpdate drains
 * HP while gaming is true, and touching a "Sweet" restores HP, adds 50 points and spawns one
 * replacement. Update mirrors HP and score to the UI and, once HP reaches zero, clears gaming,
 * saves a beaten high score to PlayerPrefs and schedules the end-of-round UI with Invoke.
 */
using UnityEngine;

public class EatBoy : MonoBehaviour {

	public GameObject sweet1;
	public GameObject sweet2;
	public GameObject sweet3;
	public GameObject sweet4;
	public GameObject sweet5;
	public AudioClip eatsound;


	public float AddScore = 0.01f;

	private float HP = 1f;

	public float HpCutter = 0.0001f;

	public int ThisScore = 0;

	public int HighScore;

	private float clock = 0;

	public bool gaming = false;//面板启动开始游戏

	private GameObject PSeat;//吃到粒子
	public GameObject PSeatPer;
	
	//道具显示
	public GameObject highScorePS;//刷新高分

	void Start () 
	{


		Creat();
		Creat();
		Creat();

		GameObject.Find("ThisScorer").GetComponent<UILabel>().enabled = false;

		HighScore = PlayerPrefs.GetInt("highscore",0);

		GameObject.Find("HighScore").GetComponent<UILabel>().text = HighScore.ToString(); 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(HP <= 0 )
		{
			HideThisScore();
			Invoke("ResetPlaPos", 1.5f);
		}


		if(gaming == true)
		{
			GameObject.Find("HP").GetComponent<UISlider>().value = HP;
			GameObject.Find("ThisScorer").GetComponent<UILabel>().text = ThisScore.ToString();
		}
		else
		{
			HP = 1;
			GameObject.Find("HP").GetComponent<UISlider>().value = HP;
		}

		if(HP <= 0)
		{
			GameObject.Find("HP").transform.localPosition = new Vector3(-160f,-380f,0);
			// Clearing gaming makes the next frame reset HP to 1, so this block and its Invokes
			// fire once per round.
			gaming = false;
			if(ThisScore > HighScore)
			{
				HighScore = ThisScore;
				ThisScore = 0;
				PlayerPrefs.SetInt("highscore",HighScore);
				Invoke("ShowRealHighScore", 1.5f);
			}
			Invoke("HideThisScore", 0f);
			Invoke("PlayAgainANM", 0.1f);
			Invoke("ShowHighScore",1.5f);

		}
	}
	
	void FixedUpdate()
	{
		if(gaming == true)
		{
			// With the default 0.0001 per step at a 0.02 s fixed step, a full bar lasts 10000
			// steps, about 200 seconds.
			HP = HP - HpCutter;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Sweet")
		{

			HP = HP + AddScore;
			ThisScore = ThisScore + 50;
			// The clamp keeps HP in [0,1] for the slider; for example, 0.995 + 0.01 becomes 1.
			if(HP > 1)
			{
				HP = 1;
			}
			if(HP < 0)
			{
				HP = 0;
			}

			PSeat = Instantiate(PSeatPer, other.transform.position, Quaternion.Euler(90f, 0f, 0f));
			Destroy(PSeat,3);

			Destroy(other.gameObject);
			Creat();

			GetComponent<AudioSource>().PlayOneShot(eatsound);
			GameObject.Find("eyes_0").GetComponent<Animator>().SetBool("eated", true);
		}
	}
	

	
	void Creat()
	{
		// Integer overload with an exclusive max, so i is 1 to 5, one per sweet prefab.
		int i = Random.Range(1,6);
		
		float x;
		float z;
		
		// z also uses the integer overload, giving whole values -35 to 40; points with x above 8
		// and z between -22 and -2 are drawn again.
		do
		{
			x = Random.Range(-17.5f,17.5f);
			z = Random.Range(-35,41);
		}while(x > 8 && (z < -2 && z > -22));
		

			

		switch(i)
		{
		case 1:
			Instantiate(sweet1, new Vector3(x, 5.2f, z), Quaternion.Euler(-90f, 180f, 0f));
			break;
		case 2:
			Instantiate(sweet2, new Vector3(x, 5.2f, z), Quaternion.Euler(-90f, 180f, 0f));
			break;
		case 3:
			Instantiate(sweet3, new Vector3(x, 5.2f, z), Quaternion.Euler(-90f, 180f, 0f));
			break;
		case 4:
			Instantiate(sweet4, new Vector3(x, 5.2f, z), Quaternion.Euler(-90f, 180f, 0f));
			break;
		case 5:
			Instantiate(sweet5, new Vector3(x, 5.2f, z), Quaternion.Euler(-90f, 180f, 0f));
			break;		
		}
	}
	
	
	
	void OnGUI()
	{
		// Resets the stored high score to 0; the HighScore field and label keep their current
		// value.
		if(GUI.Button(new Rect(50,50,50,50), "hehe"))
		{
			PlayerPrefs.SetInt("highscore",0);
		}
	}

	//显示高分

	void ShowHighScore()
	{
		GameObject.Find("HighScore").GetComponent<UILabel>().text = HighScore.ToString(); 
		GameObject.Find("HighScore").GetComponent<UILabel>().enabled = true;
	}
	
	void ShowRealHighScore()
	{
		GameObject RHsp = Instantiate(highScorePS, new Vector3(14f,60f,12f), Quaternion.Euler(90f, 12f, 0f));
		Destroy(RHsp,5f);
	}

	void HideThisScore()
	{
		GameObject.Find("ThisScorer").GetComponent<UILabel>().enabled = false;
	}

	void PlayAgainANM()
	{
		GameObject.Find("SellectBTs").GetComponent<Animator>().SetBool("IsStart", false);
	}

	void ResetPlaPos()
	{
		// Moves the player back only when it is more than 6 from the origin in x or 10 in z.
		if(Mathf.Abs(transform.position.x) > 6 || Mathf.Abs(transform.position.z) > 10)
		{
			transform.position = new Vector3(0, 1.3156f, -0.058412f);
		}
	}

}
