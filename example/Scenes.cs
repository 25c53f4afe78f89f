// The host's part: what the game's scene files would hold, built in code. Objects are named and
// tagged as the scripts find them, public fields are wired as the Inspector would, and buttons call
// the public method they are wired to. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code and holds the click tables that Program reads; all of its
/// state is static and is replaced on every Build.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Scene names that run the game with a hero named after the scene with its first letter
	/// capitalised, so "hexagon" gives the hero "Hexagon".
	/// </summary>
	public static readonly string[] ShapeLevels = { "hexagon", "triangle", "diamon", "octagon", "pentagon", "circle", "star", "clover", "form" };
	/// <summary>
	/// Maps a button name to every button made with that name, in creation order, because names can
	/// repeat within a scene.
	/// </summary>
	public static readonly Dictionary<string, List<UIButton>> Buttons = new Dictionary<string, List<UIButton>>();
	/// <summary>
	/// Holds the click action of each wired button; a button made with a null method has no entry
	/// here.
	/// </summary>
	public static readonly Dictionary<UIButton, Action> Clicks = new Dictionary<UIButton, Action>();
	/// <summary>
	/// Carousel selection for the "pick" command, set only while Select Level is loaded.
	/// </summary>
	public static Action<string> Pick;

	/// <summary>
	/// Called through Host.SceneLoader with the scene's name to create that scene's objects.
	/// </summary>
	public static void Build (string scene) {
		// The tables are cleared first so that buttons of the previous scene no longer answer
		// clicks or appear in Show.
		Buttons.Clear();
		Clicks.Clear();
		Pick = null;
		// Both bell sources are made in every scene, ahead of the scene's own objects.
		Make("Bell1").AddComponent<AudioSource>().clip = new AudioClip { name = "bell1" };
		Make("Bell3").AddComponent<AudioSource>().clip = new AudioClip { name = "bell3" };
		// "GamePlay" uses the hero "Cube", a name in ShapeLevels uses its capitalised name, and
		// any other name throws ArgumentException.
		if (scene == "Home") Home();
		else if (scene == "Select Level") SelectLevel();
		else if (scene == "GamePlay") GamePlay("Cube");
		else if (ShapeLevels.Contains(scene)) GamePlay(char.ToUpper(scene[0]) + scene.Substring(1));
		else throw new ArgumentException("no scene " + scene);
	}

	static void Home () {
		Add<Singleton>("Manager").TheCube = true;
		ControlMenu menu = Add<ControlMenu>("Menu");
		// The options and shop panels start fully transparent at alpha 0.
		menu.OptionsPanel = Add<UIPanel>("OptionsPanel");
		menu.OptionsPanel.alpha = 0f;
		menu.ShopPanel = Add<UIPanel>("ShopPanel");
		menu.ShopPanel.alpha = 0f;
		// Each scene that fades gets its own Transition object with its own FadePanel.
		menu.tr = Fade();
		menu.labelVersion = Add<UILabel>("Version");
		// Each name is used both as the button's name and as the ControlMenu method that its click
		// sends.
		foreach (string method in new[] { "GoPlay", "Options", "CloseOptions", "Shop", "CloseShop", "BuyShield", "BuySlow", "BuySub", "Buysize",
			"ShowLeaderboards", "ShowServices", "SupportMail", "ShareIntent", "TwitterTorrira", "TwitterRenlavel", "OpenFacebookMagic", "OpenTwitter" }) {
			Button(method, menu, method);
		}
		// The texts go in the order Translated assigns them: English, Spanish, Italian, French,
		// Russian, Chinese, Japanese, Portuguese, German; the options title's translator is the
		// target of the language buttons below.
		Translator options = Translated("OptionsTitle", "Options", "Opciones", "Opzioni", "Options", "Настройки", "选项", "オプション", "Opções", "Optionen");
		Translated("ShopTitle", "Shop", "Tienda", "Negozio", "Boutique", "Магазин", "商店", "ショップ", "Loja", "Laden");
		// Each language button sends its own name as a method to the object that holds the options
		// title.
		foreach (string method in new[] { "I_English", "I_Spain", "I_Italiano", "I_Frances", "I_Ruso", "I_Chino", "I_Japones", "I_Portugues", "I_Aleman" }) {
			Button(method, options, method);
		}
		// The prices precio1 to precio5 are wired to the size, sub, shield, slow and extra labels,
		// in that order.
		ShopControl shop = Add<ShopControl>("ShopControl");
		shop.precio1 = Add<UILabel>("PriceSize");
		shop.precio2 = Add<UILabel>("PriceSub");
		shop.precio3 = Add<UILabel>("PriceShield");
		shop.precio4 = Add<UILabel>("PriceSlow");
		shop.precio5 = Add<UILabel>("PriceExtra");
		shop.StockSize = Add<UILabel>("StockSize");
		shop.stockSub = Add<UILabel>("StockSub");
		shop.stockShield = Add<UILabel>("StockShield");
		shop.stockSlow = Add<UILabel>("StockSlow");
		// The four purchase buttons send Compra1 to Compra4 to the ShopControl object.
		foreach (string method in new[] { "Compra1", "Compra2", "Compra3", "Compra4" }) Button(method, shop, method);
		Make("CloseAndroid").AddComponent<CloseAndroid>();
	}

	static void SelectLevel () {
		SelectLevelControl select = Add<SelectLevelControl>("SelectLevel");
		// This AudioSource lets the select script play the three swipe clips.
		select.gameObject.AddComponent<AudioSource>();
		select.audios = new[] { new AudioClip { name = "swipe1" }, new AudioClip { name = "swipe2" }, new AudioClip { name = "swipe3" } };
		select.tr = Fade();
		UICenterOnChild carousel = Add<UICenterOnChild>("Carousel");
		// Eleven sprites become children of the carousel, where index 0 is the box and index 10 is
		// the "coming" placeholder, and the fields below take them by index.
		UI2DSprite[] shapes = new[] { "box_texture", "Hexagon", "Traingle", "Rombo", "Octagono", "pentagono", "circulo", "Estrella", "trevol", "forma", "coming" }
			.Select(name => Add<UI2DSprite>(name, carousel.transform)).ToArray();
		select.box = shapes[0];
		select.hexagono = shapes[1];
		select.trinagulo = shapes[2];
		select.rombo = shapes[3];
		select.octagono = shapes[4];
		select.pentagono = shapes[5];
		select.circulo = shapes[6];
		select.estrella = shapes[7];
		select.trevol = shapes[8];
		select.forma = shapes[9];
		select.interrogante = shapes[10];
		// The carousel starts centred on the box.
		carousel.centeredObject = shapes[0].gameObject;
		select.coc = carousel;
		select.TextButton = Add<UILabel>("TextButton");
		select.TextPriceLevel = Add<UILabel>("TextPriceLevel");
		select.TextMiCantidad = Add<UILabel>("TextMiCantidad");
		Translated("Title", "Select Level", "Selecciona nivel", "Seleziona livello", "Choisir le niveau", "Выбор уровня", "选择关卡", "レベル選択", "Escolher nível", "Level wählen");
		Button("Play", select, "Play");
		Button("GoHome", select, "GoHome");
		// The carousel's finish centres a child and plays the random sound.
		Pick = name => {
			UI2DSprite child = shapes.FirstOrDefault(s => s.name == name);
			if (child == null) {
				Console.WriteLine("no shape " + name + "; the carousel holds " + string.Join(", ", shapes.Select(s => s.name)));
				return;
			}
			carousel.centeredObject = child.gameObject;
			Host.Send(select.gameObject, "RandomSound");
		};
	}

	static void GamePlay (string heroName) {
		GameController gc = Add<GameController>("GameController");
		PowerUpController power = Add<PowerUpController>("PowerUp");
		DoorController door = Add<DoorController>("Door");

		// The main camera sits 10 units back with orthographic size 8, and the MainCamera tag is
		// what Camera.main looks for.
		Camera main = Add<Camera>("Main Camera", null, new Vector3(0f, 0f, -10f));
		main.gameObject.tag = "MainCamera";
		main.orthographicSize = 8f;
		// The shadow renderer on the main camera is set to the stencil-buffer backend.
		main.gameObject.AddComponent<ShadowVolumeRenderer>().Backend = ShadowVolumeBackend.StencilBuffer;
		// The blur camera copies the main camera's position and size.
		gc.BlurCamera = Add<Camera>("BlurCamera", null, new Vector3(0f, 0f, -10f)).gameObject;
		gc.BlurCamera.GetComponent<Camera>().orthographicSize = 8f;
		// The viewport camera sits far off at x 100, with its corners at (-4, 8) and (4, 6).
		UIViewport viewport = Add<UIViewport>("ViewportCamera", null, new Vector3(100f, 0f, -10f));
		viewport.topLeft = Make("ViewportTopLeft", null, new Vector3(-4f, 8f, 0f)).transform;
		viewport.bottomRight = Make("ViewportBottomRight", null, new Vector3(4f, 6f, 0f)).transform;

		gc.WallsMaster = Make("WallsMaster");
		// Each side vector times 4.1 puts a wall at ±4.1 on x or y. Side walls are 0.2 wide and
		// 8.4 tall, and the top and bottom walls the reverse, so the 4.1 + 0.1 outer edge meets
		// the 8.4 / 2 half-length at each corner. Every wall is tagged Boundary.
		foreach (Vector3 side in new[] { new Vector3(-1f, 0f, 0f), new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 0f), new Vector3(0f, -1f, 0f) }) {
			Box("Walls", gc.WallsMaster.transform, side * 4.1f, side.x != 0f ? new Vector3(0.2f, 8.4f, 1f) : new Vector3(8.4f, 0.2f, 1f)).tag = "Boundary";
		}
		gc.shadow = Make("WallsShadow");
		// The background lies behind the play area at z 5 and spans 20 by 20.
		Box("Background", null, new Vector3(0f, 0f, 5f), new Vector3(20f, 20f, 1f));

		// The hero starts at the origin at half scale and is tagged Player.
		GameObject hero = Box(heroName, null, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
		hero.tag = "Player";
		hero.AddComponent<Rigidbody>();
		hero.AddComponent<AudioSource>().clip = new AudioClip { name = "explosion" };
		ControlCube cube = hero.AddComponent<ControlCube>();
		cube.speed = 0.3f;
		cube.Maxspeed = 5f;
		DestroyByContact contact = hero.AddComponent<DestroyByContact>();
		contact.explosion = Make("Explosion");
		// One Explosion object serves as both the enemy explosion and the player explosion.
		contact.playerExplosion = contact.explosion;
		contact.power = power;
		// Four enemies start at the corners (±2.5, ±2.5), each moving at speed 2.73 with its own
		// transform as its enemy field.
		foreach (Vector3 corner in new[] { new Vector3(-2.5f, 2.5f, 0f), new Vector3(2.5f, 2.5f, 0f), new Vector3(-2.5f, -2.5f, 0f), new Vector3(2.5f, -2.5f, 0f) }) {
			GameObject enemy = Box("Enemy", null, corner, new Vector3(0.7f, 0.7f, 0.7f));
			enemy.tag = "Enemy";
			enemy.AddComponent<Rigidbody>();
			EnemyControls controls = enemy.AddComponent<EnemyControls>();
			controls.enemy = enemy.transform;
			controls.speed = 2.73f;
		}
		// The shield starts with its renderer and collider off and as a trigger, and RotateShield
		// ties it to the hero with speed 180.
		GameObject shield = Box("ShieldMesh", null, Vector3.zero, new Vector3(0.9f, 0.9f, 0.9f));
		shield.GetComponent<MeshRenderer>().enabled = false;
		shield.GetComponent<Collider>().enabled = false;
		shield.GetComponent<Collider>().isTrigger = true;
		RotateShield rotate = shield.AddComponent<RotateShield>();
		rotate.hero = hero.transform;
		rotate.speed = 180f;
		Make("Rombo");

		// Four waypoints tagged Waypoints sit 2.5 from the centre on each axis, midway between the
		// enemy corners.
		foreach (Vector3 point in new[] { new Vector3(0f, 2.5f, 0f), new Vector3(0f, -2.5f, 0f), new Vector3(-2.5f, 0f, 0f), new Vector3(2.5f, 0f, 0f) }) {
			Make("Waypoint", null, point).tag = "Waypoints";
		}
		// The door starts with a Y scale of 0, which is the scale DoorController.Close tweens it
		// back to.
		door.transform.localScale = new Vector3(1f, 0f, 1f);
		door.PowerUp = power.gameObject;
		door.gc = gc;
		door.powerControler = power;
		// The power-up dot is parked at z 550 at scale 0.4 until it is needed.
		power.transform.position = new Vector3(0f, 0f, 550f);
		power.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		// The sprite starts at alpha 0, so the dot stays invisible until Close tweens its colour
		// to alpha 1.
		power.gameObject.AddComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0f);
		power.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		power.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "dot" };
		power.doors = door;
		power.gc = gc;

		gc.counterLabel = Add<UILabel>("Score");
		gc.BestLabel = Add<UILabel>("BestScore");
		// The best and final score labels stay hidden until game over.
		gc.BestLabel.enabled = false;
		gc.scorefinal = Add<UILabel>("FinalScore");
		gc.scorefinal.enabled = false;
		gc.CountDownLabel = Add<UILabel>("CountDown");
		gc.DotsLabel = Add<UILabel>("Dots");
		gc.punto1 = Make("Punto1");
		gc.punto2 = Make("Punto2");
		gc.punto3 = Make("Punto3");
		gc.negra = Add<UI2DSprite>("Negra");
		gc.gameoverPanel = Add<UIPanel>("GameOverPanel");
		gc.gameoverPanel.alpha = 0f;
		gc.EveryPlayPanel = Add<UIPanel>("EveryPlayPanel");
		// Jugar is the only play button shown at start; Play, both GoHome buttons and GoPause2 are
		// made inactive.
		gc.buttonJugar = Button("Jugar", gc, "Jugar").gameObject;
		gc.buttonPlay = Hidden(Button("Play", gc, "Play"));
		gc.buttonExit = Hidden(Button("GoHome", gc, "GoHome"));
		// Two hidden GoHome buttons exist, exit and buttonExit, and Click uses whichever of them
		// is first enabled and active.
		gc.exit = Hidden(Button("GoHome", gc, "GoHome"));
		gc.continuebutton = Hidden(Button("GoPause2", gc, "GoPause2"));
		Button("GoPause", gc, "GoPause");
		gc.RecordButton = Button("StartRecord", gc, "StartRecord");
		Button("FaceCamToggle", gc, "FaceCamToggle");
		// The face cam's own button: GameController keeps the face cam's on/off state in its isEnabled.
		gc.FaceCamButton = Button("FaceCam", gc, null);
		Button("ShowEveryPlay", gc, "ShowEveryPlay");
		// The button is named Compartir but sends Share.
		Button("Compartir", gc, "Share");
		Translated("PausedText", "Paused", "Pausa", "Pausa", "Pause", "Пауза", "暂停", "一時停止", "Pausa", "Pause");

		power.b_shield = Button("ActivateShield", power, "ActivateShield");
		// The button name and the method differ here: ActivateSlow sends ActivateSlowMotion.
		power.b_slowmotion = Button("ActivateSlow", power, "ActivateSlowMotion");
		power.b_sizenemy = Button("ActivateSizeEnemy", power, "ActivateSizeEnemy");
		power.b_subenemy = Button("ActivateSubEnemy", power, "ActivateSubEnemy");
		// SelectionPowerUps sits on the slow-motion button's object and gets the same four buttons
		// as PowerUpController.
		SelectionPowerUps selection = power.b_slowmotion.gameObject.AddComponent<SelectionPowerUps>();
		power.selecpower = selection;
		selection.b_shield = power.b_shield;
		selection.b_slowmotion = power.b_slowmotion;
		selection.b_sizenemy = power.b_sizenemy;
		selection.b_subenemy = power.b_subenemy;
		selection.countershield = Add<UILabel>("CounterShield");
		selection.counterSlow = Add<UILabel>("CounterSlow");
		selection.counterSize = Add<UILabel>("CounterSize");
		selection.countersub = Add<UILabel>("CounterSub");
		// PowerDotsManager gets its own four buttons under different names, each sending a method
		// of the same name.
		PowerDotsManager dots = Add<PowerDotsManager>("PowerDots");
		dots.b_shield = Button("ShieldPower", dots, "ShieldPower");
		dots.b_slowmotion = Button("SlowMotion", dots, "SlowMotion");
		dots.b_sizenemy = Button("Size", dots, "Size");
		dots.b_subenemy = Button("SubEnemy", dots, "SubEnemy");

		// The gift and the rewarded video sit on the two promotion panels that game over shows.
		gc.promo1 = Hidden(Make("Promo1"));
		gc.promo2 = Hidden(Make("Promo2"));
		Promotions promotions = Add<Promotions>("Promotions");
		promotions.TextosNiveles = Add<UILabel>("TextosNiveles", gc.promo1.transform);
		promotions.giftButton = Button("GetGift", promotions, "GetGift", gc.promo1.transform);
		promotions.powerIcon = Add<UISprite>("PowerIcon", gc.promo1.transform);
		promotions.TextosVideos = Add<UILabel>("TextosVideos", gc.promo2.transform);
		promotions.buttonVideo = Button("PlayVideo", promotions, "PlayVideo", gc.promo2.transform);
		promotions.videoIcon = Add<UISprite>("VideoIcon", gc.promo2.transform);

		// The volume is read from the Shape object that ShadowComponentToGO was added to, then
		// given layer 8 and a mesh named after the hero.
		ShadowVolume volume = Add<ShadowComponentToGO>("Shape", null, new Vector3(0f, 0f, 2f)).GetComponent<ShadowVolume>();
		volume.Layer = 8;
		volume.ShadowMesh = new Mesh { name = heroName + " shadow" };
		// Reflection fills all twelve public Material fields, each with a material named after its
		// field, so stencilFront gets "stencilFront".
		foreach (var field in typeof(ShadowVolume).GetFields().Where(f => f.FieldType == typeof(Material))) {
			field.SetValue(volume, new Material { name = field.Name });
		}
	}

	/// <summary>
	/// The parent is set before the local position, so the position is relative to the parent, and
	/// a null parent makes it a world position.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, Vector3 position = default(Vector3)) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}

	static T Add<T> (string name, Transform parent = null, Vector3 position = default(Vector3)) where T : Component {
		return Make(name, parent, position).AddComponent<T>();
	}

	/// <summary>
	/// Deactivates the object and returns it, so the result can go straight into a GameObject
	/// field.
	/// </summary>
	static GameObject Hidden (Component c) { return Hidden(c.gameObject); }
	static GameObject Hidden (GameObject go) {
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Makes a scaled object with a mesh renderer and a box collider, which Show and the collisions
	/// rely on.
	/// </summary>
	static GameObject Box (string name, Transform parent, Vector3 position, Vector3 scale) {
		GameObject go = Make(name, parent, position);
		go.transform.localScale = scale;
		go.AddComponent<MeshRenderer>();
		go.AddComponent<BoxCollider>();
		return go;
	}

	static Transition Fade () {
		Transition tr = Add<Transition>("Transition");
		tr.FadePanel = Add<UIPanel>("FadePanel");
		return tr;
	}

	// A label that the Translator relabels, with its text in the game's nine languages.
	static Translator Translated (string name, params string[] texts) {
		UILabel label = Add<UILabel>(name);
		label.gameObject.tag = "translator";
		Translator t = label.gameObject.AddComponent<Translator>();
		t.English = texts[0];
		t.Spain = texts[1];
		t.Italian = texts[2];
		t.French = texts[3];
		t.Russian = texts[4];
		t.Chinesse = texts[5];
		t.Japanese = texts[6];
		t.Portugal = texts[7];
		t.German = texts[8];
		return t;
	}

	/// <summary>
	/// Registers the button under its name and, when method is not null, wires its click to send
	/// that method name to the target's GameObject; a parent is given only for the promo buttons.
	/// </summary>
	static UIButton Button (string name, MonoBehaviour target, string method, Transform parent = null) {
		UIButton button = Add<UIButton>(name, parent);
		if (!Buttons.ContainsKey(name)) Buttons[name] = new List<UIButton>();
		Buttons[name].Add(button);
		if (method != null) Clicks[button] = () => Host.Send(target.gameObject, method);
		return button;
	}
}
