/*
 * Gives a character a role label and a display name by comparing its GameObject tag with a fixed
 * list of tags, once in Start, and exposes both through getters. Until Start has run, both getters
 * return null.
 */
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	/// <summary>
	/// Unity adds a ThirdPersonCharacter when this script is attached, so GetComponent in Start
	/// finds one.
	/// </summary>
	[RequireComponent (typeof (ThirdPersonCharacter))]
	public class SetAttrsPersonagens : MonoBehaviour
	{

		private string nome, funcao;
		private string[] atividades;

		void Start ()
		{
			// Set attrs according to the tags.
			ThirdPersonCharacter personagem = GetComponent<ThirdPersonCharacter>();
			
			// Tags are checked in order and the first match sets both fields.
			if (personagem.CompareTag ("Programador1")) {
				funcao = "PROGRAMADOR";
				nome = "Godo Coutinho";
			} else if (personagem.CompareTag ("Programador2")) {
				funcao = "PROGRAMADOR";
				nome = "Alexandre Bocaiúva";
			} else if (personagem.CompareTag ("Programador3")) {
				funcao = "PROGRAMADOR";
				nome = "Elisa Quadros";
			} else if (personagem.CompareTag ("Programador4")) {
				funcao = "PROGRAMADOR";
				nome = "Noel Meirelles";
			} else if (personagem.CompareTag ("AnalistaTeste")) {
				funcao = "ANALISTA DE TESTE";
				nome = "Isaura Bogado";
			} else if (personagem.CompareTag ("Arquiteto")) {
				funcao = "ARQUITETO";
				nome = "Solano Sequera";
			} else if (personagem.CompareTag ("DesignerInteracao")) {
				funcao = "DESIGNER DE INTERAÇÃO";
				nome = "Honorina Sardina";
			} else if (personagem.CompareTag ("GerenteProjeto")) {
				funcao = "GERENTE DE PROJETO";
				nome = "Tristão Tévez";
			} else if (personagem.CompareTag ("RedatorTecnico")) {
				funcao = "REDATOR TÉCNICO";
				nome = "Vitória Gonçalves";
			} else if (personagem.CompareTag ("Cliente1")) {
				funcao = "CLIENTE";
				nome = "João Dias";
			} else if (personagem.CompareTag ("Cliente2")) {
				funcao = "CLIENTE";
				nome = "Luís Ribeiro";
			} else {
				funcao = "EXECUTIVO";
				nome = "Tânia Martins";
			}
		}

		/// <summary>
		/// Reads the value set by Start.
		/// </summary>
		public string getFuncao() {
			return funcao;
		}

		public string getNome() {
			return nome;
		}

		private void Update ()
		{
			
		}

	}
}
