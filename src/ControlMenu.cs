/*
 * Drives the main menu. Awake starts Unity Ads, Start connects Google Play services, and Update
 * fades the options and shop panels toward whatever visibility the button handlers last set. The
 * buttons play a bell sound and give a scene name to the Transition, open leaderboards or
 * achievements, or add five of a power-up to the Singleton manager's counters and save them to
 * PlayerPrefs. Others open mail, share or web links. The connection callback is subscribed in
 * Start and removed in OnDestroy, so the static event keeps no reference to a destroyed menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ControlMenu : MonoBehaviour {

	public UIPanel OptionsPanel;
	public UIPanel ShopPanel;
	bool GoOptions;
	bool GoShop;
	public Transition tr;
	Singleton manager;
	public UILabel labelVersion;


	void Awake()
	{
		string gameId = "YOUR_UNITY_ADS_GAME_ID";
		if (Advertisement.isSupported) { // Check if UnityAds is supported on the device where it is running.
			Advertisement.allowPrecache = true;
			Advertisement.Initialize (gameId,false); // Initialize Unity Ads using the provided Game ID.
		} 
		else{
			Debug.Log ("Platform not supported");
		}
	}

	// Use this for initialization
	void Start () 
	{
		if(manager == null){
			// Looked up by the GameObject name Manager. It must exist, because labelVersion reads
			// its VersionGame just after.
			manager = GameObject.Find("Manager").GetComponent<Singleton>();
		}
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		SA_Singleton<GooglePlayConnection>.instance.connect();
		labelVersion.text = manager.VersionGame;
	}

	void OnDestroy() {
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
	}

	private void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
		// Only logs the result; neither outcome changes any menu state.
		if(result.IsSuccess) {

			Debug.Log("Connected!");

		} else {
			Debug.Log("Cnnection failed with code: " + result.code.ToString ());
		}


	}

	// Update is called once per frame
	void Update () 
	{
		if(GoOptions){
			// A Lerp factor of 0.2 each frame closes 20% of the remaining gap, so alpha 0 becomes
			// 0.2, then 0.36, then 0.488, nearing 1 without reaching it exactly.
			OptionsPanel.alpha = Mathf.Lerp(OptionsPanel.alpha, 1.0f, 0.2f);
		}
		else{
			OptionsPanel.alpha = Mathf.Lerp(OptionsPanel.alpha, 0.0f, 0.2f);
		}

		if(GoShop){
			ShopPanel.alpha = Mathf.Lerp(ShopPanel.alpha, 1.0f, 0.2f);
		}
		else{
			ShopPanel.alpha = Mathf.Lerp(ShopPanel.alpha, 0.0f, 0.2f);
		}

	}
	
	//BTN  PLAY CLICK
	public void GoPlay(){
		GameObject obj = GameObject.Find ("Bell1");
		obj.audio.Play();
		tr.sceneToChange = "Select Level";
		tr.fadedNow = true;

	}
	//OPEN OPTIONS
	public void Options()
	{
		Translator.fixchangelanguae = false;
		GoOptions = true;
	}
	//CLOSE OPTIONS
	public void CloseOptions()
	{
		Translator.fixchangelanguae = true;
		GoOptions = false;
	}
	//OPEN SHOP
	public void Shop()
	{
		GoShop = true;
	}
	//CLOSE SHOP
	public void CloseShop()
	{
		GoShop = false;
	}
	//OPEN LEADERBOARD
	public void ShowLeaderboards()
	{
		SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardById("YOUR_LEADERBOARD_ID");
	}
	//BUY SHIELD
	public void BuyShield()
	{
		manager.ShieldCounter += 5;
		// Each purchase adds five and writes the new total under its own PlayerPrefs key, so the
		// count survives restarts; for example, 3 shields become 8.
		PlayerPrefs.SetInt ("shieldpower", manager.ShieldCounter);

	}
	//BUY SLOW
	public void BuySlow()
	{
		manager.SlowCounter += 5;
		PlayerPrefs.SetInt ("slowpower", manager.SlowCounter);
	}
	//BUY SUB
	public void BuySub()
	{
		manager.SubEnemyCounter += 5;
		PlayerPrefs.SetInt ("subdpower", manager.SubEnemyCounter);
	}
	//BUY SIZE
	public void Buysize()
	{
		manager.SizeEnemyCounter += 5;
		PlayerPrefs.SetInt ("sizepower", manager.SizeEnemyCounter);
	}
	//SEND HELP
	public void SupportMail(){

		// The body carries SystemInfo.operatingSystem and manager.VersionGame ahead of the space
		// left for the user's description.
		AndroidSocialGate.SendMail("The Empty", "---------Do not REMOVE this--------\nOperating System: " + SystemInfo.operatingSystem + "\nVersion Game: " + manager.VersionGame + "\n--------Please describe your issue below:--------", "Question about The Emptyt", "info@gamestudio.example", null);
	}
	//DEVELOPER ONE TWITTER
	public void TwitterTorrira(){
		Application.OpenURL("https://twitter.com/ExampleDeveloperOne");
	}
	//DEVELOPER TWO TWITTER
	public void TwitterRenlavel(){
		Application.OpenURL("https://twitter.com/ExampleDeveloperTwo");
	}
	//OPEN FACEBOOK
	public void OpenFacebookMagic(){
		Application.OpenURL("https://www.facebook.com/ExampleGameStudio");
	}
	//OPEN TWITTER
	public void OpenTwitter()
	{
		Application.OpenURL("https://twitter.com/ExampleGameStudio");
	}
	//OPEN ACHIEVEMENTS
	public void ShowServices(){
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
	}

	public void ShareIntent(){
		AndroidSocialGate.StartShareIntent("The Empty", "try this game is awesome!", string.Empty);
	}

}
