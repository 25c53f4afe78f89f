/*
 * Drives a level-selection screen where each level is a shape sprite in a centered carousel. Every
 * frame, Update fades in the centered item's sprite, fades the others out, and sets the button
 * text to play, unlock, a store price or coming soon. Play acts on the same centered item: it
 * loads the level's scene if owned, spends dots to unlock it if there are enough, or starts an
 * in-app purchase otherwise. Start hooks the billing plugin's static events and loads the store;
 * after billing connects, product details are fetched and earlier purchases are restored.
 * Ownership flags and the dot count live on the shared Singleton and are mirrored into PlayerPrefs
 * at each change, and CheckForAchievement reports completion once all ten flags are set.
 */
using UnityEngine;

public class SelectLevelControl : MonoBehaviour {

	/// <summary>
	/// Scene transition helper. GoHome and Play write a scene name into sceneToChange and then set
	/// fadedNow; the switch itself is carried out by tr, not here.
	/// </summary>
	public Transition tr;
	/// <summary>
	/// Button text for a locked level the player cannot afford with dots. It starts as a fixed
	/// string, and SetPriceLabel replaces it with the store price of the circle product, so that
	/// one price appears on every locked level.
	/// </summary>
	string priceLabel = "0,99$";
	/// <summary>
	/// Carousel whose centeredObject name selects the level in both Update and Play. Item names
	/// must match the case strings exactly, including spellings such as "Traingle" and
	/// "box_texture".
	/// </summary>
	public UICenterOnChild coc;
	/// <summary>
	/// With the other sprite fields, eleven sprites are faded every frame so that only the centered
	/// level's sprite approaches full alpha.
	/// </summary>
	public UI2DSprite box;
	public UI2DSprite hexagono;
	public UI2DSprite rombo;
	public UI2DSprite trinagulo;
	public UI2DSprite octagono;
	public UI2DSprite pentagono;
	public UI2DSprite circulo;
	public UI2DSprite estrella;
	public UI2DSprite trevol;
	public UI2DSprite forma;
	public UI2DSprite interrogante;
	/// <summary>
	/// Shared game state holding the dot count and one ownership flag per level, looked up once in
	/// Start by the GameObject name "Manager".
	/// </summary>
	Singleton manager;
	/// <summary>
	/// Action button label; its text is chosen each frame in Update from ownership, dots and
	/// language.
	/// </summary>
	public UILabel TextButton;
	/// <summary>
	/// Shows the dot cost of the centered level, or "-" for the placeholder item.
	/// </summary>
	public UILabel TextPriceLevel;
	/// <summary>
	/// Shows the player's current dots; refreshed in Start and after each dot spend in Play.
	/// </summary>
	public UILabel TextMiCantidad;
	public AudioClip[]audios;
	/// <summary>
	/// Language index copied from Translator.language in Start. Update's switches handle 0 through
	/// 8; any other value leaves TextButton's text as it was.
	/// </summary>
	int idioma;
	/// <summary>
	/// Set to 1 once the completion achievement has been sent, otherwise 0. It is loaded from
	/// PlayerPrefs in Start and written back by CheckForAchievement, so the unlock request goes out
	/// only the first time.
	/// </summary>
	int unlockAchievemnt;
		
	public void  GoHome(){
		// The click sound comes from a scene object named "Bell3", not from this component's own
		// AudioSource.
		GameObject sound = GameObject.Find("Bell3");
		sound.audio.Play ();
		tr.sceneToChange = "Home";
		tr.fadedNow = true;
	}

	void Start () {
		// Read only once, so a language change made while this screen is open is not picked up
		// until it loads again.
		idioma = Translator.language;
		if(manager==null){
			manager=GameObject.Find("Manager").GetComponent<Singleton>();
		}

		// Purchases through the store set level flags but never change dots, so only Play's
		// dot-spend branches refresh this label afterward.
		TextMiCantidad.text=manager.Dots.ToString();

		// These plugin events are static, so OnDestroy removes both handlers again.
		// OnBillingConnected also removes itself after its first call.
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		// Starts the billing connection; the result arrives later through OnBillingConnected.
		SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();

		// Without this key, unlockAchievemnt keeps its default 0 and the achievement stays
		// eligible.
		if(PlayerPrefs.HasKey("levels_powe")){
			unlockAchievemnt=PlayerPrefs.GetInt("levels_powe");
		}
	}

	void RandomSound(){
		// The integer overload of Random.Range excludes the upper bound, so indices run from 0 to
		// audios.Length - 1.
		int idAudio=Random.Range(0,audios.Length);
		// Plays through this GameObject's own AudioSource, unlike GoHome and Play, which use the
		// bell objects found by name.
		audio.clip=audios[idAudio];
		audio.Play();
	}

	/// <summary>
	/// Runs every frame and is the only place the button and cost labels are set, so they follow
	/// the carousel as it moves. Each branch lerps one sprite toward alpha 1 and the rest toward 0
	/// by 20% of the remaining gap per frame. Starting from 0, the chosen sprite goes 0.2, 0.36,
	/// 0.488, and after 10 frames it is within about 0.11 of 1. A name matching no case leaves
	/// alphas and labels unchanged.
	/// </summary>
	void Update () {
		switch(coc.centeredObject.name){
		// The cube has no dot price or store product here. If TheCube is false the button shows
		// priceLabel, and Play does nothing for this item. Its cost label is "0".
		case "box_texture":
			box.alpha=Mathf.Lerp(box.alpha,1f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			// Owned: the play word in the current language, with index 0 English, 1 Spanish, 2
			// Italian, 3 French, 4 Russian, 5 Chinese, 6 Japanese, 7 Portuguese and 8 German.
			if(manager.TheCube==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				TextButton.text=priceLabel;
			}
			TextPriceLevel.text="0";
			break;
		// Every purchasable level follows this pattern with its own flag and threshold: owned
		// shows the play word, enough dots shows the unlock word, otherwise the store price. For
		// example, with 1200 dots and TheHexagon false, 1200 >= 1000 so the button shows the
		// unlock word; with 900 dots it shows priceLabel.
		case "Hexagon":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,1f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			if(manager.TheHexagon==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				// Same amount that Play subtracts in its Hexagon case; the two must change
				// together or the label will promise an unlock that Play does not grant.
				if(manager.Dots>=1000){
					switch(idioma){
					case 0:
						TextButton.text="Unlock";
						break;
					case 1:
						TextButton.text="Desbloquear";
						break;
					case 2:
						TextButton.text="Sbloccare";
						break;
					case 3:
						TextButton.text="Débloquer";
						break;
					case 4:
						TextButton.text="отпереть";
						break;
					case 5:
						TextButton.text="解锁";
						break;
					case 6:
						TextButton.text="解除する";
						break;
					case 7:
						TextButton.text="Desbloquear";
						break;
					case 8:
						TextButton.text="Öffnen";
						break;
					}
				}else{
					TextButton.text=priceLabel;
				}
			}
			// The cost label is set whether or not the level is already owned.
			TextPriceLevel.text="1000";
			break;
		// Costs rise by 500 per carousel item, from 1000 for Hexagon to 5000 for forma, and each
		// threshold here matches the deduction in Play.
		case "Traingle":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,1f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			if(manager.TheTriangle==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				if(manager.Dots>=1500){
					switch(idioma){
					case 0:
						TextButton.text="Unlock";
						break;
					case 1:
						TextButton.text="Desbloquear";
						break;
					case 2:
						TextButton.text="Sbloccare";
						break;
					case 3:
						TextButton.text="Débloquer";
						break;
					case 4:
						TextButton.text="отпереть";
						break;
					case 5:
						TextButton.text="解锁";
						break;
					case 6:
						TextButton.text="解除する";
						break;
					case 7:
						TextButton.text="Desbloquear";
						break;
					case 8:
						TextButton.text="Öffnen";
						break;
					}
				}else{
					TextButton.text=priceLabel;
				}
			}
			TextPriceLevel.text="1500";
			break;
		case "Rombo":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,1f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			if(manager.TheDiamond==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				if (manager.Dots>=2000){
					switch(idioma){
					case 0:
						TextButton.text="Unlock";
						break;
					case 1:
						TextButton.text="Desbloquear";
						break;
					case 2:
						TextButton.text="Sbloccare";
						break;
					case 3:
						TextButton.text="Débloquer";
						break;
					case 4:
						TextButton.text="отпереть";
						break;
					case 5:
						TextButton.text="解锁";
						break;
					case 6:
						TextButton.text="解除する";
						break;
					case 7:
						TextButton.text="Desbloquear";
						break;
					case 8:
						TextButton.text="Öffnen";
						break;
					}
				}else{
					TextButton.text=priceLabel;
				}
			}
			TextPriceLevel.text="2000";
			break;
		case "Octagono":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,1f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			if(manager.TheOctagon==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				if(manager.Dots>=2500){
					switch(idioma){
					case 0:
						TextButton.text="Unlock";
						break;
					case 1:
						TextButton.text="Desbloquear";
						break;
					case 2:
						TextButton.text="Sbloccare";
						break;
					case 3:
						TextButton.text="Débloquer";
						break;
					case 4:
						TextButton.text="отпереть";
						break;
					case 5:
						TextButton.text="解锁";
						break;
					case 6:
						TextButton.text="解除する";
						break;
					case 7:
						TextButton.text="Desbloquear";
						break;
					case 8:
						TextButton.text="Öffnen";
						break;
					}
				}else{
					TextButton.text=priceLabel;
				}
			}
			TextPriceLevel.text="2500";
			break;
		case "pentagono":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,1f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			if(manager.ThePentagon==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				if(manager.Dots>=3000){
					switch(idioma){
					case 0:
						TextButton.text="Unlock";
						break;
					case 1:
						TextButton.text="Desbloquear";
						break;
					case 2:
						TextButton.text="Sbloccare";
						break;
					case 3:
						TextButton.text="Débloquer";
						break;
					case 4:
						TextButton.text="отпереть";
						break;
					case 5:
						TextButton.text="解锁";
						break;
					case 6:
						TextButton.text="解除する";
						break;
					case 7:
						TextButton.text="Desbloquear";
						break;
					case 8:
						TextButton.text="Öffnen";
						break;
					}
				}else{
					TextButton.text=priceLabel;
				}
			}
			TextPriceLevel.text="3000";
			break;
		case "circulo":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,1f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			if(manager.TheCircle==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				if(manager.Dots>=3500){
					switch(idioma){
					case 0:
						TextButton.text="Unlock";
						break;
					case 1:
						TextButton.text="Desbloquear";
						break;
					case 2:
						TextButton.text="Sbloccare";
						break;
					case 3:
						TextButton.text="Débloquer";
						break;
					case 4:
						TextButton.text="отпереть";
						break;
					case 5:
						TextButton.text="解锁";
						break;
					case 6:
						TextButton.text="解除する";
						break;
					case 7:
						TextButton.text="Desbloquear";
						break;
					case 8:
						TextButton.text="Öffnen";
						break;
					}
				}else{
					TextButton.text=priceLabel;
				}
			}
			TextPriceLevel.text="3500";
			break;
		case "Estrella":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,1f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			if(manager.TheStar==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				if(manager.Dots>=4000){
					switch(idioma){
					case 0:
						TextButton.text="Unlock";
						break;
					case 1:
						TextButton.text="Desbloquear";
						break;
					case 2:
						TextButton.text="Sbloccare";
						break;
					case 3:
						TextButton.text="Débloquer";
						break;
					case 4:
						TextButton.text="отпереть";
						break;
					case 5:
						TextButton.text="解锁";
						break;
					case 6:
						TextButton.text="解除する";
						break;
					case 7:
						TextButton.text="Desbloquear";
						break;
					case 8:
						TextButton.text="Öffnen";
						break;
					}
				}else{
					TextButton.text=priceLabel;
				}
			}
			TextPriceLevel.text="4000";
			break;
		case "trevol":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,1f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			if(manager.TheClover==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				if(manager.Dots>=4500){
					switch(idioma){
					case 0:
						TextButton.text="Unlock";
						break;
					case 1:
						TextButton.text="Desbloquear";
						break;
					case 2:
						TextButton.text="Sbloccare";
						break;
					case 3:
						TextButton.text="Débloquer";
						break;
					case 4:
						TextButton.text="отпереть";
						break;
					case 5:
						TextButton.text="解锁";
						break;
					case 6:
						TextButton.text="解除する";
						break;
					case 7:
						TextButton.text="Desbloquear";
						break;
					case 8:
						TextButton.text="Öffnen";
						break;
					}
				}else{
					TextButton.text=priceLabel;
				}
			}
			TextPriceLevel.text="4500";
			break;
		case "forma":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,1f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,0f,0.2f);
			if(manager.TheForm==true){
				switch(idioma){
				case 0:
					TextButton.text="Play";
					break;
				case 1:
					TextButton.text="Jugar";
					break;
				case 2:
					TextButton.text="Giocare";
					break;
				case 3:
					TextButton.text="Jouer";
					break;
				case 4:
					TextButton.text="Играть";
					break;
				case 5:
					TextButton.text="游戏";
					break;
				case 6:
					TextButton.text="プレイする";
					break;
				case 7:
					TextButton.text="Jogar";
					break;
				case 8:
					TextButton.text="Spielen";
					break;
				}
			}else{
				if(manager.Dots>=5000){
					switch(idioma){
					case 0:
						TextButton.text="Unlock";
						break;
					case 1:
						TextButton.text="Desbloquear";
						break;
					case 2:
						TextButton.text="Sbloccare";
						break;
					case 3:
						TextButton.text="Débloquer";
						break;
					case 4:
						TextButton.text="отпереть";
						break;
					case 5:
						TextButton.text="解锁";
						break;
					case 6:
						TextButton.text="解除する";
						break;
					case 7:
						TextButton.text="Desbloquear";
						break;
					case 8:
						TextButton.text="Öffnen";
						break;
					}
				}else{
					TextButton.text=priceLabel;
				}
			}
			TextPriceLevel.text="5000";
			break;
		// Placeholder item: the question-mark sprite is faded in and the button shows a
		// coming-soon text. Play has no case for this item, so a tap only rings the bell and runs
		// the achievement check. Index 8 reuses the English text.
		case"coming":
			box.alpha=Mathf.Lerp(box.alpha,0f,0.2f);
			hexagono.alpha=Mathf.Lerp(hexagono.alpha,0f,0.2f);
			trinagulo.alpha=Mathf.Lerp (trinagulo.alpha,0f,0.2f);
			rombo.alpha=Mathf.Lerp (rombo.alpha,0f,0.2f);
			octagono.alpha=Mathf.Lerp (octagono.alpha,0f,0.2f);
			pentagono.alpha=Mathf.Lerp (pentagono.alpha,0f,0.2f);
			circulo.alpha=Mathf.Lerp (circulo.alpha,0f,0.2f);
			estrella.alpha=Mathf.Lerp (estrella.alpha,0f,0.2f);
			trevol.alpha=Mathf.Lerp (trevol.alpha,0f,0.2f);
			forma.alpha=Mathf.Lerp (forma.alpha,0f,0.2f);
			interrogante.alpha=Mathf.Lerp (interrogante.alpha,1f,0.2f);
			switch(idioma){
			case 0:
				TextButton.text="Coming Soon";
				break;
			case 1:
				TextButton.text="Próximamente";
				break;
			case 2:
				TextButton.text="Prossimamente";
				break;
			case 3:
				TextButton.text="À Venir";
				break;
			case 4:
				TextButton.text="Скоро";
				break;
			case 5:
				TextButton.text="即将推出";
				break;
			case 6:
				TextButton.text="近日公開";
				break;
			case 7:
				TextButton.text="Em Breve";
				break;
			case 8:
				TextButton.text="Coming Soon";
				break;
			}
			TextPriceLevel.text="-";
			break;
		}
		
	}
		
	/// <summary>
	/// Acts on the level currently centered in the carousel. An owned level loads its scene. An
	/// unowned level with enough dots is bought by subtracting its cost, saving dots and the flag
	/// to PlayerPrefs and refreshing the dot label, but the scene waits for the next tap. Otherwise
	/// a store purchase starts for that level's SKU, and ownership arrives later through
	/// OnProductPurchased. Example: 3200 dots on pentagono leaves 200 dots with ThePentagon true.
	/// </summary>
	public void  Play(){
		// Rings the bell object named "Bell1" on every tap, whatever the outcome.
		GameObject sound = GameObject.Find("Bell1");
		sound.audio.Play ();

		switch(coc.centeredObject.name){
		case "box_texture":
			if(manager.TheCube==true){
				// The scene names given to tr differ from the carousel names; for example, "Rombo"
				// loads "diamon".
				tr.sceneToChange = "GamePlay";
				tr.fadedNow = true;
			}else{
			}
			break;
		case "Hexagon":
			if(manager.TheHexagon==true){
				tr.sceneToChange = "hexagon";
				tr.fadedNow = true;
			}else{
				if(manager.Dots>=1000){
					// The new dot total and the level flag are both written to PlayerPrefs
					// immediately, under the same keys that purchases and UpdateStoreData use for
					// the flags.
					manager.Dots-=1000;
					PlayerPrefs.SetInt("dots",manager.Dots);
					manager.TheHexagon=true;
					PlayerPrefs.SetInt("hexagon",manager.TheHexagon ? 1 : 0);
					TextMiCantidad.text=manager.Dots.ToString();
				}else{
					// Ownership is not set here; it is set by OnProcessingPurchasedProduct once
					// the billing callback reports success.
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.hexagon");
				}
			}
			break;
		case "Traingle":
			if(manager.TheTriangle==true){
				tr.sceneToChange = "triangle";
				tr.fadedNow = true;
			}else{
				if(manager.Dots>=1500){
					manager.Dots-=1500;
					PlayerPrefs.SetInt("dots",manager.Dots);
					manager.TheTriangle=true;
					PlayerPrefs.SetInt("triangle",manager.TheTriangle ? 1 : 0);
					TextMiCantidad.text=manager.Dots.ToString();
				}else{
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.triangle");
				}
			}
			break;
		case "Rombo":
			if(manager.TheDiamond==true){
				tr.sceneToChange = "diamon";
				tr.fadedNow = true;
			}else{
				if(manager.Dots>=2000){
					manager.Dots-=2000;
					PlayerPrefs.SetInt("dots",manager.Dots);
					manager.TheDiamond=true;
					PlayerPrefs.SetInt("diamond",manager.TheDiamond ? 1 : 0);
					TextMiCantidad.text=manager.Dots.ToString();
				}else{
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.diamon");
				}
			}
			break;
		case "Octagono":
			if(manager.TheOctagon==true){
				tr.sceneToChange = "octagon";
				tr.fadedNow = true;
			}else{
				if(manager.Dots>=2500){
					manager.Dots-=2500;
					PlayerPrefs.SetInt("dots",manager.Dots);
					manager.TheOctagon=true;
					PlayerPrefs.SetInt("octagon",manager.TheOctagon ? 1 : 0);
					TextMiCantidad.text=manager.Dots.ToString();
				}else{
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.octagon");
				}
			}
			break;
		case "pentagono":
			if(manager.ThePentagon==true){
				tr.sceneToChange = "pentagon";
				tr.fadedNow = true;
			}else{
				if(manager.Dots>=3000){
					manager.Dots-=3000;
					PlayerPrefs.SetInt("dots",manager.Dots);
					manager.ThePentagon=true;
					PlayerPrefs.SetInt("pentagon",manager.ThePentagon ? 1 : 0);
					TextMiCantidad.text=manager.Dots.ToString();
				}else{
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.pentagon");
				}
			}
			break;

		case "circulo":
			if(manager.TheCircle==true){
				tr.sceneToChange = "circle";
				tr.fadedNow = true;
			}else{
				if(manager.Dots>=3500){
					manager.Dots-=3500;
					PlayerPrefs.SetInt("dots",manager.Dots);
					manager.TheCircle=true;
					PlayerPrefs.SetInt("circle",manager.TheCircle ? 1 : 0);
					TextMiCantidad.text=manager.Dots.ToString();
				}else{
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.circle");
				}
			}
			break;
		case "Estrella":
			if(manager.TheStar==true){
				tr.sceneToChange = "star";
				tr.fadedNow = true;
			}else{
				if(manager.Dots>=4000){
					manager.Dots-=4000;
					PlayerPrefs.SetInt("dots",manager.Dots);
					manager.TheStar=true;
					PlayerPrefs.SetInt("star",manager.TheStar ? 1 : 0);
					TextMiCantidad.text=manager.Dots.ToString();
				}else{
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.star");
				}
			}
			break;
		case "trevol":
			if(manager.TheClover==true){
				tr.sceneToChange = "clover";
				tr.fadedNow = true;
			}else{
				if(manager.Dots>=4500){
					manager.Dots-=4500;
					PlayerPrefs.SetInt("dots",manager.Dots);
					manager.TheClover=true;
					PlayerPrefs.SetInt("clover",manager.TheClover ? 1 : 0);
					TextMiCantidad.text=manager.Dots.ToString();
				}else{
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.clover");
				}
			}
			break;
		case "forma":
			if(manager.TheForm==true){
				tr.sceneToChange = "form";
				tr.fadedNow = true;
			}else{
				if(manager.Dots>=5000){
					manager.Dots-=5000;
					PlayerPrefs.SetInt("dots",manager.Dots);
					manager.TheForm=true;
					PlayerPrefs.SetInt("form",manager.TheForm ? 1 : 0);
					TextMiCantidad.text=manager.Dots.ToString();
				}else{
					SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.form");
				}
			}
			break;
		default:
			break;
		}
		// Runs after every branch, including a dot unlock, so buying the last missing level with
		// dots also sends the achievement.
		CheckForAchievement();
	}
	/// <summary>
	/// Reachable from the component's context menu in the Inspector. It wipes every PlayerPrefs
	/// key, including dots, level flags and the achievement marker.
	/// </summary>
	[ContextMenu("Delete")]
	void Delete(){
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Detaches from the static plugin events so they no longer call into this destroyed component.
	/// </summary>
	void OnDestroy() {
		AndroidInAppPurchaseManager.ActionProductPurchased -= OnProductPurchased;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
	}

	/// <summary>
	/// One-shot handler for the billing setup result. On success it requests product details, sets
	/// priceLabel from whatever the inventory holds at that moment, and subscribes
	/// OnRetriveProductsFinised. That handler sets the label again and restores purchases. On
	/// failure nothing more happens, and priceLabel keeps its starting text.
	/// </summary>
	void OnBillingConnected(BillingResult result) {
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if (result.isSuccess) {

			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
			SetPriceLabel();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
		}
	}
	/// <summary>
	/// Removes itself first, so it runs once per subscription. On success the price label and
	/// ownership flags are brought in line with the store inventory.
	/// </summary>
	void OnRetriveProductsFinised(BillingResult result) {
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
		if (result.isSuccess) {
			SetPriceLabel();
			UpdateStoreData();
		}
	}
	/// <summary>
	/// Called for every purchase result while this screen exists. A success is applied through
	/// OnProcessingPurchasedProduct, and a failure shows a native dialog with the response code and
	/// message. Both outcomes are logged.
	/// </summary>
	void OnProductPurchased(BillingResult result) {
		if (result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		} else {	
			AndroidMessage.Create ("Product Purchase Failed", result.response.ToString () + " " + result.message);
		}

		Debug.Log ("Purchased Responce: " + result.response.ToString () + " " + result.message);
	}
	/// <summary>
	/// Maps a purchased SKU to its level flag, saves the flag under the same PlayerPrefs key Play
	/// uses, and hides the native preloader. The nine SKUs match those requested in Play; an
	/// unlisted SKU changes nothing but still leads to the achievement check.
	/// </summary>
	void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		switch (purchase.SKU) {
		case "com.pelratra.circle":
			manager.TheCircle=true;
			PlayerPrefs.SetInt("circle",manager.TheCircle ? 1 : 0);
			AndroidNativeUtility.HidePreloader();
			break;
		case "com.pelratra.clover":
			manager.TheClover=true;
			PlayerPrefs.SetInt("clover",manager.TheClover ? 1 : 0);
			AndroidNativeUtility.HidePreloader();
			break;
		case "com.pelratra.triangle":
			manager.TheTriangle=true;
			PlayerPrefs.SetInt("triangle",manager.TheTriangle ? 1 : 0);
			AndroidNativeUtility.HidePreloader();
			break;
		case "com.pelratra.diamon":
			manager.TheDiamond=true;
			PlayerPrefs.SetInt("diamond",manager.TheDiamond ? 1 : 0);
			AndroidNativeUtility.HidePreloader();
			break;
		case "com.pelratra.form":
			manager.TheForm=true;
			PlayerPrefs.SetInt("form",manager.TheForm ? 1 : 0);
			AndroidNativeUtility.HidePreloader();
			break;
		case "com.pelratra.hexagon":
			manager.TheHexagon=true;
			PlayerPrefs.SetInt("hexagon",manager.TheHexagon ? 1 : 0);
			AndroidNativeUtility.HidePreloader();
			break;
		case "com.pelratra.octagon":
			manager.TheOctagon=true;
			PlayerPrefs.SetInt("octagon",manager.TheOctagon ? 1 : 0);
			AndroidNativeUtility.HidePreloader();
			break;
		case "com.pelratra.pentagon":
			manager.ThePentagon=true;
			PlayerPrefs.SetInt("pentagon",manager.ThePentagon ? 1 : 0);
			AndroidNativeUtility.HidePreloader();
			break;
		case "com.pelratra.star":
			manager.TheStar=true;
			PlayerPrefs.SetInt("star",manager.TheStar ? 1 : 0);
			AndroidNativeUtility.HidePreloader();
			break;		
		}
		CheckForAchievement();
	}
	/// <summary>
	/// Sets the flag of each level that the store inventory reports as purchased, so ownership held
	/// by the store but missing locally is restored. The !flag test skips levels already owned,
	/// including those unlocked with dots. This method does not call CheckForAchievement.
	/// </summary>
	void UpdateStoreData() {
		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.pelratra.circle")&&!manager.TheCircle) {
			manager.TheCircle=true;
			PlayerPrefs.SetInt("circle",manager.TheCircle ? 1 : 0);
		}

		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.pelratra.clover")&&!manager.TheClover) {
			manager.TheClover=true;
			PlayerPrefs.SetInt("clover",manager.TheClover ? 1 : 0);
		}

		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.pelratra.triangle")&&!manager.TheTriangle) {
			manager.TheTriangle=true;
			PlayerPrefs.SetInt("triangle",manager.TheTriangle ? 1 : 0);
		}

		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.pelratra.diamon")&&!manager.TheDiamond) {
			manager.TheDiamond=true;
			PlayerPrefs.SetInt("diamond",manager.TheDiamond ? 1 : 0);
		}

		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.pelratra.form")&&!manager.TheForm) {
			manager.TheForm=true;
			PlayerPrefs.SetInt("form",manager.TheForm ? 1 : 0);
		}
		
		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.pelratra.hexagon")&&!manager.TheHexagon) {
			manager.TheHexagon=true;
			PlayerPrefs.SetInt("hexagon",manager.TheHexagon ? 1 : 0);
		}

		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.pelratra.octagon")&&!manager.TheOctagon) {
			manager.TheOctagon=true;
			PlayerPrefs.SetInt("octagon",manager.TheOctagon ? 1 : 0);
		}

		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.pelratra.pentagon")&&!manager.ThePentagon) {
			manager.ThePentagon=true;
			PlayerPrefs.SetInt("pentagon",manager.ThePentagon ? 1 : 0);
		}

		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("com.pelratra.star")&&!manager.TheStar) {
			manager.TheStar=true;
			PlayerPrefs.SetInt("star",manager.TheStar ? 1 : 0);
		}
	}

	void SetPriceLabel() {
		// The circle product's price is used for the single shared label shown on every locked
		// level.
		priceLabel = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails("com.pelratra.circle").price;
	}

	/// <summary>
	/// Fires only when all ten flags are true and the marker is still 0. It stores 1 before asking
	/// Google Play to unlock "The_Completer". The cube flag is part of the test, though nothing in
	/// this component sets it. Because Start reloads the marker, calls made after a restart do
	/// nothing once it has been sent.
	/// </summary>
	public void CheckForAchievement(){
		if(manager.TheCircle&&manager.TheClover&&manager.TheCube&&manager.TheDiamond&&manager.TheForm&&manager.TheHexagon&&manager.TheOctagon&&manager.ThePentagon&&manager.TheStar&&manager.TheTriangle&&unlockAchievemnt==0){
			unlockAchievemnt=1;
			PlayerPrefs.SetInt("levels_powe",unlockAchievemnt);
			SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("The_Completer");
		}
	}
}
