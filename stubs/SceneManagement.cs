/*
 * Stand-in for the Unity engine (not Unity itself): UnityEngine.SceneManagement. There are no scene
 * files: LoadScene asks the host to load at the end of the frame, and the host raises sceneLoaded,
 * where the program that hosts the scripts builds the scene's objects.
 */
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name) { this.name = name; }
		public string name { get; private set; }
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(string sceneName) { Host.PedeCena(sceneName); }

		public static Scene GetActiveScene() { return new Scene(Host.cenaAtiva); }

		internal static void Carregada(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
	}
}
