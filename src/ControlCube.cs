/*
 * Moves this rigidbody by one-finger drags while GameController.instance.StartGame is set, and
 * zeroes its velocity otherwise. A stationary, lifted or cancelled touch also stops it.
 */
using UnityEngine;

public class ControlCube : MonoBehaviour {

	public float speed;
	public float Maxspeed;
	private Vector3 pos;
	private Vector2 previousPos;


	// Use this for initialization
	void Start () {
		previousPos = transform.position;

	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		MoveCube();
		previousPos = transform.position;
	}

	void MoveCube()
	{
		if(GameController.instance.StartGame){
			if( Input.touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
				Ray camray = Camera.main.ScreenPointToRay (touch.position);
				if( Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					RaycastHit hitInfo;
					
					// Velocity changes only when the touch ray hits some collider within 100
					// units.
					if( Physics.Raycast(camray, out hitInfo, 100.0f))
					{
						// deltaPosition is the screen movement since the last frame. For example,
						// delta (10,0) with speed 2 gives (20,0,0), which clamping to a Maxspeed
						// of 5 turns into (5,0,0).
						pos = Input.GetTouch (0).deltaPosition * speed;
						rigidbody.velocity = Vector3.ClampMagnitude(pos, Maxspeed);

					}
					
				}
				else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled || Input.GetTouch(0).phase == TouchPhase.Stationary)
				{
					rigidbody.velocity = Vector3.zero;
				}
			}
		
		}
		else{
			rigidbody.velocity = Vector3.zero;
		}
	}
}
