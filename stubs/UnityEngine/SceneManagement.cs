// Stand-in for the Unity engine's UnityEngine.SceneManagement namespace, which Promotions imports
// and does not use; the game loads scenes through Application.LoadLevel.
namespace UnityEngine.SceneManagement {
	public static class SceneManager { }
}
