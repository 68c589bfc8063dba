// Stand-in for Unity's scene loading (namespace UnityEngine.SceneManagement): at the end of the
// frame the current objects go and the layout the host registered for the scene builds it.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
		public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
	}
}
