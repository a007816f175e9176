// Stand-in for the ThirdPersonCharacter of Unity's Standard Assets, which is not here. The game
// uses only its type, as a component on each character, so it is an empty behaviour.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter : MonoBehaviour
	{
	}
}
