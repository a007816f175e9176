// Stand-in for the Unity engine (UnityEngine.dll), which is not here: a plain replacement with only
// the members that src/ calls, so that the game's scripts build and run outside Unity. It renders
// nothing; Motor.cs holds the host's side (the loaded objects and the frame loop).
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		private readonly List<Component> componentes = new List<Component> ();
		private bool ativo = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Motor.objetos.Add (this);
		}

		public bool activeSelf {
			get { return ativo; }
		}

		/// <summary>
		/// Shown: the object and every parent above it are active.
		/// </summary>
		public bool activeInHierarchy {
			get { return ativo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			ativo = value;
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T componente = new T ();
			componente.gameObject = this;
			componentes.Add (componente);
			return componente;
		}

		public T GetComponent<T> ()
		{
			T[] achados = GetComponents<T> ();
			return achados.Length > 0 ? achados [0] : default(T);
		}

		public T[] GetComponents<T> ()
		{
			List<T> achados = new List<T> ();
			foreach (Component c in componentes) {
				if (c is T t) {
					achados.Add (t);
				}
			}
			return achados.ToArray ();
		}

		/// <summary>
		/// The object first, then its children depth first, shown or not.
		/// </summary>
		public T GetComponentInChildren<T> ()
		{
			T achado = GetComponent<T> ();
			if (achado == null) {
				foreach (Transform filho in transform.filhos) {
					achado = filho.gameObject.GetComponentInChildren<T> ();
					if (achado != null) {
						break;
					}
				}
			}
			return achado;
		}

		/// <summary>
		/// The first shown object with the tag, in the order the objects were made, or null.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] achados = FindGameObjectsWithTag (tag);
			return achados.Length > 0 ? achados [0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Motor.objetos.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag (tag);
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> filhos = new List<Transform> ();

		public Transform parent { get; private set; }

		public void SetParent (Transform parent)
		{
			this.parent = parent;
			parent.filhos.Add (this);
		}
	}

	public class MonoBehaviour : Component
	{
		private static readonly Dictionary<string, MethodInfo> metodos = new Dictionary<string, MethodInfo> ();
		internal bool iniciado;

		/// <summary>
		/// Calls the script's own Start, Update or OnGUI, public or private, if it has one.
		/// </summary>
		internal void Chamar (string nome)
		{
			string chave = GetType ().FullName + "." + nome;
			MethodInfo metodo;
			if (!metodos.TryGetValue (chave, out metodo)) {
				metodo = GetType ().GetMethod (nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				metodos [chave] = metodo;
			}
			if (metodo != null) {
				try {
					metodo.Invoke (this, null);
				} catch (TargetInvocationException e) {
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				}
			}
		}
	}

	[System.AttributeUsage (System.AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : System.Attribute
	{
		public RequireComponent (System.Type type)
		{
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Set (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	/// <summary>
	/// Keeps the three angles it was made from, so a run can show where a character faces.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			Quaternion q = new Quaternion ();
			q.eulerAngles = new Vector3 (x, y, z);
			return q;
		}

		public override string ToString ()
		{
			return eulerAngles.ToString ();
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f, 1); } }
		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, width, height);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// The frame's real seconds times timeScale, set by Motor.RodarQuadro.
		/// </summary>
		public static float deltaTime;
	}

	public static class Random
	{
		private static readonly System.Random gerador = new System.Random ();

		public static float Range (float min, float max)
		{
			return min + (float)gerador.NextDouble () * (max - min);
		}
	}

	public static class Debug
	{
		public static void LogWarning (object message)
		{
			System.Console.Error.WriteLine (message);
		}
	}

	public static class Application
	{
		public static void Quit ()
		{
			Motor.saiu = true;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing: records the button for the host to show, and is never clicked.
		/// </summary>
		public static bool Button (Rect position, string text)
		{
			Motor.botoesDesenhados.Add ("\"" + text + "\" " + position);
			return false;
		}
	}

	public static class RenderSettings
	{
		public static float ambientIntensity;
		public static float reflectionIntensity;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera : Component
	{
		/// <summary>
		/// The shown Camera tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get {
				GameObject obj = GameObject.FindGameObjectWithTag ("MainCamera");
				return obj != null ? obj.GetComponent<Camera> () : null;
			}
		}
	}

	public class Light : Component
	{
		public float intensity = 1;
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class NavMeshAgent : Component
	{
	}

	/// <summary>
	/// Plays no sound: it only keeps whether it plays, its mute and its volume.
	/// </summary>
	public class AudioSource : Component
	{
		public bool mute;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play (ulong delay)
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// Keeps its bools and its current state. The game's animator controller is not here; of its
	/// transitions only the one that the scripts wait for is kept: Sentar set to false stands the
	/// character up, into state "EmPe". Nothing else moves by itself.
	/// </summary>
	public class Animator : Component
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public string estado { get; private set; } = "";

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
			if (name == "Sentar" && !value) {
				estado = "EmPe";
			}
		}

		public bool GetBool (string name)
		{
			bool valor;
			return bools.TryGetValue (name, out valor) && valor;
		}

		public void Play (string stateName, int layer, float normalizedTime)
		{
			estado = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo (estado);
		}
	}

	public struct AnimatorStateInfo
	{
		private readonly string estado;

		public AnimatorStateInfo (string estado)
		{
			this.estado = estado;
		}

		public bool IsName (string name)
		{
			return estado == name;
		}
	}
}
