/*
 * Runs a menu panel that offers two free rewards: a power-up gift that unlocks on a five-minute
 * timer, and a rewarded video. The gift state is the persisted "gift" flag (0 ready, 1 waiting)
 * plus the "time" timestamp. Awake and Start load them, Update recomputes the elapsed minutes each
 * frame and unlocks the gift once five have passed, and GetGift grants the rolled power-up and
 * restarts the wait. Start also draws one entry from a weighted table to choose the video reward,
 * and PlayVideo pays that same reward only when the ad finishes. Every visible text is chosen by
 * the language index read from Translator.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System;

/// <summary>
/// Needs scene objects named Manager, GameController and ActivateSlow that carry the matching
/// components. Start looks them up by name.
/// </summary>
public class Promotions : MonoBehaviour {
	/// <summary>
	/// Label for the video offer. Its text is set per language and its width is 225 for the offer
	/// and 412 for the reward message.
	/// </summary>
	public UILabel TextosVideos;
	/// <summary>
	/// Label shared by the gift states. It reads "Free! +1" while the gift is ready and shows a
	/// minutes countdown while the player waits.
	/// </summary>
	public UILabel TextosNiveles;

	/// <summary>
	/// Found by name in Start. It receives the 30 Dots video reward.
	/// </summary>
	private GameController gc;

	/// <summary>
	/// Found by name in Start. It holds the four power-up counters that both the gift and the video
	/// increment.
	/// </summary>
	private Singleton manager;

	/// <summary>
	/// Power-up given by the free gift: 0 ShieldCounter, 1 SlowCounter, 2 SubEnemyCounter, 3
	/// SizeEnemyCounter. It is rolled with Random.Range(0, 4), whose int upper bound is exclusive,
	/// so only 0 to 3 occur and GetGift's four cases cover every roll.
	/// </summary>
	public int rndGift;

	/// <summary>
	/// Found by name in Start. It is told to refresh its counters and info after each power-up
	/// reward.
	/// </summary>
	private SelectionPowerUps selecpower;	

	/// <summary>
	/// Active only while GivemeGift is 0, as set by RandomGift.
	/// </summary>
	public UIButton giftButton;

	/// <summary>
	/// Deactivated after a finished video, and no code in this class activates it again.
	/// </summary>
	public UIButton buttonVideo;

	/// <summary>
	/// Persisted gift state: 0 means the gift button is offered and 1 means the timer is running.
	/// It is written to the "gift" key on every change so a restart keeps it. With no saved key it
	/// keeps its serialized value.
	/// </summary>
	public int GivemeGift;

	public bool needGift = true;

	/// <summary>
	/// Index into misrandom, drawn once in Start. PlayVideo reads the same entry, so the reward
	/// paid matches the offer text shown.
	/// </summary>
	private int rndVideos;

	/// <summary>
	/// Weighted table of video rewards. Values 0 to 3 are the four power-ups and appear once each,
	/// while 4 means 30 Dots and fills the other 18 slots. A uniform pick over the 22 entries gives
	/// Dots 18 times in 22 and each power-up 1 time in 22. A value outside 0 to 4 would match no
	/// case in Start or PlayVideo, so no offer text and no reward.
	/// </summary>
	private int[] misrandom = new int[]{4,0,4,1,4,2,4,3,4,4,4,4,4,4,4,4,4,4,4,4,4,4};

	private int lastNotificationId;

	/// <summary>
	/// Start of the current wait. It is restored from "time" in Start and reset to now by GetGift.
	/// </summary>
	private System.DateTime olddate;

	private System.DateTime currentdate;

	/// <summary>
	/// Whole minutes since olddate, recomputed every frame. The cast truncates toward zero, so 4
	/// min 59 s reads as 4, and a moment still before olddate reads as zero or negative.
	/// </summary>
	public int minutes;

	/// <summary>
	/// Latch that lets the unlock block in Update run once per wait. GetGift clears it when a new
	/// wait begins.
	/// </summary>
	public bool OneGift;

	/// <summary>
	/// Icon of the gift's power-up. It is at half alpha while the gift is ready and at alpha 0
	/// while waiting or after claiming.
	/// </summary>
	public UISprite powerIcon;

	/// <summary>
	/// Icon of the video's power-up reward. Its alpha stays 0 when the reward is Dots.
	/// </summary>
	public UISprite videoIcon;

	/// <summary>
	/// Every switch here handles 0 to 8; any other value leaves the labels and notifications
	/// untouched.
	/// </summary>
	public int idioma;

	/// <summary>
	/// Loads the saved gift state before Start runs, because RandomGift in Start branches on it.
	/// </summary>
	void Awake() 
	{
		if (PlayerPrefs.HasKey ("gift")) {
			
			GivemeGift = PlayerPrefs.GetInt("gift");
		} 
	}

	// Use this for initialization
	void Start () 
	{

		// Must be read before any of the text switches below.
		idioma = Translator.language;

		// The key holds a DateTime.ToBinary value written as a decimal string by GetGift. Parsing
		// it back keeps the wait running across sessions.
		if (PlayerPrefs.HasKey ("time")) {

			olddate = System.DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString ("time")));


		} else {

			// With no saved time, the start is placed two minutes ahead, so minutes begins near -2
			// and Update first unlocks about seven minutes after the first launch. A missing
			// "gift" key leaves GivemeGift at its serialized value, so with 0 the button is
			// already shown during that time.
			olddate = System.DateTime.Now.AddMinutes(2);
		}

		// Runs before Update has computed minutes, so a waiting countdown set here uses the
		// field's serialized value until the first frame rewrites it. It touches only UI fields,
		// so it does not depend on the lookups below.
		RandomGift();

		if (manager == null) 
		{
			// GameObject.Find returns null when no object has that name, and calling GetComponent
			// on null throws. The object names must match the scene.
			manager = GameObject.Find ("Manager").GetComponent<Singleton> ();
		}
		
		if (gc == null) 
		{
			gc = GameObject.Find ("GameController").GetComponent<GameController> ();
		}

		if (selecpower == null) 
		{
			selecpower = GameObject.Find ("ActivateSlow").GetComponent<SelectionPowerUps> ();
		}

		// The int overload excludes the upper bound, giving 0 to 21, which covers every index of
		// the 22-entry table.
		rndVideos = UnityEngine.Random.Range (0,misrandom.Length);

		// Sets the offer text and icon for the drawn reward. Cases 0 to 3 share one text and
		// differ only in the half-alpha sprite.
		switch(misrandom[rndVideos])
		{
		case 0:

			switch(idioma)
			{
			case 0:
				TextosVideos.text = "Win Power Ups!";
				TextosVideos.width = 225;
				break;
			
			case 1:
				TextosVideos.text = "Gana un power up! ";
				TextosVideos.width = 225;
				break;
			
			case 2:
				TextosVideos.text = "Vinci un power up!";
				TextosVideos.width = 225;
				break;
			
			case 3:
				TextosVideos.text = "Gagnez un power-up!";
				TextosVideos.width = 225;
				break;
			
			case 4:
				TextosVideos.text = "Выиграй включения!";
				TextosVideos.width = 225;
				break;
			
			case 5:
				TextosVideos.text = "赢得了电!";
				TextosVideos.width = 225;
				break;
			
			case 6:
				TextosVideos.text = "パワーアップを獲得!";
				TextosVideos.width = 225;
				break;
			
			case 7:
				TextosVideos.text = "Ganhe um power-up!";
				TextosVideos.width = 225;
				break;
			
			case 8:
				TextosVideos.text = "Gewinnen Sie ein Power-Up!";
				TextosVideos.width = 225;
				break;

			}
			
			videoIcon.spriteName = "escudo";
			videoIcon.alpha = 0.5f;

			break;
		
		// Same offer as case 0 with the sprite for the SlowCounter reward.
		case 1:

			switch(idioma)
			{
			case 0:
				TextosVideos.text = "Win Power Ups!";
				TextosVideos.width = 225;
				break;
			
			case 1:
				TextosVideos.text = "Gana un power up! ";
				TextosVideos.width = 225;
				break;
			
			case 2:
				TextosVideos.text = "Vinci un power up!";
				TextosVideos.width = 225;
				break;
			
			case 3:
				TextosVideos.text = "Gagnez un power-up!";
				TextosVideos.width = 225;
				break;
			
			case 4:
				TextosVideos.text = "Выиграй включения!";
				TextosVideos.width = 225;
				break;
			
			case 5:
				TextosVideos.text = "赢得了电!";
				TextosVideos.width = 225;
				break;
			
			case 6:
				TextosVideos.text = "パワーアップを獲得!";
				TextosVideos.width = 225;
				break;
			
			case 7:
				TextosVideos.text = "Ganhe um power-up!";
				TextosVideos.width = 225;
				break;
			
			case 8:
				TextosVideos.text = "Gewinnen Sie ein Power-Up!";
				TextosVideos.width = 225;
				break;
			}

			videoIcon.spriteName = "camara_lenta";
			videoIcon.alpha = 0.5f;

			break;
		
		// Same offer as case 0 with the sprite for the SubEnemyCounter reward.
		case 2:

			switch(idioma)
			{
			case 0:
				TextosVideos.text = "Win Power Ups!";
				TextosVideos.width = 225;
				break;
			
			case 1:
				TextosVideos.text = "Gana un power up! ";
				TextosVideos.width = 225;
				break;
			
			case 2:
				TextosVideos.text = "Vinci un power up!";
				TextosVideos.width = 225;
				break;
			
			case 3:
				TextosVideos.text = "Gagnez un power-up!";
				TextosVideos.width = 225;
				break;
			
			case 4:
				TextosVideos.text = "Выиграй включения!";
				TextosVideos.width = 225;
				break;
			
			case 5:
				TextosVideos.text = "赢得了电!";
				TextosVideos.width = 225;
				break;
			
			case 6:
				TextosVideos.text = "パワーアップを獲得!";
				TextosVideos.width = 225;
				break;
			
			case 7:
				TextosVideos.text = "Ganhe um power-up!";
				TextosVideos.width = 225;
				break;
			
			case 8:
				TextosVideos.text = "Gewinnen Sie ein Power-Up!";
				TextosVideos.width = 225;
				break;
			}

			videoIcon.spriteName = "elimina_enemigos";
			videoIcon.alpha = 0.5f;

			break;
		
		// Same offer as case 0 with the sprite for the SizeEnemyCounter reward.
		case 3:

			switch(idioma)
			{
			case 0:
				TextosVideos.text = "Win Power Ups!";
				TextosVideos.width = 225;
				break;
			
			case 1:
				TextosVideos.text = "Gana un power up! ";
				TextosVideos.width = 225;
				break;
			
			case 2:
				TextosVideos.text = "Vinci un power up!";
				TextosVideos.width = 225;
				break;
			
			case 3:
				TextosVideos.text = "Gagnez un power-up!";
				TextosVideos.width = 225;
				break;
			
			case 4:
				TextosVideos.text = "Выиграй включения!";
				TextosVideos.width = 225;
				break;
			
			case 5:
				TextosVideos.text = "赢得了电!";
				TextosVideos.width = 225;
				break;
			
			case 6:
				TextosVideos.text = "パワーアップを獲得!";
				TextosVideos.width = 225;
				break;
			
			case 7:
				TextosVideos.text = "Ganhe um power-up!";
				TextosVideos.width = 225;
				break;
			
			case 8:
				TextosVideos.text = "Gewinnen Sie ein Power-Up!";
				TextosVideos.width = 225;
				break;
			}

			videoIcon.spriteName = "disminuye_enemigo";
			videoIcon.alpha = 0.5f;

			break;
		
		case 4:
			
			// Dots use their own offer texts and no sprite.
			switch(idioma)
			{
			case 0:
				TextosVideos.text = "Win Dots for free!";
				TextosVideos.width = 225;
				break;
			
			case 1:
				TextosVideos.text = "Gana Dots gratis! ";
				TextosVideos.width = 225;
				break;

			case 2:
				TextosVideos.text = "Dots gratis per te!";
				TextosVideos.width = 225;
				break;

			case 3:
				TextosVideos.text = "Gagner des Dots gratuitement!";
				TextosVideos.width = 225;
				break;

			case 4:
				TextosVideos.text = "Получить бесплатные бонусы!";
				TextosVideos.width = 225;
				break;
			
			case 5:
				TextosVideos.text = "赢取免费游戏点数!";
				TextosVideos.width = 225;
				break;

			case 6:
				TextosVideos.text = "無料でドットを手に入れる!";
				TextosVideos.width = 225;
				break;

			case 7:
				TextosVideos.text = "Ganha dots grátis!";
				TextosVideos.width = 225;
				break;

			case 8:
				TextosVideos.text = "Gewinnen Sie Freipunkte!";
				TextosVideos.width = 225;
				break;
			}

			// Hidden here, and PlayVideo's Dots case never changes it, so it stays at 0.
			videoIcon.alpha = 0f;
			
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Local DateTime.Now is used on both sides, including the restored olddate. Example:
		// olddate 12:00 and now 12:03:30 give minutes 3, so the label reads 5 - 3 = 2 minutes. At
		// 12:04:59 it reads 1, and at 12:05:00 minutes reaches 5 and the unlock below runs.
		currentdate = System.DateTime.Now;

		minutes = (int)(currentdate - olddate).TotalMinutes;

		// While waiting, the countdown label is rewritten every frame from 5 - minutes.
		if (GivemeGift == 1) {

			switch (idioma) {
			case 0:
				TextosNiveles.text = "Next Gift in " + (5 - minutes).ToString () + " minutes!";
				break;
			
			case 1:
				TextosNiveles.text = "Siguiente regalo en " + (5 - minutes).ToString () + " minutos!";
				break;

			case 2:
				TextosNiveles.text = "Prossimo regalo in " + (5 - minutes).ToString () + " minuti!";
				break;

			case 3:
				TextosNiveles.text = "Prochain cadeau en " + (5 - minutes).ToString () + " minutes!";
				break;

			case 4:
				TextosNiveles.text = "Следующая подарок в " + (5 - minutes).ToString () + " минут!";
				break;

			case 5:
				TextosNiveles.text = "接下来的礼物在" + (5 - minutes).ToString () + "分钟内!";
				break;

			case 6:
				TextosNiveles.text = (5 - minutes).ToString () + " 分で次の贈り物!";
				break;

			case 7:
				TextosNiveles.text = "Próximo presente em " + (5 - minutes).ToString () + " minutos!";
				break;

			case 8:
				TextosNiveles.text = "Nächste Geschenk in " + (5 - minutes).ToString () + " Minuten!";
				break;

			}	

		}

		// OneGift makes this run once per wait. After a restart OneGift starts false, so if the
		// saved time is already five minutes old this runs on the first frame. It also runs when
		// GivemeGift is already 0, which re-rolls the gift.
		if (minutes >= 5 && !OneGift) {

			OneGift = true;

			GivemeGift = 0;

			PlayerPrefs.SetInt("gift",GivemeGift);

			// Cancels every pending local notification, including the one GetGift scheduled for
			// this wait.
			SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();

			// With GivemeGift now 0, this re-rolls rndGift and shows the gift button, icon and
			// "Free! +1" text.
			RandomGift();

		}

	}

	/// <summary>
	/// Rolls a new rndGift on every call, even while waiting, then syncs the gift button, icon and
	/// label with GivemeGift. Any value other than 0 takes the waiting branch.
	/// </summary>
	void RandomGift()
	{
		rndGift = UnityEngine.Random.Range (0,4);

		if (GivemeGift == 0) {
			
			giftButton.gameObject.SetActive (true);
			
			powerIcon.alpha = 0.5f;

			switch (rndGift) {
			
			case 0:
				powerIcon.spriteName = "escudo";
				powerIcon.alpha = 0.5f;
				break;
			
			case 1:
				powerIcon.spriteName = "camara_lenta";
				powerIcon.alpha = 0.5f;
				break;
			
			case 2:
				powerIcon.spriteName = "elimina_enemigos";
				powerIcon.alpha = 0.5f;
				break;
			
			case 3:
				powerIcon.spriteName = "disminuye_enemigo";
				powerIcon.alpha = 0.5f;
				break;
	
			}

			switch (idioma) {
			
			case 0:
				TextosNiveles.text = "Free! +1";
				break;
			
			case 1:
				TextosNiveles.text = "Gratis! +1";
				break;
			
			case 2:
				TextosNiveles.text = "Gratis! +1";
				break;

			case 3:
				TextosNiveles.text = "Gratuit! +1";
				break;

			case 4:
				TextosNiveles.text = "Бесплатно! +1";
				break;

			case 5:
				TextosNiveles.text = "免费! +1";
				break;

			case 6:
				TextosNiveles.text = "無料! +1";
				break;

			case 7:
				TextosNiveles.text = "Grátis! +1";
				break;

			case 8:
				TextosNiveles.text = "Kostenlos! +1";
				break;
			
			}

		} else {

			// Countdown text built from minutes, matching the per-frame text in Update.
			switch (idioma) {
			
			case 0:
				TextosNiveles.text = "Next Gift in " + (5 - minutes).ToString () + " minutes!";
				break;
			
			case 1:
				TextosNiveles.text = "Siguiente regalo en " + (5 - minutes).ToString () + " minutos!";
				break;

			case 2:
				TextosNiveles.text = "Prossimo regalo in " + (5 - minutes).ToString () + " minuti!";
				break;

			case 3:
				TextosNiveles.text = "Prochain cadeau en " + (5 - minutes).ToString () + " minutes!";
				break;

			case 4:
				TextosNiveles.text = "Следующая подарок в " + (5 - minutes).ToString () + " минут!";
				break;

			case 5:
				TextosNiveles.text = "接下来的礼物在" + (5 - minutes).ToString () + "分钟内!";
				break;

			case 6:
				TextosNiveles.text = (5 - minutes).ToString () + " 分で次の贈り物!";
				break;

			case 7:
				TextosNiveles.text = "Próximo presente em " + (5 - minutes).ToString () + " minutos!";
				break;

			case 8:
				TextosNiveles.text = "Nächste Geschenk in " + (5 - minutes).ToString () + " Minuten!";
				break;

			}
			
			// Stays hidden until Update sets GivemeGift back to 0 and calls this method again.
			giftButton.gameObject.SetActive (false);
			
			powerIcon.alpha = 0f;
		}
	}

	/// <summary>
	/// Shows a rewarded ad from the "rewardedVideoZone" zone. The reward is paid from the result
	/// callback, which reads rndVideos as Start set it. Only ShowResult.Finished pays.
	/// </summary>
	public void PlayVideo()
	{

		Advertisement.Show("rewardedVideoZone", new ShowOptions() 
		                   {
			pause = false,	
			resultCallback = result =>
			{
				// Runs when the ad reports its result, after Show has returned.
				switch(result)
				{
				case ShowResult.Finished:
					//Recibe el premio
						
					switch(misrandom[rndVideos])
					{
					case 0:

						// Each power-up case follows the same steps: raise the counter on the
						// shared Singleton, save it under its own pref key, have SelectionPowerUps
						// refresh, then hide the video button and icon.
						manager.ShieldCounter++;

						PlayerPrefs.SetInt("shieldpower",manager.ShieldCounter);

						selecpower.UpdateCoutners();

						selecpower.UpdaterInfo();

						buttonVideo.gameObject.SetActive(false);
						
						videoIcon.alpha = 0f;

						// The reward message is longer than the offer, so the label width grows
						// from 225 to 412.
						switch(idioma)
						{
						case 0:
							TextosVideos.text = "Congratulations, you've won a power up ";
							TextosVideos.width = 412;
							break;
						
						case 1:
							TextosVideos.text = "Enhorabuena, has ganado un power up ";
							TextosVideos.width = 412;
							break;

						case 2:
							TextosVideos.text = "Congratulazioni, hai vinto una power up ";
							TextosVideos.width = 412;
							break;

						case 3:
							TextosVideos.text = "Félicitations, vous avez gagné un power up";
							TextosVideos.width = 412;
							break;

						case 4:
							TextosVideos.text = "Поздравляем, вы выиграли включения питания";
							TextosVideos.width = 412;
							break;
						
						case 5:
							TextosVideos.text = "恭喜你，你已经赢得了电 ";
							TextosVideos.width = 412;
							break;

						case 6:
							TextosVideos.text = "おめでとう、あなたはパワーアップを獲得した ";
							TextosVideos.width = 412;
							break;

						case 7:
							TextosVideos.text = "Parabéns, você ganhou um power up ";
							TextosVideos.width = 412;
							break;

						case 8:
							TextosVideos.text = "Nun, haben Sie einen Power-up gewonnen";
							TextosVideos.width = 412;
							break;

						}
						

						break;
					
					case 1:

						// Same steps as case 0 with SlowCounter saved under "slowpower".
						manager.SlowCounter++;

						PlayerPrefs.SetInt("slowpower",manager.SlowCounter);

						selecpower.UpdateCoutners();

						selecpower.UpdaterInfo();

						buttonVideo.gameObject.SetActive(false);
						
						videoIcon.alpha = 0f;

						switch(idioma)
						{
						case 0:
							TextosVideos.text = "Congratulations, you've won a power up ";
							TextosVideos.width = 412;
							break;
						
						case 1:
							TextosVideos.text = "Enhorabuena, has ganado un power up ";
							TextosVideos.width = 412;
							break;

						case 2:
							TextosVideos.text = "Congratulazioni, hai vinto una power up ";
							TextosVideos.width = 412;
							break;

						case 3:
							TextosVideos.text = "Félicitations, vous avez gagné un power up";
							TextosVideos.width = 412;
							break;

						case 4:
							TextosVideos.text = "Поздравляем, вы выиграли включения питания";
							TextosVideos.width = 412;
							break;
						
						case 5:
							TextosVideos.text = "恭喜你，你已经赢得了电 ";
							TextosVideos.width = 412;
							break;

						case 6:
							TextosVideos.text = "おめでとう、あなたはパワーアップを獲得した ";
							TextosVideos.width = 412;
							break;

						case 7:
							TextosVideos.text = "Parabéns, você ganhou um power up ";
							TextosVideos.width = 412;
							break;

						case 8:
							TextosVideos.text = "Nun, haben Sie einen Power-up gewonnen";
							TextosVideos.width = 412;
							break;

						}

						break;
					
					case 2:

						// Same steps as case 0 with SubEnemyCounter saved under "subdpower".
						manager.SubEnemyCounter++;

						PlayerPrefs.SetInt("subdpower",manager.SubEnemyCounter);

						selecpower.UpdateCoutners();

						selecpower.UpdaterInfo();

						buttonVideo.gameObject.SetActive(false);
						
						videoIcon.alpha = 0f;

						switch(idioma)
						{
						case 0:
							TextosVideos.text = "Congratulations, you've won a power up ";
							TextosVideos.width = 412;
							break;
						
						case 1:
							TextosVideos.text = "Enhorabuena, has ganado un power up ";
							TextosVideos.width = 412;
							break;

						case 2:
							TextosVideos.text = "Congratulazioni, hai vinto una power up ";
							TextosVideos.width = 412;
							break;

						case 3:
							TextosVideos.text = "Félicitations, vous avez gagné un power up";
							TextosVideos.width = 412;
							break;

						case 4:
							TextosVideos.text = "Поздравляем, вы выиграли включения питания";
							TextosVideos.width = 412;
							break;
						
						case 5:
							TextosVideos.text = "恭喜你，你已经赢得了电 ";
							TextosVideos.width = 412;
							break;

						case 6:
							TextosVideos.text = "おめでとう、あなたはパワーアップを獲得した ";
							TextosVideos.width = 412;
							break;

						case 7:
							TextosVideos.text = "Parabéns, você ganhou um power up ";
							TextosVideos.width = 412;
							break;

						case 8:
							TextosVideos.text = "Nun, haben Sie einen Power-up gewonnen";
							TextosVideos.width = 412;
							break;

						}

						break;
					
					
					case 3:

						// Same steps as case 0 with SizeEnemyCounter saved under "sizepower".
						manager.SizeEnemyCounter++;

						PlayerPrefs.SetInt("sizepower",manager.SizeEnemyCounter);

						selecpower.UpdateCoutners();

						selecpower.UpdaterInfo();

						buttonVideo.gameObject.SetActive(false);
						
						videoIcon.alpha = 0f;

						switch(idioma)
						{
						case 0:
							TextosVideos.text = "Congratulations, you've won a power up ";
							TextosVideos.width = 412;
							break;
						
						case 1:
							TextosVideos.text = "Enhorabuena, has ganado un power up ";
							TextosVideos.width = 412;
							break;

						case 2:
							TextosVideos.text = "Congratulazioni, hai vinto una power up ";
							TextosVideos.width = 412;
							break;

						case 3:
							TextosVideos.text = "Félicitations, vous avez gagné un power up";
							TextosVideos.width = 412;
							break;

						case 4:
							TextosVideos.text = "Поздравляем, вы выиграли включения питания";
							TextosVideos.width = 412;
							break;
						
						case 5:
							TextosVideos.text = "恭喜你，你已经赢得了电 ";
							TextosVideos.width = 412;
							break;

						case 6:
							TextosVideos.text = "おめでとう、あなたはパワーアップを獲得した ";
							TextosVideos.width = 412;
							break;

						case 7:
							TextosVideos.text = "Parabéns, você ganhou um power up ";
							TextosVideos.width = 412;
							break;

						case 8:
							TextosVideos.text = "Nun, haben Sie einen Power-up gewonnen";
							TextosVideos.width = 412;
							break;

						}

						break;
					
					
					case 4:
						
						// Dots go through GameController instead of a counter saved here. The icon
						// is not touched because it has been at alpha 0 since Start.
						gc.UpdateDots(30);

						buttonVideo.gameObject.SetActive(false);
						
						switch(idioma)
						{
						case 0:
							TextosVideos.text = "Congratulations, you've won a 30 Dots ";
							TextosVideos.width = 412;
							break;
						
						case 1:
							TextosVideos.text = "Enhorabuena, has ganado 30 Dots ";
							TextosVideos.width = 412;
							break;

						case 2:
							TextosVideos.text = "Congratulazioni, hai vinto 30 Dots ";
							TextosVideos.width = 412;
							break;

						case 3:
							TextosVideos.text = "Félicitations, vous avez gagné 30 Dots";
							TextosVideos.width = 412;
							break;

						case 4:
							TextosVideos.text = "Ну, вы выиграли 30 Dots";
							TextosVideos.width = 412;
							break;
						
						case 5:
							TextosVideos.text = "好吧，你赢了30点";
							TextosVideos.width = 412;
							break;

						case 6:
							TextosVideos.text = "さて、あなたは30ドットを獲得した";
							TextosVideos.width = 412;
							break;

						case 7:
							TextosVideos.text = "Bem, você já ganhou 30 Dots ";
							TextosVideos.width = 412;
							break;

						case 8:
							TextosVideos.text = "Nun, Sie haben 30 Dots gewonnen";
							TextosVideos.width = 412;
							break;

						}

						break;
					}

					break;
					
				// Skipped and Failed pay nothing and leave the video button active, so the same
				// reward can be tried again.
				case ShowResult.Skipped:
					break;
					
				case ShowResult.Failed:
					break;
				}

			}
		});
	}

	/// <summary>
	/// Grants the power-up in rndGift and starts the next five-minute wait. Every case does the
	/// same steps with its own counter and pref key. It stamps olddate with now and saves it, adds
	/// one to the counter and saves it, refreshes SelectionPowerUps, and hides the gift button and
	/// icon. It then sets the label, saves GivemeGift as 1, clears OneGift and schedules a local
	/// notification. rndGift is only ever 0 to 3, so one case always runs.
	/// </summary>
	public void GetGift()
	{
		switch (rndGift) 
		{
		
		case 0:

			// Saved as a ToBinary string, the format Start parses back with FromBinary.
			olddate = System.DateTime.Now;

			PlayerPrefs.SetString("time", olddate.ToBinary().ToString());

			// The counter is saved right after the increment so the power-up survives a restart.
			manager.ShieldCounter++;

			PlayerPrefs.SetInt("shieldpower",manager.ShieldCounter);

			selecpower.UpdateCoutners();

			selecpower.UpdaterInfo();

			giftButton.gameObject.SetActive (false);

			powerIcon.alpha = 0f;

			switch (idioma) 
			{
			
			case 0:
				// Shows the full five minutes because olddate was just reset. On the next frame
				// Update takes over with 5 - 0.
				TextosNiveles.text = "Next Gift in 5 minutes!";
				break;
			
			case 1:
				TextosNiveles.text = "Siguiente regalo en 5 minutos!";
				break;
			
			case 2:
				TextosNiveles.text = "Prossimo regalo in 5 minuti!";
				break;

			case 3:
				TextosNiveles.text = "Prochain cadeau en 5 minutes!";
				break;

			case 4:
				TextosNiveles.text = "Следующая подарок в 5 минут!";
				break;

			case 5:
				TextosNiveles.text = "接下来的礼物在5分钟内!";
				break;

			case 6:
				TextosNiveles.text = "5分で次の贈り物!";
				break;

			case 7:
				TextosNiveles.text = "Próximo presente em 5 minutos!";
				break;

			case 8:
				TextosNiveles.text = "Nächste Geschenk in 5 Minuten!";
				break;

			}
			
			// Saved at once, so Awake restores the waiting state after a restart.
			GivemeGift = 1;

			PlayerPrefs.SetInt("gift",GivemeGift);

			// Re-arms the unlock in Update. Without this, OneGift would stay true from the
			// previous unlock and the next gift would not appear during this session.
			OneGift = false;

			switch (idioma) {
			
			case 0:
				// Schedules a reminder with the localized message and a delay argument of 300.
				// Update cancels all pending local notifications when the in-game wait ends.
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Come Back, have a gift for you!", 300);
				break;
			
			case 1:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Vuelve, tenemos un regalo para ti!", 300);
				break;
			
			case 2:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Ritorno! avere un regalo per voi!", 300);
				break;

			case 3:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Reviens! avoir un cadeau pour vous!", 300);
				break;

			case 4:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Вернись! есть для тебя подарок!", 300);
				break;
			
			case 5:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "回来! 有礼物送给你!", 300);
				break;

			case 6:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "戻ってくる! あなたのための贈り物を持っている!", 300);
				break;

			case 7:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Voltar! tenho um presente para você!", 300);
				break;

			case 8:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Komm zurück! haben ein Geschenk für Sie!", 300);
				break;
			
			}
			break;
		
		// Same steps as case 0 with SlowCounter saved under "slowpower".
		case 1:

			olddate = System.DateTime.Now;

			PlayerPrefs.SetString("time", olddate.ToBinary().ToString());

			manager.SlowCounter++;

			PlayerPrefs.SetInt("slowpower",manager.SlowCounter);

			selecpower.UpdateCoutners();

			selecpower.UpdaterInfo();

			giftButton.gameObject.SetActive (false);
			
			powerIcon.alpha = 0f;

			switch (idioma) 
			{
			
			case 0:
				TextosNiveles.text = "Next Gift in 5 minutes!";
				break;
			
			case 1:
				TextosNiveles.text = "Siguiente regalo en 5 minutos!";
				break;
			
			case 2:
				TextosNiveles.text = "Prossimo regalo in 5 minuti!";
				break;

			case 3:
				TextosNiveles.text = "Prochain cadeau en 5 minutes!";
				break;

			case 4:
				TextosNiveles.text = "Следующая подарок в 5 минут!";
				break;

			case 5:
				TextosNiveles.text = "接下来的礼物在5分钟内!";
				break;

			case 6:
				TextosNiveles.text = "5分で次の贈り物!";
				break;

			case 7:
				TextosNiveles.text = "Próximo presente em 5 minutos!";
				break;

			case 8:
				TextosNiveles.text = "Nächste Geschenk in 5 Minuten!";
				break;
			
			}
			
			GivemeGift = 1;

			PlayerPrefs.SetInt("gift",GivemeGift);

			OneGift = false;

			switch (idioma) {
			
			case 0:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Come Back, have a gift for you!", 300);
				break;
			
			case 1:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Vuelve, tenemos un regalo para ti!", 300);
				break;
			
			case 2:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Ritorno! avere un regalo per voi!", 300);
				break;

			case 3:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Reviens! avoir un cadeau pour vous!", 300);
				break;

			case 4:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Вернись! есть для тебя подарок!", 300);
				break;
			
			case 5:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "回来! 有礼物送给你!", 300);
				break;

			case 6:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "戻ってくる! あなたのための贈り物を持っている!", 300);
				break;

			case 7:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Voltar! tenho um presente para você!", 300);
				break;

			case 8:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Komm zurück! haben ein Geschenk für Sie!", 300);
				break;
			
			}
			break;
		
		// Same steps as case 0 with SubEnemyCounter saved under "subdpower".
		case 2:

			olddate = System.DateTime.Now;

			PlayerPrefs.SetString("time", olddate.ToBinary().ToString());

			manager.SubEnemyCounter++;

			PlayerPrefs.SetInt("subdpower",manager.SubEnemyCounter);

			selecpower.UpdateCoutners();

			selecpower.UpdaterInfo();

			giftButton.gameObject.SetActive (false);
			
			powerIcon.alpha = 0f;

			switch (idioma) 
			{
			
			case 0:
				TextosNiveles.text = "Next Gift in 5 minutes!";
				break;
			
			case 1:
				TextosNiveles.text = "Siguiente regalo en 5 minutos!";
				break;
			
			case 2:
				TextosNiveles.text = "Prossimo regalo in 5 minuti!";
				break;

			case 3:
				TextosNiveles.text = "Prochain cadeau en 5 minutes!";
				break;

			case 4:
				TextosNiveles.text = "Следующая подарок в 5 минут!";
				break;

			case 5:
				TextosNiveles.text = "接下来的礼物在5分钟内!";
				break;

			case 6:
				TextosNiveles.text = "5分で次の贈り物!";
				break;

			case 7:
				TextosNiveles.text = "Próximo presente em 5 minutos!";
				break;

			case 8:
				TextosNiveles.text = "Nächste Geschenk in 5 Minuten!";
				break;
			
			}
			
			GivemeGift = 1;

			PlayerPrefs.SetInt("gift",GivemeGift);

			OneGift = false;

			switch (idioma) {
			
			case 0:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Come Back, have a gift for you!", 300);
				break;
			
			case 1:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Vuelve, tenemos un regalo para ti!", 300);
				break;
			
			case 2:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Ritorno! avere un regalo per voi!", 300);
				break;

			case 3:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Reviens! avoir un cadeau pour vous!", 300);
				break;

			case 4:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Вернись! есть для тебя подарок!", 300);
				break;
			
			case 5:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "回来! 有礼物送给你!", 300);
				break;

			case 6:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "戻ってくる! あなたのための贈り物を持っている!", 300);
				break;

			case 7:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Voltar! tenho um presente para você!", 300);
				break;

			case 8:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Komm zurück! haben ein Geschenk für Sie!", 300);
				break;
			
			}
			break;
		
		// Same steps as case 0 with SizeEnemyCounter saved under "sizepower".
		case 3:

			olddate = System.DateTime.Now;
			
			PlayerPrefs.SetString("time", olddate.ToBinary().ToString());

			manager.SizeEnemyCounter++;

			PlayerPrefs.SetInt("sizepower",manager.SizeEnemyCounter);

			selecpower.UpdateCoutners();

			selecpower.UpdaterInfo();

			giftButton.gameObject.SetActive (false);
			
			powerIcon.alpha = 0f;

			switch (idioma) 
			{
			
			case 0:
				TextosNiveles.text = "Next Gift in 5 minutes!";
				break;
			
			case 1:
				TextosNiveles.text = "Siguiente regalo en 5 minutos!";
				break;
			
			case 2:
				TextosNiveles.text = "Prossimo regalo in 5 minuti!";
				break;

			case 3:
				TextosNiveles.text = "Prochain cadeau en 5 minutes!";
				break;

			case 4:
				TextosNiveles.text = "Следующая подарок в 5 минут!";
				break;

			case 5:
				TextosNiveles.text = "接下来的礼物在5分钟内!";
				break;

			case 6:
				TextosNiveles.text = "5分で次の贈り物!";
				break;

			case 7:
				TextosNiveles.text = "Próximo presente em 5 minutos!";
				break;

			case 8:
				TextosNiveles.text = "Nächste Geschenk in 5 Minuten!";
				break;
			
			}
			
			GivemeGift = 1;

			PlayerPrefs.SetInt("gift",GivemeGift);

			OneGift = false;

			switch (idioma) {
			
			case 0:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Come Back, have a gift for you!", 300);
				break;
			
			case 1:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Vuelve, tenemos un regalo para ti!", 300);
				break;
			
			case 2:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Ritorno! avere un regalo per voi!", 300);
				break;

			case 3:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Reviens! avoir un cadeau pour vous!", 300);
				break;

			case 4:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Вернись! есть для тебя подарок!", 300);
				break;
			
			case 5:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "回来! 有礼物送给你!", 300);
				break;

			case 6:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "戻ってくる! あなたのための贈り物を持っている!", 300);
				break;

			case 7:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Voltar! tenho um presente para você!", 300);
				break;

			case 8:
				lastNotificationId = SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification ("The Empty", "Komm zurück! haben ein Geschenk für Sie!", 300);
				break;
			
			}
			break;
		}
	}
}
