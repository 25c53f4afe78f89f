/*
 * Shows the stock of four power-ups held by the shared Singleton, and enables each power-up's
 * button and counter label only while that stock is above zero. Start finds the Singleton on the
 * object named "Manager", writes all four counts, then applies the enabled states. Afterwards,
 * UpdateCoutners only rewrites the numbers and UpdaterInfo only reapplies the enabled states, so
 * after a count changes a caller needs both to keep text and buttons in step.
 */
using UnityEngine;

public class SelectionPowerUps : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so the two public refresh methods need Start to have run first.
    /// </summary>
    Singleton manager;
    public UIButton b_shield, b_subenemy,b_slowmotion, b_sizenemy;
    public UILabel counterSlow, counterSize, countersub, countershield;

    // Use this for initialization
    void Start()
    {
        if (manager == null)
        {
            manager = GameObject.Find("Manager").GetComponent<Singleton>();
        }

        counterSlow.text = manager.SlowCounter.ToString();
        counterSize.text = manager.SizeEnemyCounter.ToString();
        countershield.text = manager.ShieldCounter.ToString();
        countersub.text = manager.SubEnemyCounter.ToString();

        // A count of zero or below, such as 0 or -1, disables both the button and its label, while
        // any positive count enables both.
        if (manager.ShieldCounter <= 0)
        {
            b_shield.isEnabled = false;
            countershield.enabled = false;
        }
        else
        {
            b_shield.isEnabled = true;
            countershield.enabled = true;
        }
        if (manager.SlowCounter <= 0)
        {
            counterSlow.enabled = false;
            b_slowmotion.isEnabled = false;
        }
        else
        {
            counterSlow.enabled = true;
            b_slowmotion.isEnabled = true;
        }
        if (manager.SubEnemyCounter <= 0)
        {
            countersub.enabled = false;
            b_subenemy.isEnabled = false;
        }
        else
        {
            b_subenemy.isEnabled = true;
            countersub.enabled = true;
        }
        if (manager.SizeEnemyCounter <= 0)
        {
            counterSize.enabled = false;
            b_sizenemy.isEnabled = false;
        }
        else
        {
            counterSize.enabled = true;
            b_sizenemy.isEnabled = true;
        }
    }
    /// <summary>
    /// Rewrites only the label text and leaves the enabled state of every button and label as it
    /// was.
    /// </summary>
    public void UpdateCoutners()
    {
        counterSlow.text = manager.SlowCounter.ToString();
        counterSize.text = manager.SizeEnemyCounter.ToString();
        countershield.text = manager.ShieldCounter.ToString();
        countersub.text = manager.SubEnemyCounter.ToString();
    }
    /// <summary>
    /// Repeats the enable rules from Start against the current counts, without touching any label
    /// text.
    /// </summary>
    public void UpdaterInfo()
    {
        if (manager.ShieldCounter <= 0)
        {
            b_shield.isEnabled = false;
            countershield.enabled = false;
        }
        else
        {
            b_shield.isEnabled = true;
            countershield.enabled = true;
        }
        if (manager.SlowCounter <= 0)
        {
            counterSlow.enabled = false;
            b_slowmotion.isEnabled = false;
        }
        else
        {
            counterSlow.enabled = true;
            b_slowmotion.isEnabled = true;
        }
        if (manager.SubEnemyCounter <= 0)
        {
            countersub.enabled = false;
            b_subenemy.isEnabled = false;
        }
        else
        {
            b_subenemy.isEnabled = true;
            countersub.enabled = true;
        }
        if (manager.SizeEnemyCounter <= 0)
        {
            counterSize.enabled = false;
            b_sizenemy.isEnabled = false;
        }
        else
        {
            counterSize.enabled = true;
            b_sizenemy.isEnabled = true;
        }
    }
}
