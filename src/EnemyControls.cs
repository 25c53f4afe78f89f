/*
 * Drives an enemy in a straight line once the game has started, and turns it away from walls at a
 * random angle.
 */
using UnityEngine;

public class EnemyControls : MonoBehaviour {

	public Transform enemy;
	public float speed;
	public float RandomX, RandomY;
	public Vector3 direction;
	
	private Shader startshader;
	public Shader OutLineShader;
	public Texture2D texture;

	// Use this for initialization
	void Start () {
		RandomStart();
		startshader = renderer.material.shader ;
	}
	
	void FixedUpdate () {
		if(GameController.instance.StartGame)
		{
			// Moving through the rigidbody keeps physics contacts working, and the position
			// advances by speed units per second along direction.
			Vector3 enemyMove = transform.position + (direction * speed * Time.deltaTime);
			enemy.rigidbody.MovePosition(enemyMove);
		}
	}

	void OnCollisionStay(Collision other)
	{
		if(other.collider.name == "Walls")
		{
			// The new heading is the wall's contact normal rotated about z by up to 70 degrees
			// either way, so bounces are not mirror reflections. A normal of (1,0,0) turned 30
			// degrees gives about (0.87,0.5,0).
			direction = other.contacts[0].normal;
			direction = Quaternion.AngleAxis(Random.Range (-70f, 70f), Vector3.forward) *direction;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Enemy")
		{

		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Enemy")
		{

		}
	}

	void RandomStart()
	{
		direction = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),0f).normalized;
	}
}
