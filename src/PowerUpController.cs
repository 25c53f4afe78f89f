/*
 * Handles the collectible power-up and four timed powers: a shield, slowing enemies, shrinking
 * enemies and hiding some enemies. Each Activate method acts only after the game has started and
 * while its own effect is off. It clears the manager's selection flag, decrements and saves that
 * power's counter, refreshes SelectionPowerUps, and starts an 8-second coroutine that undoes the
 * effect. The first use of any power unlocks an achievement once.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

public class PowerUpController : MonoBehaviour 
{
	public DoorController doors;
	public GameObject [] enemy;
	public bool OnPowerUp;

	public GameController gc;

	Singleton manager;

	public UIButton b_shield, b_subenemy, b_slowmotion, b_sizenemy;



	public bool OnShield,OnSlow, OnSize, OnSub;

	public SelectionPowerUps selecpower;
	
	public int firstPowerUsed;
	// Use this for initialization
	void Start () 
	{
		if (manager == null)
		{
			// FIND MANAGER OBJECT IN SCENE AND REFERENCE SCRIPT
			manager = GameObject.Find("Manager").GetComponent<Singleton>();
		}

		// Enemies are gathered once at start. FindGameObjectsWithTag returns only active objects,
		// so enemies inactive at that moment never take part in any power.
		enemy = GameObject.FindGameObjectsWithTag("Enemy");

		if(PlayerPrefs.HasKey("f_power"))
		{
			firstPowerUsed = PlayerPrefs.GetInt("f_power");
		}

	}

	/// <summary>
	/// A pickup counts only while the door reports a live power-up. It gives 5 dots and clears that
	/// flag so a second contact can't score again. It moves the pickup to z 500 and sets OnPowerUp,
	/// which DoorController checks before opening.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player" && doors.isPowerLive)
		{
			gc.UpdateDots(5);
			doors.isPowerLive = false;
			transform.position = new Vector3 (0f, 0f, 500f);
			OnPowerUp = true;
			audio.Play();
		}
	}

	public void ActivateShield()
	{
		if(gc.StartGame)
		{
			if(!OnShield)
			{
				if(firstPowerUsed == 0)
				{
					firstPowerUsed = 1;
					PlayerPrefs.SetInt("f_power", firstPowerUsed);
					SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("The_Intelligent");				
				}

				// The shield object is found by name each time, and its renderer and collider are
				// both on for the 8 seconds until OffShield.
				GameObject shield = GameObject.Find("ShieldMesh");
				shield.GetComponent<MeshRenderer>().enabled = true;
				shield.GetComponent<Collider>().enabled = true;
				StartCoroutine(OffShield());
				manager.shield = false;
				OnShield = true;
				manager.ShieldCounter--;
				PlayerPrefs.SetInt("shieldpower", manager.ShieldCounter);

				selecpower.UpdateCoutners();
				selecpower.UpdaterInfo();



			}
		}
	}

	public void ActivateSlowMotion()
	{
		if(gc.StartGame)
		{
			if(!OnSlow)
			{
				if(firstPowerUsed == 0)
				{
					firstPowerUsed = 1;
					PlayerPrefs.SetInt("f_power", firstPowerUsed);
					SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("The_Intelligent");
				}

				OnSlow = true;
				foreach(GameObject ene in enemy)
				{
					// OffPowerSlow later sets a fixed 2.73, not each enemy's earlier speed.
					ene.GetComponent<EnemyControls>().speed = .5f;
				}
				StartCoroutine(OffPowerSlow());
				manager.Slowmotion = false;
				manager.SlowCounter --;
				PlayerPrefs.SetInt("slowpower", manager.SlowCounter);
				
				selecpower.UpdateCoutners();
				selecpower.UpdaterInfo();
			}
		}
	}

	public void ActivateSizeEnemy()
	{
		if(gc.StartGame)
		{
			if(!OnSize)
			{
				if(firstPowerUsed == 0)
				{
					firstPowerUsed = 1;
					PlayerPrefs.SetInt("f_power", firstPowerUsed);
					SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("The_Intelligent");
				}

				OnSize = true;
				foreach(GameObject ene in enemy)
				{
					// Enemies tween to 0.3 over one second and are tweened back to 0.7 after eight
					// seconds.
					ene.transform.DOScale(new Vector3(0.3f,0.3f,0.3f),1f);
				}
				StartCoroutine(OffPowerSizeEnemy());
				manager.sizeneemy = false;
				manager.SizeEnemyCounter --;
				PlayerPrefs.SetInt("sizepower", manager.SizeEnemyCounter);

				selecpower.UpdateCoutners();
				selecpower.UpdaterInfo();
			}
		}
	}
	public void ActivateSubEnemy()
	{
		if(gc.StartGame)
		{
			if(!OnSub)
			{
				if(firstPowerUsed == 0)
				{
					firstPowerUsed = 1;
					PlayerPrefs.SetInt("f_power", firstPowerUsed);
					SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("The_Intelligent");
				}

				// x starts counting at 1, so the first two enemies stay and every one from index 2
				// on is deactivated. With 5 enemies, 3 are hidden.
				int x = 0; 
				OnSub = true;
				for (int i = 0; i < enemy.Length; i++)
				{
					x ++;
					if(x >= 3)
					{
						enemy[i].SetActive(false);
					}
				}
				StartCoroutine(OffSubEnemy());
				manager.noenemy = false;
				manager.SubEnemyCounter--;
				PlayerPrefs.SetInt("subdpower", manager.SubEnemyCounter);

				selecpower.UpdateCoutners();
				selecpower.UpdaterInfo();
			}
		}
	}

	IEnumerator OffPowerSlow()
	{
		yield return new WaitForSeconds(8);
		foreach (GameObject ene in enemy)
		{
			ene.GetComponent<EnemyControls>().speed = 2.73f;
		}
		
		OnSlow = false;
	}

	IEnumerator OffSubEnemy()
	{
		yield return new WaitForSeconds(8);
		// Every gathered enemy is reactivated, including ones that were never hidden.
		foreach (GameObject ene in enemy)
		{
			ene.SetActive(true);
		}
		
		OnSub = false;
	}

	IEnumerator OffShield()
	{
		yield return new WaitForSeconds(8);
		OnShield = false;
		GameObject shield = GameObject.Find("ShieldMesh");
		shield.GetComponent<MeshRenderer>().enabled = false;
		shield.GetComponent<Collider>().enabled = false; 
	}

	IEnumerator OffPowerSizeEnemy()
	{
		yield return new WaitForSeconds(8);
		foreach (GameObject ene in enemy)
		{
			ene.transform.DOScale(new Vector3(0.7f,0.7f,0.7f),1f);
		}
		
		OnSize = false;
	}
}
