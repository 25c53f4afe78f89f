/*
 * Fades a UI panel from opaque to clear when a scene starts, and, once fadedNow is set, back to
 * opaque before loading sceneToChange.
 */
using UnityEngine;

public class Transition : MonoBehaviour {

    public bool faded = false;
    public string sceneToChange;
    public UIPanel FadePanel;
    public float fadeSpeed = 1.5f;   
    public bool sceneStarting = true;
    public bool fadedNow = true;
    void Update()
    {
        if (sceneStarting)
        {
            StartScene();
        }
        if(fadedNow)
        {
            EndScene();
        }
    }
    void FadeToClear()
    {
        FadePanel.alpha = Mathf.Lerp(FadePanel.alpha, 0, fadeSpeed * Time.deltaTime);
    }
    void FadeToBlack()
    {   
        FadePanel.alpha = Mathf.Lerp(FadePanel.alpha, 1, fadeSpeed * Time.deltaTime);
    }
    void StartScene()
    {
        // Each frame, Lerp closes a fraction fadeSpeed times deltaTime of the remaining gap, so
        // alpha never quite reaches 0; at 0.15 or below it snaps to 0 and the fade-in ends.
        FadeToClear();
        if (FadePanel.alpha <= 0.15f)
        {
            FadePanel.alpha = 0f;
            sceneStarting = false;
        }
        // While the fade-in runs, fadedNow is held false, so a requested fade-out waits.
        if(sceneStarting == true)
        {
            fadedNow = false;
            faded = false;
        }
    }
    public void EndScene()
    {
        FadeToBlack();
        // Alpha only approaches 1, so the load starts once it reaches 0.98.
        if (FadePanel.alpha >= 0.98f)
        {
            Application.LoadLevel(sceneToChange);
        }
    }

}
