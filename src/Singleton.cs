/*
 * Holds the player's persistent progress (dots, play count, four power-up counters, power-up flags
 * and unlocked shapes) on one object that survives scene loads. Awake keeps the first instance and
 * destroys later copies. It also loads each saved value from PlayerPrefs when its key exists and
 * otherwise leaves the field as it was. Other scripts reach it by the object name or through
 * _instance and save back under the same keys.
 */
using UnityEngine;

public class Singleton : MonoBehaviour {


    //putos numeros variables necesarias
    public int Dots;
    
    public bool shield = false;
    public bool noenemy;
    public bool sizeneemy;
    public bool Slowmotion;

    public int ShieldCounter=0;
    public int SubEnemyCounter=0;
    public int SizeEnemyCounter=0;
    public int SlowCounter=0;
  
    public bool TheCube;
    public bool TheHexagon;
    public bool TheTriangle;
    public bool TheDiamond;
    public bool TheOctagon;
    public bool ThePentagon;
    public bool TheCircle;
    public bool TheStar;
    public bool TheClover;
    public bool TheForm;
    
    public int TimesPlayer;


   
    private static Singleton instance;
    /// <summary>
    /// Finds the scene's Singleton on demand when Awake has not yet set one, and marks it to
    /// survive scene loads.
    /// </summary>
    public static Singleton _instance
    {
        get {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<Singleton>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }
    public string VersionGame = "v 1.0";
    void Awake()
    {
        Debug.Log("Llamando");
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != instance)
        {
            // Destroy takes effect at the end of the frame, so a duplicate still runs the loading
            // below before it disappears.
            Destroy(gameObject);
           
        }

        if (PlayerPrefs.HasKey("timesplayed"))
        {
            TimesPlayer = PlayerPrefs.GetInt("timesplayed");
        }
        
        if (PlayerPrefs.HasKey("dots"))
        {
            Dots = PlayerPrefs.GetInt("dots");
        }
        if (PlayerPrefs.HasKey("shieldpower"))
        {
            ShieldCounter = PlayerPrefs.GetInt("shieldpower");
        }
        if (PlayerPrefs.HasKey("slowpower"))
        {
            SlowCounter = PlayerPrefs.GetInt("slowpower");
        }
        if (PlayerPrefs.HasKey("sizepower"))
        {
            SizeEnemyCounter = PlayerPrefs.GetInt("sizepower");
        }
        if (PlayerPrefs.HasKey("subdpower"))
        {
            SubEnemyCounter = PlayerPrefs.GetInt("subdpower");
        }
        // Shape unlocks are stored as ints, and any nonzero value counts as unlocked; TheCube is
        // not loaded from PlayerPrefs.
        if (PlayerPrefs.HasKey("hexagon"))
        {
            TheHexagon = PlayerPrefs.GetInt("hexagon") != 0;
        }
        if (PlayerPrefs.HasKey("triangle"))
        {
            TheTriangle = PlayerPrefs.GetInt("triangle") != 0;
        }
        if (PlayerPrefs.HasKey("diamond"))
        {
            TheDiamond = PlayerPrefs.GetInt("diamond") != 0;
        }
        if (PlayerPrefs.HasKey("octagon"))
        {
            TheOctagon = PlayerPrefs.GetInt("octagon") != 0;
        }
        if (PlayerPrefs.HasKey("pentagon"))
        {
            ThePentagon = PlayerPrefs.GetInt("pentagon") != 0;
        }
        if (PlayerPrefs.HasKey("circle"))
        {
            TheCircle = PlayerPrefs.GetInt("circle") != 0;
        }
        if (PlayerPrefs.HasKey("star"))
        {
            TheStar = PlayerPrefs.GetInt("star") != 0;
        }
        if (PlayerPrefs.HasKey("clover"))
        {
            TheClover = PlayerPrefs.GetInt("clover") != 0;
        }
        if (PlayerPrefs.HasKey("form"))
        {
            TheForm = PlayerPrefs.GetInt("form") != 0;
        }
        
       
    }
   /// <summary>
   /// Editor context-menu action that clears every saved key; values already loaded into fields
   /// stay as they are until the next Awake reads the now-empty prefs.
   /// </summary>
   [ContextMenu("Delete Playerprefs")]
    private void DeletePlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
    }
    /// <summary>
    /// Adds one play, saves it under "timesplayed" and advances the "The_Constant" achievement by
    /// one step.
    /// </summary>
    public void TimesPlayerManager()
    {
        TimesPlayer++;
        PlayerPrefs.SetInt("timesplayed", TimesPlayer);
        SA_Singleton<GooglePlayManager>.instance.IncrementAchievement("The_Constant", 1);

    }
}
