/*
 * Exercises the Home scene: each test starts at Home, runs 2 seconds, clicks buttons or sends
 * keys, then checks panel alphas, labels, PlayerPrefs, the Manager's counters and the printed log.
 * Purchase results are fed straight into AndroidInAppPurchaseManager.ActionProductPurchased to
 * drive the shop without a store.
 */
using UnityEngine;
using Xunit;

public class HomeTests : GameTest {
	/// <summary>
	/// Runs after the base constructor has reset the engine and cleared the prefs, so every test
	/// begins on a settled Home screen.
	/// </summary>
	public HomeTests () {
		StartAt("Home");
		Run("frames 120");
	}

	[Fact]
	public void StartLoadsProgressShowsVersionAndClearsTheFade () {
		// Dots are saved first, then the engine is reset and Home restarted, so startup loads 40
		// into the Manager.
		PlayerPrefs.SetInt("dots", 40);
		Host.Reset();
		StartAt("Home");
		Run("frames 120");
		Assert.Equal(40, Manager.Dots);
		Assert.Equal("v 1.0", Text("Version"));
		Assert.Equal(0f, Get<UIPanel>("FadePanel").alpha);
		Assert.Contains("[ads] initialised", Printed);
		Assert.Contains("Connected!", Printed);
	}

	[Fact]
	public void PlayRingsFadesToBlackAndLoadsSelectLevel () {
		// GoPlay rings the bell and fades to black: after 60 frames the fade is partway, and after
		// 180 frames Select Level has loaded.
		Run("click GoPlay", "frames 60");
		Assert.Contains("[sound] bell1", Printed);
		Assert.InRange(Get<UIPanel>("FadePanel").alpha, 0.5f, 0.98f);
		Run("frames 120");
		Assert.Equal("Select Level", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsAndShopPanelsFadeInAndOut () {
		// Both panels fade fully in within 30 frames and fully out within 30 frames of closing.
		Run("click Options", "click Shop", "frames 30");
		Assert.True(Get<UIPanel>("OptionsPanel").alpha > 0.99f);
		Assert.True(Get<UIPanel>("ShopPanel").alpha > 0.99f);
		Run("click CloseOptions", "click CloseShop", "frames 30");
		Assert.True(Get<UIPanel>("OptionsPanel").alpha < 0.01f);
		Assert.True(Get<UIPanel>("ShopPanel").alpha < 0.01f);
	}

	[Fact]
	public void LanguageRelabelsEveryLabelSavesItAndOtherScenesFollow () {
		// Choosing Spanish relabels the open scene and saves idioma as 1, and Select Level, loaded
		// afterwards, starts in Spanish.
		Run("click Options", "click I_Spain");
		Assert.Equal("Opciones", Text("OptionsTitle"));
		Assert.Equal("Tienda", Text("ShopTitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("idioma"));
		Host.LoadScene("Select Level");
		Run("frames 2");
		Assert.Equal("Selecciona nivel", Text("Title"));
		Assert.Equal("Jugar", Text("TextButton"));
	}

	[Fact]
	public void LanguageButtonsAreIgnoredOnceOptionsAreClosed () {
		// A language button clicked with Options closed changes nothing and saves nothing; once
		// Options is reopened it works.
		Run("click Options", "click CloseOptions", "click I_Aleman");
		Assert.Equal("Options", Text("OptionsTitle"));
		Assert.False(PlayerPrefs.HasKey("idioma"));
		Run("click Options", "click I_Aleman");
		Assert.Equal("Optionen", Text("OptionsTitle"));
	}

	[Fact]
	public void BuyButtonsAddFiveAndSave () {
		// Each buy adds 5, so clicking BuySub twice gives 10, and the Manager's counter matches
		// the saved value.
		Run("click BuyShield", "click BuySlow", "click BuySub", "click Buysize", "click BuySub");
		Assert.Equal(5, PlayerPrefs.GetInt("shieldpower"));
		Assert.Equal(5, PlayerPrefs.GetInt("slowpower"));
		Assert.Equal(10, PlayerPrefs.GetInt("subdpower"));
		Assert.Equal(5, PlayerPrefs.GetInt("sizepower"));
		Assert.Equal(10, Manager.SubEnemyCounter);
	}

	[Fact]
	public void PacksShowPricesAndStockAndAnUnpaidPurchaseFails () {
		Assert.Equal("0,99$", Text("PriceShield"));
		Assert.Equal("0", Text("StockShield"));
		// Compra3 starts a purchase that fails, leaving the shield count at 0.
		Run("click Compra3", "frames 2");
		Assert.Contains("[dialog] Product Purchase Failed", Printed);
		Assert.Equal(0, Manager.ShieldCounter);
	}

	[Fact]
	public void APaidPackAddsFiveOnceAndIsConsumed () {
		BillingResult paid = new BillingResult(AndroidInAppPurchaseManager.Ok, "paid", "com.pelratra.slow");
		// The same paid result delivered twice still adds 5 only once.
		AndroidInAppPurchaseManager.ActionProductPurchased(paid);
		AndroidInAppPurchaseManager.ActionProductPurchased(paid);
		Assert.Equal(5, PlayerPrefs.GetInt("slowpower"));
		Assert.Equal("5", Text("StockSlow"));
		Run("frames 2");
		// The stand-in store owns nothing, so it answers the consume with a failure.
		Assert.Contains("[dialog] Product Cousume Failed: 8", Printed);
	}

	[Fact]
	public void LeaderboardAndAchievementsScreensShowWhatIsKept () {
		// A submitted score and an unlocked achievement both appear when their screens are shown.
		SA_Singleton<GooglePlayManager>.instance.SubmitScoreById("YOUR_LEADERBOARD_ID", 42);
		SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("The_King");
		Run("click ShowLeaderboards", "click ShowServices");
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 42", Printed);
		Assert.Contains("unlocked The_King", Printed);
	}

	[Fact]
	public void SupportMailCarriesOsAndVersionAndShareSends () {
		// The support mail body carries the device's operating system and the game version;
		// sharing prints its message.
		Run("click SupportMail", "click ShareIntent");
		Assert.Contains("Operating System: " + SystemInfo.operatingSystem + "\nVersion Game: v 1.0", Printed);
		Assert.Contains("[share] The Empty: try this game is awesome!", Printed);
	}

	[Fact]
	public void SocialLinksOpenTheirAddresses () {
		// Each of the four social buttons prints the address it opens.
		Run("click TwitterTorrira", "click TwitterRenlavel", "click OpenFacebookMagic", "click OpenTwitter");
		Assert.Contains("[open] https://twitter.com/ExampleDeveloperOne", Printed);
		Assert.Contains("[open] https://twitter.com/ExampleDeveloperTwo", Printed);
		Assert.Contains("[open] https://www.facebook.com/ExampleGameStudio", Printed);
		Assert.Contains("[open] https://twitter.com/ExampleGameStudio", Printed);
	}

	[Theory]
	[InlineData("Escape")]
	[InlineData("Menu")]
	[InlineData("Home")]
	public void BackMenuAndHomeKeysQuit (string key) {
		// The quit flag stays false for 5 frames and becomes true one frame after each of these
		// keys.
		Run("frames 5");
		Assert.False(Host.HasQuit);
		Run("key " + key, "frames 1");
		Assert.True(Host.HasQuit);
	}
}
