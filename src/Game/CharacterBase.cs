/*
 * Base for all character components, holding references to the sibling components on the same
 * GameObject plus a few position helpers. Each derived component has its own copies of these
 * references, and they stay null until Init runs on that instance.
 */
using UnityEngine;

namespace Game {
	public class CharacterBase : MonoBehaviour {
		[HideInInspector]
		public CharacterMove characterMove;
		[HideInInspector]
		public CharacterAttack characterAttack;
		[HideInInspector]
		public CharacterState characterState;
		[HideInInspector]
		public CharacterSkill characterSkill;
		[HideInInspector]
		public CharacterHealth characterHealth;
		[HideInInspector]
		public CharacterWeapon characterWeapon;
		[HideInInspector]
		public CharacterBuff characterBuff;
		[HideInInspector]
		public CharacterRenderer characterRenderer;
		[HideInInspector]
		public CharacterSpawn characterSpawn;
		[HideInInspector]
		public CharacterDespawn characterDespawn;
		[HideInInspector]
		public CharacterAudio characterAudio;

		/// <summary>
		/// GetComponent looks only on this GameObject; a component that is not attached leaves its
		/// field null.
		/// </summary>
		public void Init(){
			characterState = GetComponent<CharacterState> ();
			characterAttack = GetComponent<CharacterAttack> ();
			characterMove = GetComponent<CharacterMove> ();
			characterSkill = GetComponent<CharacterSkill> ();
			characterHealth = GetComponent<CharacterHealth> ();
			characterWeapon = GetComponent<CharacterWeapon> ();
			characterBuff = GetComponent<CharacterBuff> ();
			characterRenderer = GetComponent<CharacterRenderer> ();
			characterSpawn = GetComponent<CharacterSpawn> ();
			characterDespawn = GetComponent<CharacterDespawn> ();
			characterAudio = GetComponent<CharacterAudio> ();
		}

		public Vector3 Position{
			get{
				return transform.position;
			}
		}

		public Vector3 HigherPosition(float h = 1){
			return transform.position + new Vector3 (0, h, 0);
		}

		/// <summary>
		/// Needs characterHealth set by Init; it adds the half NavMeshAgent height that
		/// CharacterHealth reads in Awake.
		/// </summary>
		public Vector3 CenterPosition{
			get{
				return transform.position + new Vector3 (0, characterHealth.CenterHeight, 0);
			}
		}
	}
}
