/*
 * Sets a UILabel's text to one of nine inspector strings, chosen by a language index shared by
 * every Translator. Awake reads the saved index from the PlayerPrefs key "idioma" and Start
 * applies it. Unless the static lock fixchangelanguae is set, each I_ method stores a new index,
 * saves it, and reapplies text on every active object tagged "translator" that carries a
 * Translator.
 */
using UnityEngine;

public class Translator : MonoBehaviour
{
    /// <summary>
    /// Taken from the same object in Awake, so this component needs a UILabel beside it.
    /// </summary>
    UILabel label;
    public string English;
    public string Spain;
    public string Italian;
    public string French;
    public string Russian;
    public string Chinesse;
    public string Japanese;
    public string Portugal;
    public string German;
    /// <summary>
    /// Static, so one change affects all instances: 0 English, 1 Spain, 2 Italian, 3 French, 4
    /// Russian, 5 Chinesse, 6 Japanese, 7 Portugal, 8 German.
    /// </summary>
    public static int language = 0;
    /// <summary>
    /// While true, every I_ method does nothing and the current language stays.
    /// </summary>
    public static bool fixchangelanguae;
    void Awake()
    {
        label = GetComponent<UILabel>();
        if(PlayerPrefs.HasKey("idioma"))
        {
            // A saved index replaces the static default of 0 here, before this object's Start
            // applies it.
            language = PlayerPrefs.GetInt("idioma");
        }
    }
    void Start()
    {
        M_Language();
    }
    /// <summary>
    /// An index outside 0 to 8 matches no branch and leaves the label text unchanged.
    /// </summary>
    private void M_Language()
    {
        if (language == 0)
        {
            label.text = English;
        }
        else if (language == 1)
        {
            label.text = Spain;
        }
        else if (language == 2)
        {
            label.text = Italian;
        }
        else if (language == 3)
        {
            label.text = French;
        }
        else if (language == 4)
        {
            label.text = Russian;
        }
        else if (language == 5)
        {
            label.text = Chinesse;
        }
        else if (language == 6)
        {
            label.text = Japanese;
        }
        else if (language == 7)
        {
            label.text = Portugal;
        }
        else if (language == 8)
        {
            label.text = German;
        }
    }
    /// <summary>
    /// Example: index 0 is saved under "idioma", then each active tagged Translator, this one
    /// included if tagged, rewrites its label with its English string.
    /// </summary>
    public void I_English()
    {
        if (!fixchangelanguae)
        {
            language = 0;
            PlayerPrefs.SetInt("idioma", language);
            // Only active tagged objects are found, so inactive or untagged labels are not updated
            // by this call.
            GameObject[] translators = GameObject.FindGameObjectsWithTag("translator");
            foreach (GameObject T in translators)
            {
                if (T.GetComponent<Translator>() != null)
                {
                    T.GetComponent<Translator>().M_Language();
                }
            }
        }
    }
    /// <summary>
    /// Same steps as I_English with index 1; the remaining I_ methods use 2 through 8 in the order
    /// listed for language.
    /// </summary>
    public void I_Spain()
    {
        if (!fixchangelanguae)
        {
            language = 1;
            PlayerPrefs.SetInt("idioma", language);
            GameObject[] translators = GameObject.FindGameObjectsWithTag("translator");
            foreach (GameObject T in translators)
            {
                if (T.GetComponent<Translator>() != null)
                {
                    T.GetComponent<Translator>().M_Language();
                }
            }
        }
    }
    public void I_Italiano()
    {
        if (!fixchangelanguae)
        {
            language = 2;
            PlayerPrefs.SetInt("idioma", language);
            GameObject[] translators = GameObject.FindGameObjectsWithTag("translator");
            foreach (GameObject T in translators)
            {
                if (T.GetComponent<Translator>() != null)
                {
                    T.GetComponent<Translator>().M_Language();
                }
            }
        }
    }
    public void I_Frances()
    {
        if (!fixchangelanguae)
        {
            language = 3;
            PlayerPrefs.SetInt("idioma", language);
            GameObject[] translators = GameObject.FindGameObjectsWithTag("translator");
            foreach (GameObject T in translators)
            {
                if (T.GetComponent<Translator>() != null)
                {
                    T.GetComponent<Translator>().M_Language();
                }
            }
        }
    }
    public void I_Ruso()
    {
        if (!fixchangelanguae)
        {
            language = 4;
            PlayerPrefs.SetInt("idioma", language);
            GameObject[] translators = GameObject.FindGameObjectsWithTag("translator");
            foreach (GameObject T in translators)
            {
                if (T.GetComponent<Translator>() != null)
                {
                    T.GetComponent<Translator>().M_Language();
                }
            }
        }
    }
    public void I_Chino()
    {
        if (!fixchangelanguae)
        {
            language = 5;
            PlayerPrefs.SetInt("idioma", language);
            GameObject[] translators = GameObject.FindGameObjectsWithTag("translator");
            foreach (GameObject T in translators)
            {
                if (T.GetComponent<Translator>() != null)
                {
                    T.GetComponent<Translator>().M_Language();
                }
            }
        }
    }
    public void I_Japones()
    {
        if (!fixchangelanguae)
        {
            language = 6;
            PlayerPrefs.SetInt("idioma", language);
            GameObject[] translators = GameObject.FindGameObjectsWithTag("translator");
            foreach (GameObject T in translators)
            {
                if (T.GetComponent<Translator>() != null)
                {
                    T.GetComponent<Translator>().M_Language();
                }
            }
        }
    }
    public void I_Portugues()
    {
        if (!fixchangelanguae)
        {
            language = 7;
            PlayerPrefs.SetInt("idioma", language);
            GameObject[] translators = GameObject.FindGameObjectsWithTag("translator");
            foreach (GameObject T in translators)
            {
                if (T.GetComponent<Translator>() != null)
                {
                    T.GetComponent<Translator>().M_Language();
                }
            }
        }
    }
    public void I_Aleman()
    {
        if (!fixchangelanguae)
        {
            language = 8;
            PlayerPrefs.SetInt("idioma", language);
            GameObject[] translators = GameObject.FindGameObjectsWithTag("translator");
            foreach (GameObject T in translators)
            {
                if (T.GetComponent<Translator>() != null)
                {
                    T.GetComponent<Translator>().M_Language();
                }
            }
        }
    }
}
