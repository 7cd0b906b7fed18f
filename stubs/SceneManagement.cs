// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement): the scenes are
// Engine.Scenes, in build order.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static int sceneCountInBuildSettings { get { return Engine.Scenes.Length; } }

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.sceneIndex };
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Application.LoadLevel(Engine.Scenes[sceneBuildIndex]);
		}
	}
}
