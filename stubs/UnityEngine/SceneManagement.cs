// Stand-in for Unity's scene manager: one scene at a time, built by the host's registered builder.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Engine.sceneName };
		}

		// Takes effect at the end of the frame.
		public static void LoadScene(string sceneName)
		{
			Engine.nextScene = sceneName;
		}
	}
}
