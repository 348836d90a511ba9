/*
 * Tracks a character's HP and life state, turning damage, healing, death and revival into HUD
 * updates, state-machine events, despawning, audio and listener events. Hurt clamps HP into
 * 0..MaxHP, then either kills the character through Dead or plays a hit reaction through Hit.
 * Revive restores HP, a hidden HUD, the state machine and a short invincibility, then resumes the
 * game after a delay. Body radius and center height come from the NavMeshAgent, if there is one,
 * and feed range checks and CenterPosition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameClient;
using UI;
namespace Game {
	public class CharacterHealth : CharacterBase {
		public int Level = 1;
		public int HP;
		public int MaxHP;
		public HeroInfo HeroInfo;
		public RoleType RoleType;
		public CharacterTeam Team;
		public BodyType BodyType = BodyType.Animal;

		[NonSerialized] public bool IsAlive = true;

		public bool IsInvincible;

		public float HitBackTime = 1;
		[NonSerialized] public float BodyRadius;
		[NonSerialized] public float CenterHeight;
		[NonSerialized] public float HitTimer;

		CharacterHUD hud;



		public event OnCharacterHurt OnHurt;
		public event OnCharacterDead OnDead;
		public event OnCharacterCure OnCure;
		public event OnCharacterRevive OnRevive;

		public delegate void OnCharacterHurt (int hp);
		public delegate void OnCharacterDead (CharacterBase murderer);
		public delegate void OnCharacterCure (int power);
		public delegate void OnCharacterRevive (CharacterBase saver);

		void Awake () {
			hud = GetComponent<CharacterHUD> ();
			NavMeshAgent agent = GetComponent<NavMeshAgent> ();
			if (agent != null) {
				// Both stay at 0 when there is no agent, so range checks then use the raw
				// distance.
				BodyRadius = GetComponent<NavMeshAgent> ().radius;
				CenterHeight = GetComponent<NavMeshAgent> ().height / 2;
			}
		}

		public void InitHud (bool hide = false) {
			hud.InitHUD (this);
			if (hide)
				hud.Hide ();

		}

		public void HideHud () {
			hud.Hide ();
		}

		public void LevelUp () {
			float percent = characterHealth.GetHpFloatValue ();
			characterHealth.MaxHP = characterHealth.HeroInfo.Life;
			// The HP ratio is kept across the level-up and rounded up: 50/120 is about 0.417, and
			// times a new MaxHP of 130 that is 54.2, giving 55.
			characterHealth.HP = Mathf.CeilToInt (characterHealth.MaxHP * percent);
			GameObject levelUpEffect = GameObject.Instantiate (GloabResource.Ins.LevelUpEffect);
			levelUpEffect.transform.parent = characterSkill.MpDict[MountPointType.Foot];
			levelUpEffect.transform.localPosition = Vector3.zero;
			levelUpEffect.transform.localScale = Vector3.one;
			Destroy (levelUpEffect, 3.0f);
			GamePlayBoard.Ins.SetGlobalHUDValue(characterHealth.MaxHP,characterHealth.GetHpFloatValue(), false);
			hud.LevelUp ();
		}

		public void GetItem(string text){
			hud.GetItem (text);
		}

		public void ShowHud () {
			hud.Show ();
		}

		public void DestroyHud () {
			hud.DestroyHud ();
		}

		public void SetHudText(string text){
			
			hud.SetText(text);
		}

		public void Hurt (CharacterBase murderer, int damage, bool causeHurt, bool critDamage) {
			if (IsInvincible)
				return;
			HP -= damage;
			// E.g. HP 30 hit for 50 goes to -20 and is clamped to 0, which leads to Dead below.
			HP = Mathf.Clamp (HP, 0, MaxHP);

			// Destructive objects raise OnDead on every hit that gets past invincibility and skip
			// the HUD, hurt events and death handling.
			if (RoleType == RoleType.DestructiveObject) {
				if (OnDead != null) {
					OnDead (murderer);
				}
				return;
			}

			hud.UpdateHud (HP, false);
			hud.LessHP (damage, critDamage);
			if (OnHurt != null) {
				OnHurt (HP);
			}

			if (HP <= 0) {
				// Dead runs before OnDead, so listeners already see IsAlive as false.
				Dead (critDamage);
				if (OnDead != null) {
					OnDead (murderer);
				}
			} else {
				Hit (causeHurt);
			}
		}

		public void Cure (int power, bool lerp = false) {
			HP += power;
			HP = Mathf.Clamp (HP, 0, MaxHP);

			hud.UpdateHud (HP, lerp);
			hud.AddHp (power);

			if (OnCure != null) {
				OnCure (power);
			}
		}

		void Dead (bool isCritDamage) {
			hud.DestroyHud ();
			characterBuff.StopAllBuff ();
			IsAlive = false;
			characterSkill.UsingSkill = false;
			if (RoleType == RoleType.Hero) {
				characterState.ProcessEvent (FSM.Event.Death);
			}

			if (RoleType != RoleType.Hero) {
				if (characterState.FlyClip != null)
					characterState.ProcessEvent (FSM.Event.Death, isCritDamage);
				else
					characterState.ProcessEvent (FSM.Event.Death, false);
				
				characterDespawn.Despawn (isCritDamage);
			}

			if (characterAudio != null)
				characterAudio.PlayDeadAudio ();
		}

		void Hit (bool causeHit) {
			HitTimer = 0;
			// While the renderer still shows an earlier hurt, the monster flash and hit event, or
			// the hero hurt sound, are skipped.
			if (!characterRenderer.hurted) {
				if (RoleType == RoleType.Monster) {
					characterRenderer.SetHurt ();
					// A Hit event is sent only when this hit may interrupt and the monster is not
					// already in the hit state.
					if (!characterState.IsCurrentState (FSM.State.Hited) && causeHit) {
						characterState.ProcessEvent (FSM.Event.Hit);
					}
				} else if (RoleType == RoleType.Hero && characterAudio != null) {
					characterAudio.PlayHitAudio ();
				}
			}
		}

		public float GetHpFloatValue () {
			// E.g. HP 30 of MaxHP 120 gives 0.25.
			return (float)HP / (float)MaxHP;
		}

		public void OnHitEnd () {
			characterState.ProcessEvent (FSM.Event.Back_To_Idle);
		}

		public void Revive (CharacterBase saver, int hp = -1, bool useAnimation = true) {
			IsAlive = true;
			InitHud (true);
			// The default of -1 means full HP; any hp of 0 or more is used as given.
			if (hp < 0) {
				HP = MaxHP;
			} else {
				HP = hp;
			}

			if(useAnimation)
				characterState.animator.Play ("revive");
			else
				characterState.animator.Play ("stand0");
			if (useAnimation) {
				GameObject reviveEffect = GameObject.Instantiate (GloabResource.Ins.ReviveEffect);
				reviveEffect.transform.parent = characterSkill.MpDict[MountPointType.Custom2];
				reviveEffect.transform.localPosition = Vector3.zero;
				reviveEffect.transform.localScale = Vector3.one;
				reviveEffect.transform.localRotation = Quaternion.identity;
				Destroy (reviveEffect, 3.0f);
			}
			characterState.ProcessEvent (FSM.Event.Revive);

			if (OnRevive != null) {
				OnRevive (saver);
			}

			// Registers the Hero component if one is present, otherwise this component.
			CharacterManager.HeroSpawn (GetComponent<Hero> () ?? (CharacterBase)this);
			characterBuff.buffInvincible.Start (5, null);

			StartCoroutine (ResumeGameDelay (2));
		}

		System.Collections.IEnumerator ResumeGameDelay(float delay){
			yield return new WaitForSeconds (delay);
			GameManager.Ins.ResumeGame (); 
		}
	}
}
