/*
 * Draws one centered "Teste" button each GUI pass; clicking does nothing.
 */
using UnityEngine;

public class Menu : MonoBehaviour {


	void Start () {
	
	}

	void Update () {	
	
	}

	private void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width/2, Screen.height/2, 90,60), "Teste"))
		{
			
		}
	}
}
