// Stand-in for the Android native plugin: Google Play games services, in-app billing, notifications,
// mail, share and dialogs. Nothing here reaches a device or a store: achievements and scores are kept
// in memory, billing always answers unpaid, and what the device would show is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

// One kept object per manager.
public static class SA_Singleton<T> where T : MonoBehaviour {
	static T current;

	public static T instance {
		get {
			if (current == null) {
				GameObject go = new GameObject(typeof(T).Name);
				UnityEngine.Object.DontDestroyOnLoad(go);
				current = go.AddComponent<T>();
			}
			return current;
		}
	}
}

public class GooglePlayConnectionResult {
	public int code;
	public bool IsSuccess { get { return code == 0; } }
}

public class GooglePlayConnection : MonoBehaviour {
	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public void connect () {
		// Always reports success (code 0) immediately, whereas the real plugin answers after
		// trying to sign in to Google Play.
		if (ActionConnectionResultReceived != null) ActionConnectionResultReceived(new GooglePlayConnectionResult());
	}
}

public class GooglePlayManager : MonoBehaviour {
	readonly List<string> unlocked = new List<string>();
	readonly Dictionary<string, int> steps = new Dictionary<string, int>();
	readonly Dictionary<string, long> scores = new Dictionary<string, long>();

	public void UnlockAchievement (string id) {
		if (!unlocked.Contains(id)) unlocked.Add(id);
	}

	public void IncrementAchievement (string id, int count) {
		steps[id] = steps.GetValueOrDefault(id) + count;
	}

	// The leaderboard keeps a player's best score.
	public void SubmitScoreById (string id, long score) {
		scores[id] = Math.Max(score, scores.GetValueOrDefault(id));
	}

	public void ShowAchievementsUI () {
		Debug.Log("[google play] achievements: unlocked " + string.Join(", ", unlocked) + "; steps " + string.Join(", ", steps.Select(s => s.Key + " " + s.Value)));
	}

	public void ShowLeaderBoardById (string id) {
		Debug.Log("[google play] leaderboard " + id + ": " + (scores.ContainsKey(id) ? scores[id].ToString() : "no score"));
	}
}

public class GooglePurchaseTemplate {
	public string SKU;
}

public class GoogleProductTemplate {
	public string SKU;
	public string price = "";
}

public class BillingResult {
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	public BillingResult (int response, string message, string sku = null) {
		this.response = response;
		this.message = message;
		if (sku != null) purchase = new GooglePurchaseTemplate { SKU = sku };
	}

	public bool isSuccess { get { return response == 0; } }
}

public class CEvent {
	public object data;
}

public delegate void EventHandlerFunction (CEvent e);

// Each product of the stand-in's catalogue (stubs/AndroidNative/catalogue.txt) from the start, its price
// empty until the details are retrieved.
public class AndroidInventory {
	internal static readonly Dictionary<string, string> Catalogue = Read();
	internal readonly Dictionary<string, GoogleProductTemplate> products = Catalogue.ToDictionary(p => p.Key, p => new GoogleProductTemplate { SKU = p.Key });

	static Dictionary<string, string> Read () {
		using (StreamReader reader = new StreamReader(typeof(AndroidInventory).Assembly.GetManifestResourceStream("catalogue.txt"))) {
			return reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('\t')).ToDictionary(f => f[0], f => f[1]);
		}
	}

	public GoogleProductTemplate GetProductDetails (string sku) { return products[sku]; }

	// Nothing is ever bought here.
	public bool IsProductPurchased (string sku) { return false; }
}

// Answers unpaid: setup succeeds, a purchase fails and consuming an unowned product fails, each on a
// later frame, as from the device. The result actions stay open so that a test can hand in its own.
public class AndroidInAppPurchaseManager : MonoBehaviour {
	public const int Ok = 0, BillingUnavailable = 3, ItemNotOwned = 8;
	public static Action<BillingResult> ActionProductPurchased, ActionBillingSetupFinished, ActionRetrieveProducsFinished;
	public AndroidInventory inventory = new AndroidInventory();
	readonly Dictionary<string, EventHandlerFunction> listeners = new Dictionary<string, EventHandlerFunction>();

	public void addEventListener (string name, EventHandlerFunction handler) {
		listeners[name] = listeners.GetValueOrDefault(name) + handler;
	}

	public void loadStore () {
		// Setup always succeeds here; the real store answers according to the device's billing
		// service.
		Host.Later(() => Answer(ActionBillingSetupFinished, new BillingResult(Ok, "Setup successful.")));
	}

	public void retrieveProducDetails () {
		Host.Later(() => {
			foreach (KeyValuePair<string, string> p in AndroidInventory.Catalogue) inventory.products[p.Key].price = p.Value;
			Answer(ActionRetrieveProducsFinished, new BillingResult(Ok, "Inventory refresh done."));
		});
	}

	public void purchase (string sku) {
		Debug.Log("[billing] purchase " + sku);
		// Every purchase fails with response 3 and no store dialog is shown, unlike the real
		// plugin, which opens the purchase flow.
		Host.Later(() => Answer(ActionProductPurchased, new BillingResult(BillingUnavailable, "No payment can be made here.", sku)));
	}

	public void consume (string sku) {
		Host.Later(() => {
			EventHandlerFunction handler = listeners.GetValueOrDefault("on_product_consumed");
			if (handler != null) handler(new CEvent { data = new BillingResult(ItemNotOwned, "Item not owned.", sku) });
		});
	}

	static void Answer (Action<BillingResult> action, BillingResult result) {
		if (action != null) action(result);
	}
}

public class AndroidNotificationManager : MonoBehaviour {
	int lastId;
	readonly List<string> scheduled = new List<string>();

	public int ScheduleLocalNotification (string title, string message, int seconds) {
		lastId++;
		// The notification is only recorded and printed; unlike the real plugin, nothing appears
		// on the device.
		scheduled.Add("#" + lastId + " at " + DateTime.Now.AddSeconds(seconds).ToString("HH:mm:ss") + ": " + title + " - " + message);
		Debug.Log("[notification] scheduled " + scheduled.Last());
		return lastId;
	}

	public void CancelAllLocalNotifications () {
		Debug.Log("[notification] cancelled " + (scheduled.Count > 0 ? string.Join(", ", scheduled) : "none"));
		scheduled.Clear();
	}
}

public static class AndroidSocialGate {
	/// <summary>
	/// The image argument is ignored and no mail app opens; the mail is only printed.
	/// </summary>
	public static void SendMail (string caption, string message, string subject, string recipients, Texture2D image) {
		Debug.Log("[mail] " + caption + " to " + recipients + ", subject \"" + subject + "\":\n" + message);
	}

	public static void StartShareIntent (string caption, string message, string subject) {
		Debug.Log("[share] " + caption + ": " + message);
	}
}

public static class AndroidMessage {
	public static void Create (string title, string message) {
		Debug.Log("[dialog] " + title + ": " + message);
	}
}

public static class AndroidNativeUtility {
	public static void HidePreloader () {
		Debug.Log("[device] preloader hidden");
	}
}
