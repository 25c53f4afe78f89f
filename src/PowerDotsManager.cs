/*
 * Keeps four power-up selection buttons in step with four flags on the shared Singleton manager. A
 * button is enabled only while its flag is false. Pressing it sets the flag and disables the
 * button, and PowerUpController clears the flag when that power is activated.
 */
using UnityEngine;

public class PowerDotsManager : MonoBehaviour {

	public int Dots;
	public UIButton b_shield, b_subenemy, b_slowmotion, b_sizenemy;

	Singleton manager;

	// Use this for initialization
	void Start () {
	
		if (manager == null)
		{
			// The manager is looked up by the scene object named "Manager".
			manager = GameObject.Find("Manager").GetComponent<Singleton>();
		}

		// These four blocks each set a button's enabled state to the inverse of its flag, so
		// powers already selected show as disabled when the scene starts.
		if(!manager.shield)
		{
			b_shield.isEnabled = true;
		}
		else
		{
			b_shield.isEnabled = false;
		}

		if(!manager.Slowmotion)
		{
			b_slowmotion.isEnabled = true;
		}
		else
		{
			b_slowmotion.isEnabled = false;
		}

		if(!manager.sizeneemy)
		{
			b_sizenemy.isEnabled = true;
		}
		else
		{
			b_sizenemy.isEnabled = false;
		}

		if(!manager.noenemy)
		{
			b_subenemy.isEnabled = true;
		}
		else
		{
			b_subenemy.isEnabled = false;
		}
	}
	
	public void ShieldPower()
	{
		// The guard makes repeat presses do nothing once the flag is set.
		if(!manager.shield)
		{
			manager.shield = true;
			b_shield.isEnabled = false;
		}
	}

	public void SlowMotion()
	{
		if(!manager.Slowmotion)
		{
			manager.Slowmotion = true;
			b_slowmotion.isEnabled = false;
		}
	}

	public void Size()
	{
		if(!manager.sizeneemy)
		{
			manager.sizeneemy = true;
			b_sizenemy.isEnabled = false;
		}
	}

	public void SubEnemy()
	{
		if(!manager.noenemy)
		{
			manager.noenemy = true;
			b_subenemy.isEnabled = false;
		}
	}
}
