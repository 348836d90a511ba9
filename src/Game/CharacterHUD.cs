/*
 * Owns a character's pooled health bar and its floating text. InitHUD spawns an ally or enemy bar
 * under the shared HUD root, makes it follow the mp_Head child and fills it completely. The other
 * methods update, hide, label or return that bar, so InitHUD must run before them.
 */
using UnityEngine;
using UI;

namespace Game {
	public class CharacterHUD : MonoBehaviour {
		private HUDBar hud;
		private Transform target;
		private CharacterHealth character;

		void Awake () {
			// FindChild looks only at direct children; LevelUp repeats this lookup before spawning
			// its text.
			target = transform.FindChild ("mp_Head");
		}
			
		public void InitHUD(CharacterHealth character) {
			this.character = character;
			Transform hudroot = null;
			if (character.Team == CharacterTeam.Ally) {
				hudroot = Pool.SpawnHud (GloabResource.Ins.AllyHud, Vector3.zero, Quaternion.identity);

			} else{
				hudroot = Pool.SpawnHud (GloabResource.Ins.EnemyHud, Vector3.zero, Quaternion.identity);
			}
				
			if (hudroot != null) {
				hudroot.transform.SetParent (HUDRoot.Ins.transform);
				hudroot.transform.localScale = Vector3.one;
				hudroot.transform.localPosition = Vector3.zero;
				hudroot.GetComponent<UIFollowTarget> ().Target = target;
				hud = hudroot.GetComponent<HUDBar> ();

				hud.InitFillAmoutValue (1);
				hud.name = "Hud_" + character.RoleType + "_" + character.name;
			}

		}

		public void UpdateHud (int hp, bool lerp = false) {
			// The fill comes from the health component's HP/MaxHP ratio, not from the hp argument.
			float percent = character.GetHpFloatValue ();
			hud.UpdateFillAmoutValue (percent, lerp);
		}

		public void Hide () {
			hud.gameObject.SetActive (false);
		}

		public void Show () {
			// Keeps the bar hidden for dead characters.
			if (character.characterHealth.IsAlive)
				hud.gameObject.SetActive (true);
		}

		public void SetText(string text){
			hud.SetText (text);
		}

		public void LessHP (int damage, bool isCrit) {
			// Heroes always get the hero hurt text, whether or not the hit was a crit.
			if (character.characterHealth.RoleType == RoleType.Hero) {
				HUDText.SpawnHUDText (GloabResource.Ins.HUDTextHeroHurt, target, "-" + damage);
				return;
			}

			if (isCrit) {
				HUDText.SpawnHUDText (GloabResource.Ins.HUDTextCrit, target, "-" + damage);
			} else
				HUDText.SpawnHUDText (GloabResource.Ins.HUDTextNormal, target, "-" + damage);
		}

		public void LevelUp(){
			target = transform.FindChild ("mp_Head");
			HUDText.SpawnHUDText (GloabResource.Ins.HUDLevelUp, target, "Level Up");
		}

		public void GetItem(string text){
			HUDText.SpawnHUDText (GloabResource.Ins.HUDGetItem, target, text);
		}

		public void AddHp (int cure) {
			HUDText.SpawnHUDText (GloabResource.Ins.HUDTextCure, target, "+" + cure);
		}

		public void DestroyHud () {
			Pool.DespawnHud (hud.transform);
		}

	}
}
