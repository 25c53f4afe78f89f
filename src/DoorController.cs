/*
 * Moves a door to a random waypoint at random intervals and opens it there with a Y-scale tween,
 * placing an invisible power-up just below it. A separate coroutine path fades the power-up out,
 * parks it out of play and clears the live flag.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

public partial class DoorController : MonoBehaviour 
{
	public bool isOpen;
	public GameObject PowerUp;

	private float timer;
	public bool isPowerLive;

	public GameController gc;
	public PowerUpController powerControler;

	public float minTime =  2;
	public float maxTime =  5;
	
	void Start()
	{
		// With integer arguments Random.Range returns 2 to 9, so checks come a whole number of
		// seconds apart.
		timer = Random.Range(2,10);
	}
	void Update()
	{
		if(timer > 0)
			timer -= Time.deltaTime;
		else
		{
			// A door opens only if none is open, no power-up is live, the game has started and no
			// power-up is held. Either way the timer restarts.
			if(!isOpen&&!isPowerLive&&gc.StartGame&&!powerControler.OnPowerUp)
			{
				OpenDoor();
			}
			timer = Random.Range(2,10);
		}
	}

	void OpenDoor()
	{
		GameObject[] points = GameObject.FindGameObjectsWithTag("Waypoints");
		int target = Random.Range(0, points.Length);
		transform.position = points[target].transform.position;
		PowerUp.transform.position = new Vector3(transform.position.x, transform.position.y - .5f,0f);
		PowerUp.GetComponent<SpriteRenderer>().color = new Color(255,255,255,0f);
		isOpen =true;
		transform.DOScaleY(1f,2f).SetEase(Ease.Linear).OnComplete(Close);
	}

	void PowerisLive()
	{
		StartCoroutine(RemovePower());
	}
	
	IEnumerator RemovePower()
	{
		yield return new WaitForSeconds(8);
		PowerUp.gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(255,255,255,0f), 2f).OnComplete(QuitarDot);
	}

	void QuitarDot()
	{
		isPowerLive = false;
		// Moving to z 550 takes the power-up out of play without deactivating it.
		PowerUp.transform.position = new Vector3 (0,0,550); 
	}

	void ResetSpawn()
	{
		isOpen =false;
	}
}
