/*
 * Drives the game from a console. Main registers the scene builders, loads MenuPrincipal and
 * prints the screen. It then reads one line at a time, hands each to Executar and prints the
 * screen again; a failed command prints its message and the loop goes on. Executar either runs
 * frames through Motor.RodarQuadro or passes a click to Clicar, which finds the tagged object, the
 * component by type name and a public method by name and argument count. Tela walks Motor.objetos
 * in the order the scene builder made them, so its lines keep that order.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The host's part that Unity played: loads MenuPrincipal, then follows the commands typed on
/// standard input, one a line, and prints the screen as text after each:
/// "quadros N" runs N frames of 0.02 real seconds; "clicar TAG Classe.metodo [valor]" is the UI
/// event that calls public method metodo of component Classe on the object tagged TAG; "sair" ends.
/// </summary>
public static class Programa
{
	/// <summary>
	/// Real seconds per frame; RodarQuadro multiplies this by Time.timeScale, so at timeScale 0 a
	/// frame still runs every script but with deltaTime 0.
	/// </summary>
	public const float duracaoQuadro = 0.02f;

	public static void Main ()
	{
		// Must come before LoadScene: CarregarCena looks the name up in Motor.cenas, and a name
		// not registered throws KeyNotFoundException.
		Cenas.Registrar ();
		SceneManager.LoadScene ("MenuPrincipal");
		Console.Write (Tela ());
		string linha;
		// Motor.saiu is checked first, so a quit set by the previous command ends the loop without
		// reading another line; a null ReadLine means end of input, and Trim lets " sair " end it
		// too.
		while (!Motor.saiu && (linha = Console.ReadLine ()) != null && linha.Trim () != "sair") {
			Console.WriteLine ("> " + linha);
			try {
				Executar (linha);
			} catch (Exception e) {
				Console.WriteLine ("não foi possível: " + e.Message);
			}
			Console.Write (Tela ());
		}
	}

	public static void Executar (string linha)
	{
		// RemoveEmptyEntries keeps repeated spaces from making empty parts: "quadros   5" gives
		// ["quadros", "5"].
		string[] partes = linha.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (partes.Length == 2 && partes [0] == "quadros") {
			// A non-number throws FormatException, printed by Main; a negative n runs no frames.
			int n = int.Parse (partes [1]);
			// A script that calls Application.Quit during a frame stops the remaining frames.
			for (int i = 0; i < n && !Motor.saiu; i++) {
				Motor.RodarQuadro (duracaoQuadro);
			}
		} else if ((partes.Length == 3 || partes.Length == 4) && partes [0] == "clicar") {
			// Parts are split on spaces, so a value cannot itself contain a space.
			Clicar (partes [1], partes [2], partes.Length == 4 ? partes [3] : null);
		} else {
			throw new ArgumentException ("comando desconhecido: " + linha);
		}
	}

	/// <summary>
	/// The UI event: alvo is "Classe.metodo", on the object tagged tag, shown or hidden; valor is
	/// true, false or a number, for a method that takes one.
	/// </summary>
	public static void Clicar (string tag, string alvo, string valor = null)
	{
		// Searches every object, hidden ones included, so menus saved hidden can still be clicked;
		// with a repeated tag, the first object made wins.
		GameObject obj = Motor.objetos.Find (o => o.tag == tag);
		if (obj == null) {
			throw new ArgumentException ("nenhum objeto com a tag " + tag);
		}
		string[] nomes = alvo.Split ('.');
		// The length check inside the predicate makes an alvo with no dot, or with several dots,
		// match no component, so it is reported as missing instead of failing on the index below.
		Component componente = Array.Find (obj.GetComponents<Component> (), c => nomes.Length == 2 && c.GetType ().Name == nomes [0]);
		if (componente == null) {
			throw new ArgumentException (tag + " não tem o componente de " + alvo);
		}
		int argumentos = valor == null ? 0 : 1;
		// Matching the parameter count as well picks between methods that share a name: no value
		// looks for a method with no parameters, one value for a method with one.
		MethodInfo metodo = Array.Find (componente.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public), m => m.Name == nomes [1] && m.GetParameters ().Length == argumentos);
		if (metodo == null) {
			throw new ArgumentException (alvo + " com " + argumentos + " valor(es) não existe");
		}
		object[] valores = null;
		if (valor != null) {
			// The invariant culture reads "0.5" with a dot on any machine, and "true" or "false"
			// become a bool; a value that does not convert throws, and Main prints the error.
			valores = new[] { Convert.ChangeType (valor, metodo.GetParameters () [0].ParameterType, CultureInfo.InvariantCulture) };
		}
		try {
			metodo.Invoke (componente, valores);
		} catch (TargetInvocationException e) {
			// Unwraps the reflection wrapper, so Main prints the script's own message.
			throw e.InnerException;
		}
	}

	/// <summary>
	/// The screen as text: what a player would see of the loaded scene.
	/// </summary>
	public static string Tela ()
	{
		StringBuilder tela = new StringBuilder ();
		tela.AppendLine (string.Format (CultureInfo.InvariantCulture, "== cena {0}, timeScale {1}, saiu do jogo: {2}", Motor.cenaCarregada, Time.timeScale, Motor.saiu));
		if (Camera.main != null) {
			tela.AppendLine ("câmera: " + Camera.main.transform.position + " rotação " + Camera.main.transform.rotation);
		}
		StringBuilder menus = new StringBuilder ("menus:");
		StringBuilder quadros = new StringBuilder ("quadros:");
		StringBuilder botoes = new StringBuilder ("botões ativos:");
		foreach (GameObject obj in Motor.objetos) {
			bool mostrado = obj.activeInHierarchy;
			if (mostrado && obj.GetComponent<AbrirMenu> () != null) {
				menus.Append (" " + obj.name);
			}
			if (mostrado && obj.name.StartsWith ("Quadro")) {
				quadros.Append (" " + obj.name);
			}
			// Buttons are listed by interactable alone, so a button inside a hidden menu is still
			// listed.
			if (obj.GetComponent<Button> () != null && obj.GetComponent<Button> ().interactable) {
				botoes.Append (" " + obj.name);
			}
			// Hidden objects are skipped only after the three summary lists have been gathered.
			if (!mostrado) {
				continue;
			}
			if (obj.GetComponent<Text> () != null) {
				tela.AppendLine (obj.name + ": " + (obj.GetComponent<Text> ().text ?? "").Replace ("\n", "\\n"));
			}
			if (obj.GetComponent<Slider> () != null) {
				// The colour comes from the object tagged with the slider's tag plus "Cor", for
				// example ValorCOM and ValorCOMCor; FindGameObjectWithTag sees only shown objects,
				// so a hidden colour object prints nothing.
				GameObject cor = GameObject.FindGameObjectWithTag (obj.tag + "Cor");
				tela.AppendLine (string.Format (CultureInfo.InvariantCulture, "{0}: {1:F2} {2}", obj.name, obj.GetComponent<Slider> ().value, cor != null ? cor.GetComponent<Image> ().color.ToString () : ""));
			} else if (obj.GetComponent<Image> () != null && !obj.name.EndsWith ("Cor")) {
				tela.AppendLine (obj.name + ": " + obj.GetComponent<Image> ().color);
			}
			if (obj.GetComponent<Toggle> () != null) {
				tela.AppendLine (obj.name + ": " + (obj.GetComponent<Toggle> ().isOn ? "marcado" : "desmarcado"));
			}
			if (obj.GetComponent<Light> () != null) {
				tela.AppendLine (string.Format (CultureInfo.InvariantCulture, "{0}: intensidade {1:F2}", obj.name, obj.GetComponent<Light> ().intensity));
			}
			if (obj.GetComponent<ControlePersonagem> () != null) {
				Animator animator = obj.GetComponent<Animator> ();
				// Selection is read from the first MeshRenderer on the character or its children,
				// which is the Marcador child that Cenas adds.
				tela.AppendLine (obj.name + ": " + animator.estado + " em " + obj.transform.position + " rotação " + obj.transform.rotation
					+ (animator.GetBool ("Bravo") ? ", bravo" : "") + (obj.GetComponentInChildren<MeshRenderer> ().enabled ? ", selecionado" : ""));
			}
			foreach (AudioSource som in obj.GetComponents<AudioSource> ()) {
				tela.AppendLine (string.Format (CultureInfo.InvariantCulture, "som em {0}: {1}{2}, volume {3:F3}", obj.name, som.isPlaying ? "tocando" : "parado", som.mute ? ", mudo" : "", som.volume));
			}
		}
		tela.AppendLine (menus.ToString ());
		tela.AppendLine (quadros.ToString ());
		tela.AppendLine (botoes.ToString ());
		tela.AppendLine ("áudio pausado: " + AudioListener.pause);
		// Filled by the last frame's OnGUI calls and cleared each frame, so after a click with no
		// frames run it still shows the previous frame's buttons.
		foreach (string botao in Motor.botoesDesenhados) {
			tela.AppendLine ("botão desenhado: " + botao);
		}
		return tela.ToString ();
	}
}
