// Stand-in engine's host side, with no Unity counterpart: the loaded scene's objects, the scene
// builders that the host registers in place of scene files, and the frame loop that calls the
// scripts' Start, Update and OnGUI as Unity did.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Motor
	{
		public static readonly List<GameObject> objetos = new List<GameObject> ();
		public static readonly Dictionary<string, System.Action> cenas = new Dictionary<string, System.Action> ();
		public static readonly List<string> botoesDesenhados = new List<string> ();
		public static string cenaCarregada;
		/// <summary>
		/// Set by Application.Quit.
		/// </summary>
		public static bool saiu;

		/// <summary>
		/// Drops the loaded scene's objects and builds the named scene with its builder.
		/// </summary>
		public static void CarregarCena (string nome)
		{
			objetos.Clear ();
			cenaCarregada = nome;
			cenas [nome] ();
		}

		/// <summary>
		/// One frame of the given real seconds: Start once on each script of a shown object before
		/// its first Update, in the order the objects were made, then Update, then OnGUI.
		/// </summary>
		public static void RodarQuadro (float segundos)
		{
			Time.deltaTime = segundos * Time.timeScale;
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject obj in objetos) {
				scripts.AddRange (obj.GetComponents<MonoBehaviour> ());
			}
			foreach (MonoBehaviour script in scripts) {
				if (!script.iniciado && script.gameObject.activeInHierarchy) {
					script.iniciado = true;
					script.Chamar ("Start");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.iniciado && script.gameObject.activeInHierarchy) {
					script.Chamar ("Update");
				}
			}
			botoesDesenhados.Clear ();
			foreach (MonoBehaviour script in scripts) {
				if (script.iniciado && script.gameObject.activeInHierarchy) {
					script.Chamar ("OnGUI");
				}
			}
		}
	}
}
