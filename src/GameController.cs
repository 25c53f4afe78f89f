/*
 * Runs a timed survival round in which the score is seconds survived. Jugar starts a three-second
 * countdown, and StartCountDown then sets StartGame, which makes FixedUpdate count time. During
 * play the wall group either shrinks twice at random times or, in one case of four, moves, rotates
 * and shrinks. Once GameOver becomes true, FixedUpdate shows the final score, saves the best
 * score, awards dots once, submits to a Google Play leaderboard and unlocks achievements. The
 * class also toggles pause through Time.timeScale, reloads scenes, picks localized label prefixes
 * and drives Everyplay recording, sharing and face-cam permission.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

public class GameController : MonoBehaviour {

	/// <summary>
	/// timeLeft counts up, not down: it holds the seconds survived and is used as the score.
	/// </summary>
	public float timeLeft, BestScore;
	public UILabel counterLabel, BestLabel, scorefinal, CountDownLabel;
	public bool GameOver;
	public bool StartGame;
	public bool GoCountDown;
	public GameObject buttonPlay, buttonExit, buttonJugar, WallsMaster, shadow;
	public GameObject punto1, punto2, punto3;
	float maxWidht = 0f;
	
	/// <summary>
	/// Set in Start, so readers such as EnemyControls see no instance before it runs.
	/// </summary>
	public static GameController instance;

	public bool isPaused = false;
	public UI2DSprite negra;
	public GameObject exit;
	public GameObject continuebutton;
	public GameObject BlurCamera;

	public UILabel DotsLabel;
	Singleton manager;
	public GameObject promo1, promo2;

	public UIPanel gameoverPanel;

	public bool GoTween;
	public UIPanel EveryPlayPanel;
	Tween mytween;

	public bool RotateCube;
	/// <summary>
	/// rndRotate is the second (5 to 14) when rotation begins. rndRotateGo is 0 to 3, and only 3
	/// turns rotation on, a one-in-four chance.
	/// </summary>
	private int rndRotate, rndRotateGo;

	/// <summary>
	/// The seconds (5 to 9, then 20 to 29) at which the walls shrink to 0.9 and then 0.8 when
	/// rotation is off.
	/// </summary>
	private int firstSize, secondSize;
	
	private bool faceCamPermissionGranted = false;
	private bool startFaceCamWhenPermissionGranted = false;
	
	public UIButton FaceCamButton;
	public UIButton RecordButton;
	private UIButton ShareButton;

	/// <summary>
	/// Latches keep the dots award and the leaderboard submission to once per scene load, even
	/// though FixedUpdate repeats them.
	/// </summary>
	bool oneTime = false;


	bool GoFSize = false;
	bool GoSSize = false;

	bool oneTimegc = false;
	int unlockAchievementKing;
	int unlockAchievementBoss;

	public float countDown = 3f;
	string getScoreStart = string.Empty;
	string getBestScoreStart = string.Empty;

	/// <summary>
	/// Event handlers are added here and removed in OnDestroy, so Everyplay's static events stop
	/// calling this object once it is gone. The share button is found by name and stays hidden
	/// until a recording stops.
	/// </summary>
	void Awake () 
	{
		ShareButton = GameObject.Find("Compartir").GetComponent<UIButton>();
		ShareButton.gameObject.SetActive(false);
		
		Everyplay.RecordingStarted += RecordingStarted;
		Everyplay.RecordingStopped += RecordingStopped;
		Everyplay.FaceCamRecordingPermission += FaceCamRecordingPermission;
	}
	
	void OnDestroy () 
	{
		Everyplay.RecordingStarted -= RecordingStarted;
		Everyplay.RecordingStopped -= RecordingStopped;
		Everyplay.FaceCamRecordingPermission -= FaceCamRecordingPermission;
	}

	// Use this for initialization
	void Start () 
	{
		// A missing key leaves the flag at 0, meaning the achievement is not yet unlocked.
		if(PlayerPrefs.HasKey("unlockking"))
		{
			unlockAchievementKing = PlayerPrefs.GetInt("unlockking");
		}
		if(PlayerPrefs.HasKey("theboss"))
		{
			unlockAchievementBoss = PlayerPrefs.GetInt("theboss");
		}

		// Language index 0 to 8 picks the prefix. Any other value leaves both prefixes empty, so
		// the labels show bare numbers.
		switch(Translator.language)
		{
			//English
		case 0:
			getScoreStart = "Score: ";
			break;

			//Español
		case 1:
			getScoreStart = "Puntuación: ";
			break;

			//Italiano
		case 2:
			getScoreStart = "Punteggio: ";
			break;

			//Frances
		case 3:
			getScoreStart = "Score: ";
			break;

			//Ruso
		case 4:
			getScoreStart = "Гол: ";
			break;

			//Chino
		case 5:
			getScoreStart = "得分: ";
			break;

			//Japon
		case 6:
			getScoreStart = "スコア: ";
			break;

			//Portugues
		case 7:
			getScoreStart = "Pontuação: ";
			break;

			//Aleman
		case 8:
			getScoreStart = "Score: ";
			break;
		}

		switch(Translator.language)
		{
			//English
		case 0:
			getBestScoreStart = "Best Score: ";
			break;
			
			//Español
		case 1:
			getBestScoreStart = "Mejor Puntuación: ";
			break;
			
			//Italiano
		case 2:
			getBestScoreStart = "Miglior punteggio: ";
			break;
			
			//Frances
		case 3:
			getBestScoreStart = "Ton Score: ";
			break;
			
			//Ruso
		case 4:
			getBestScoreStart = "Лучший результат: ";
			break;
			
			//Chino
		case 5:
			getBestScoreStart = "最佳评级: ";
			break;
			
			//Japon
		case 6:
			getBestScoreStart = "最高点: ";
			break;
			
			//Portugues
		case 7:
			getBestScoreStart = "Melhor pontuação: ";
			break;
			
			//Aleman
		case 8:
			getBestScoreStart = "Beste Bewertung: ";
			break;
		}
		// Alpha 0 hides the Everyplay panel on platforms that can't record.
		if (!Everyplay.IsSupported())
		{
			EveryPlayPanel.alpha = 0f;
		}

		// The button's sprite reflects whether a recording is already running.
		if (!Everyplay.IsRecording())
		{
			RecordButton.normalSprite = "button_rec";
		}
		else
		{
			RecordButton.normalSprite = "button_stop";
		}

		if (manager == null)
		{
			// FIND MANAGER OBJECT IN SCENE AND REFERENCE SCRIPT
			manager = GameObject.Find("Manager").GetComponent<Singleton>();
		}

		punto1.SetActive(false);
		punto2.SetActive(false);
		punto3.SetActive(false);
		instance = this;

		// Without a saved value, BestScore keeps whatever value it already holds on this
		// component.
		if(PlayerPrefs.HasKey("bestscore"))
			BestScore = PlayerPrefs.GetFloat("bestscore");

		GameOver = false;
		UpdateText();

		DotsLabel.text = manager.Dots.ToString();

		rndRotate = Random.Range(5, 15);

		rndRotateGo = Random.Range(0, 4);
		firstSize = Random.Range (5, 10);
		secondSize = Random.Range(20,30);


		if(rndRotateGo == 3)
		{
			RotateCube = true;			
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A new Wait coroutine starts on every frame while GameOver holds. Each one nudges the
		// panel's alpha once, so the panel fades in over many frames.
		if(GameOver)
		{
			StartCoroutine(Wait());
		}

		GoRotate ();
		//aqui aumenta la dificultad a los jugadores

	}

	void  GoRotate()
	{
		// Runs once, because GoTween latches. Over 14 seconds the walls move and rotate 90
		// degrees, while the 7-second scale to 0.7 hands off to ReturnSize, which scales back to 1
		// over the remaining 7 seconds.
		if(RotateCube && timeLeft >= rndRotate && !GoTween)
		{
			GoTween = true;
			WallsMaster.transform.DOLocalMove(new Vector3(-0.8f, -0.78f, 0f), 14f).SetEase(Ease.Linear);
			WallsMaster.transform.DORotate(new Vector3(0f, 0f, 90f), 14f).SetEase(Ease.Linear);
			mytween = WallsMaster.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 7f).SetEase(Ease.Linear).OnComplete(ReturnSize);
			shadow.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 7f);
		}
	}

	void ReturnSize()
	{
		// Kill(false) stops the finished scale tween without forcing it to its end.
		mytween.Kill(false);
		WallsMaster.transform.DOScale(new Vector3(1f, 1f, 1f), 7f).SetEase(Ease.Linear);
		shadow.transform.DOScale(new Vector3(1f, 1f, 1f), 7f);
	}


	void FixedUpdate()
	{
		if(StartGame)
		{
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so timeLeft tracks scaled game
			// time and stops while timeScale is 0.
			timeLeft += Time.deltaTime;
		}
		if (GameOver)
		{
			// The score is rounded to the nearest second: 49.6 seconds shows 50 and awards 50
			// dots.
			scorefinal.text = getScoreStart + Mathf.RoundToInt(timeLeft).ToString();
			PlayerPrefs.SetFloat("bestscore",BestScore);
			buttonPlay.SetActive(true);
			buttonExit.SetActive(true);

			if(!oneTime)
			{
				oneTime = true;
				int score = Mathf.RoundToInt(timeLeft);
				UpdateDots(score);
			}

			scorefinal.enabled = true;
			BestLabel.enabled = true;
			promo1.SetActive(true);
			promo2.SetActive(true);
			if(!oneTimegc)
			{
				oneTimegc = true;
				// The leaderboard gets the best score, not this round's score, cast to long.
				SA_Singleton<GooglePlayManager>.instance.SubmitScoreById("YOUR_LEADERBOARD_ID", (long)BestScore);
			}

			// The thresholds test BestScore, so an earlier best of 50 or more unlocks at the next
			// game over even after a short round. The saved flags stop repeat unlocks.
			if(BestScore >= 50f && unlockAchievementKing == 0)
			{
				unlockAchievementKing = 1;
				PlayerPrefs.SetInt("unlockking", unlockAchievementKing);
				SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("The_King");

			}
			if(BestScore >= 120f && unlockAchievementBoss == 0)
			{
				unlockAchievementBoss = 1;
				PlayerPrefs.SetInt("theboss", unlockAchievementBoss);
				SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("The_Boss");
				
			}
		}

		// Because this runs every step, BestScore rises with the running time as soon as it passes
		// the old best. With an old best of 30, it becomes 30.02 at 30.02 seconds.
		if(timeLeft >= BestScore)
		{
			BestScore = timeLeft;
		}

		// Each shrink step applies only when rotation is off, and its flag makes it run once.
		if(timeLeft >= firstSize && !RotateCube && !GoFSize)
		{
			GoFSize = true;
			WallsMaster.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 2f).SetEase(Ease.Linear);
			shadow.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 2f).SetEase(Ease.Linear);
		}
		if(timeLeft >= secondSize && !RotateCube && !GoSSize)
		{
			GoSSize = true;
			WallsMaster.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 2f).SetEase(Ease.Linear);
			shadow.transform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 2f).SetEase(Ease.Linear);
		}

		// The labels refresh and the countdown advances on every fixed step.
		UpdateText();
		StartCountDown();
	}

	IEnumerator Wait()
	{
		yield return new WaitForSeconds(1);

		BlurCamera.SetActive(true);
		negra.enabled = true;
		// A lerp factor of 1.2 × deltaTime moves alpha only a fraction of the way toward 1 per
		// call.
		gameoverPanel.alpha = Mathf.Lerp (gameoverPanel.alpha, 1, 1.2f * Time.deltaTime);
	}

	/// <summary>
	/// This only arms the countdown. StartGame is set later by StartCountDown when the count
	/// reaches zero.
	/// </summary>
	public void Jugar()
	{
		GoCountDown = true;
		timeLeft = 0;
		buttonJugar.SetActive(false);
		EveryPlayPanel.alpha = 0f;
		manager.TimesPlayerManager();
	}

	public void Play()
	{

		GameObject sound = GameObject.Find("Bell1");
		sound.audio.Play();

		buttonPlay.SetActive(false);
		buttonExit.SetActive(false);

		// Reloading the current scene resets every non-static field for a new round.
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	[ContextMenu ("Delete Playerprefs")]
	void DeletePlayerPrefs ()
	{
		PlayerPrefs.DeleteAll ();
	}

	void UpdateText()
	{
		counterLabel.text = getScoreStart + Mathf.RoundToInt(timeLeft).ToString(); 
		BestLabel.text = getBestScoreStart + Mathf.RoundToInt(BestScore).ToString(); 
	}

	/// <summary>
	/// Dots live on the shared manager and are saved under "dots" after each change.
	/// </summary>
	public void UpdateDots(int amount)
	{
		manager.Dots += amount;
		DotsLabel.text = manager.Dots.ToString();
		PlayerPrefs.SetInt ("dots", manager.Dots);
	}

	/// <summary>
	/// While GoCountDown is set, all three markers show and the counter falls. Markers hide at 2, 1
	/// and 0 seconds left, so at 1.4 the label reads "1" and only punto3 is hidden. At zero, the
	/// blur and overlay turn off, play starts and the counter resets to 3.
	/// </summary>
	void StartCountDown()
	{
		if(GoCountDown)
		{
			punto1.SetActive(true);
			punto2.SetActive(true);
			punto3.SetActive(true);
			countDown -= Time.deltaTime;
			CountDownLabel.text = Mathf.RoundToInt(countDown).ToString();
		}

		if(countDown <= 2f)
		{
			punto3.SetActive(false);
		}
		
		if(countDown <= 1f)
		{
			punto2.SetActive(false);
		}
		
		if(countDown <= 0f)
		{
			punto1.SetActive(false);
		}

		if(countDown <= 0f)
		{
			negra.enabled = false;
			BlurCamera.SetActive(false);
			StartGame = true;
			GoCountDown =false;
			countDown = 3f;
		}
	}

	/// <summary>
	/// The gate needs the overlay off, and pausing here turns it on. After a pause, resuming
	/// happens through GoPause2, which does not check the overlay. The overlay is also on during
	/// the countdown, so this does nothing then.
	/// </summary>
	public void GoPause()
	{
		if(!GameOver && !negra.enabled)
		{
			if(isPaused)
			{
				negra.enabled = false;
				BlurCamera.SetActive(false);
				Time.timeScale = 1f;
				isPaused = false;
				exit.SetActive(false);
				continuebutton.SetActive(false);
			}
			else
			{
				BlurCamera.SetActive(true);
				negra.enabled = true;
				Time.timeScale = 0f;
				isPaused = true;
				exit.SetActive(true);
				continuebutton.SetActive(true);
			}
		}

	}

	/// <summary>
	/// Toggles pause on any state except game over and plays the bell.
	/// </summary>
	public void GoPause2()
	{
		if(!GameOver)
		{
			GameObject sound = GameObject.Find("Bell1");
			sound.audio.Play();

			if(isPaused)
			{
				BlurCamera.SetActive(false);
				negra.enabled = false;
				Time.timeScale = 1f;
				isPaused = false;
				exit.SetActive(false);
				continuebutton.SetActive(false);
			}
			else
			{
				BlurCamera.SetActive(true);
				negra.enabled = true;
				Time.timeScale = 0f;
				isPaused = true;
				exit.SetActive(true);
				continuebutton.SetActive(true);
			}
		}

	}

	/// <summary>
	/// Uses the same overlay-gated toggle as GoPause.
	/// </summary>
	void OnApplicationPause()
	{
		if(!GameOver && !negra.enabled)
		{
			if(isPaused)
			{
				negra.enabled = false;
				BlurCamera.SetActive(false);
				Time.timeScale = 1f;
				isPaused = false;
				exit.SetActive(false);
				continuebutton.SetActive(false);
			}
			else
			{
				BlurCamera.SetActive(true);
				negra.enabled = true;
				Time.timeScale = 0f;
				isPaused = true;
				exit.SetActive(true);
				continuebutton.SetActive(true);
			}
		}
		
	}

	/// <summary>
	/// Time.timeScale is global, so it is reset to 1 here or a paused game would carry a frozen
	/// clock into Home.
	/// </summary>
	public void GoHome()
	{

		GameObject sound = GameObject.Find("Bell3");
		sound.audio.Play();

		Time.timeScale = 1f;
		Application.LoadLevel("Home");
	}

	public void ShowEveryPlay () 
	{
		Everyplay.Show();
	}

	/// <summary>
	/// Stopping a recording opens the sharing modal straight away.
	/// </summary>
	public void StartRecord ()
	{

		if (!Everyplay.IsRecording())
		{
			RecordButton.normalSprite = "button_stop";
			Everyplay.StartRecording();
		}
		else
		{
			RecordButton.normalSprite = "button_rec";
			Everyplay.StopRecording();
			Share();
		}
	}
	
	void RecordingStarted () 
	{
		ShareButton.gameObject.SetActive(false);
	}
	
	void RecordingStopped () 
	{
		ShareButton.gameObject.SetActive(true);
	}

	public void Share () 
	{
		Everyplay.ShowSharingModal();
	}
	

	/// <summary>
	/// The result is stored for later toggles. A start that FaceCamToggle asked for is tried here,
	/// and the pending flag clears only once a session is actually running.
	/// </summary>
	void FaceCamRecordingPermission (bool granted) 
	{
		faceCamPermissionGranted = granted;
		if (startFaceCamWhenPermissionGranted)
		{
			FaceCamButton.isEnabled = granted;
			
			Everyplay.FaceCamStartSession();
			if (Everyplay.FaceCamIsSessionRunning())
				startFaceCamWhenPermissionGranted = false;
		}
	}
	
	/// <summary>
	/// With permission, this flips the button and matches the session to it. Without permission, it
	/// requests it and leaves the start to the permission callback.
	/// </summary>
	public void FaceCamToggle () 
	{
		if (faceCamPermissionGranted)
		{
			FaceCamButton.isEnabled = !FaceCamButton.isEnabled;
			if (FaceCamButton.isEnabled)
			{
				if (!Everyplay.FaceCamIsSessionRunning()) Everyplay.FaceCamStartSession();
			}
			else
			{
				if (Everyplay.FaceCamIsSessionRunning()) Everyplay.FaceCamStopSession();
			}
		}
		else
		{
			Everyplay.FaceCamRequestRecordingPermission();
			startFaceCamWhenPermissionGranted = true;
		}
	}


}
