using UnityEngine;

/// <summary>
/// This script, when placed next to a camera, will keep the viewport rectangle in sync with the screen area between two target transforms.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour {
	/// <summary>
	/// Camera whose screen projection positions the two markers; defaults to Camera.main in Start.
	/// </summary>
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	
	Camera mCam;
	
	void Start () {
		mCam = camera;
		
		if (sourceCamera == null) sourceCamera = Camera.main;
	}
	
	void LateUpdate () {
		if (topLeft != null && bottomRight != null) {
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Viewport origin is bottom-left, so x comes from topLeft and y from bottomRight. With
			// a 1000 px wide screen, tl.x = 100 gives x = 0.1.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
				
			// Orthographic size follows the rect height, so world scale matches a full-screen
			// camera of size fullSize.
			float size = fullSize * rect.height;
			
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
