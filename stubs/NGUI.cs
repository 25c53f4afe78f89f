// Stand-in for NGUI's widgets: plain MonoBehaviours holding what the game's scripts set and read.
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour {
	public string text = "";
	public int width = 100;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
	public string normalSprite;
}

public class UI2DSprite : MonoBehaviour {
	public float alpha = 1f;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float alpha = 1f;
}

public class UICenterOnChild : MonoBehaviour {
	public GameObject centeredObject;
}
