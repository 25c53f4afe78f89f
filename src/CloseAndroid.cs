/*
 * Quits the application while the Menu, Home or Escape key is held.
 */
using UnityEngine;

public class CloseAndroid : MonoBehaviour {
	
	void Update () 
	{
		if(Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape))
			Application.Quit ();
	}
}
