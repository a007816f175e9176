// Stand-in for Unity's UI (UnityEngine.UI) and scene loading (UnityEngine.SceneManagement): only
// the members that src/ calls. Nothing is drawn; the host reads the values to show them.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Image : Component
	{
		public Color color = Color.white;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Motor.CarregarCena (sceneName);
		}
	}
}
