// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the scenes are the host's, each a name and the
// code that builds it (Engine.scenes).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Outside a frame the scene loads at once; inside one, at the frame's end.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			if (Engine.inFrame)
			{
				Engine.pendingScene = sceneName;
			}
			else
			{
				Engine.load(sceneName);
			}
		}

		/// <summary>
		/// Progress climbs by 0.3 a frame and holds at 0.9 until allowSceneActivation; the scene then loads at the frame's end.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Engine.loading = new AsyncOperation { scene = sceneName };
		}
	}
}
