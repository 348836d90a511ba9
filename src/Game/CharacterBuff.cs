/*
 * Holds one instance of each buff type for a character and runs them from its own Update once the
 * game has started. BuffList and buffState are parallel lists filled in the same order in Awake,
 * so index i in each refers to the same buff. buffState mirrors each buff's started flag as a
 * readable Name-Start or Name-Stop string. Stop, pause and resume act only on buffs that are
 * currently started, and a selected character draws wire spheres for the two area buffs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game {
	/// <summary>
	/// 角色身上的增益
	/// </summary>
	public class CharacterBuff : CharacterBase {
		
		public BuffAttackSpeedUp buffAttackSpeedUp;
		public BuffMoveSpeedUp buffMoveSpeedUp;
		public BuffInvincible buffInvincible;
		public BuffFreeze buffFreeze;
		public BuffAddMaterial buffAddMaterial;
		public BuffUseSkillOnDead buffUseSkillOnDead;
		public BuffCureAround buffCureAround;
		public BuffHealthUp buffHealthUp;
		public BuffAttackPowerUp buffAttackPowerUp;
		public GameClient.BuffMoveSpeedUpAround buffMoveSpeedAround;
		public BuffCureInterval buffCureInterval;
		public BuffAttackSpeedUpAround buffAttackSpeedUpAround;
		public BuffSprint buffSprint;
		/// <summary>
		/// Capacity 13 matches the thirteen buffs added in Awake.
		/// </summary>
		List<BuffBase> BuffList = new List<BuffBase> (13);

		/// <summary>
		/// Entry i tracks BuffList[i]; adding a buff means adding its string at the same position.
		/// </summary>
		public List<string> buffState = new List<string> (13);

		void Awake(){
			buffAttackSpeedUp = new BuffAttackSpeedUp (this);
			buffMoveSpeedUp = new BuffMoveSpeedUp (this);
			buffInvincible = new BuffInvincible (this);
			buffFreeze = new BuffFreeze (this);
			buffAddMaterial = new BuffAddMaterial (this);
			buffUseSkillOnDead = new BuffUseSkillOnDead (this);
			buffCureAround = new BuffCureAround (this);
			buffHealthUp = new BuffHealthUp (this);
			buffMoveSpeedAround = new GameClient.BuffMoveSpeedUpAround (this);
			buffAttackPowerUp = new BuffAttackPowerUp (this);
			buffCureInterval = new BuffCureInterval (this);
			buffAttackSpeedUpAround = new BuffAttackSpeedUpAround (this);
			buffSprint = new BuffSprint (this);
			BuffList.Add (buffAttackSpeedUp);
			BuffList.Add (buffMoveSpeedUp);
			BuffList.Add (buffInvincible);
			BuffList.Add (buffFreeze);
			BuffList.Add (buffAddMaterial);
			BuffList.Add (buffUseSkillOnDead);
			BuffList.Add (buffCureAround);
			BuffList.Add (buffHealthUp);
			BuffList.Add (buffMoveSpeedAround);
			BuffList.Add (buffAttackPowerUp);
			BuffList.Add (buffCureInterval);
			BuffList.Add (buffAttackSpeedUpAround);
			BuffList.Add (buffSprint);

			buffState.Add ("BuffAttackSpeedUp-Stop");
			buffState.Add ("BuffMoveSpeedUp-Stop");
			buffState.Add ("BuffInvincible-Stop");
			buffState.Add ("BuffFreeze-Stop");
			buffState.Add ("BuffAddMaterial-Stop");
			buffState.Add ("BuffUseSkillOnDead-Stop");
			buffState.Add ("BuffCureAround-Stop");
			buffState.Add ("BuffHealthUp-Stop");
			buffState.Add ("BuffMoveSpeedUpAround-Stop");
			buffState.Add ("BuffAttackPowerUp-Stop");
			buffState.Add ("BuffCureInterval-Stop");
			buffState.Add ("BuffAttackSpeedUpAround-Stop");
			buffState.Add ("BuffSprint-Stop");

		}

		void Update(){
			if (!GameManager.GameStarted)
				return;
			// Each buff is updated first and its string rewritten after, so the label reflects the
			// state after this frame's update.
			for (int i = 0; i < BuffList.Count; i++) {
				BuffList [i].Update (); 
				if (BuffList [i].started) {
					// Replace swaps the suffix both ways, e.g. BuffFreeze-Stop becomes
					// BuffFreeze-Start while started and switches back once it ends.
					buffState[i] = buffState[i].Replace ("Stop", "Start");
				} else
					buffState[i] = buffState[i].Replace ("Start", "Stop");
			}
		}

		/// <summary>
		/// Called from CharacterHealth.Dead so no buff keeps running after death.
		/// </summary>
		public void StopAllBuff(){
			for (int i = 0; i < BuffList.Count; i++) {
				if (BuffList [i].started) {
					BuffList [i].BuffStop ();
				}
			}
		}

		/// <summary>
		/// 继续所有正在运行中的buff
		/// </summary>
		public void ResumeAllBuff(){
			for (int i = 0; i < BuffList.Count; i++) {
				if (BuffList [i].started) {
					BuffList [i].BuffResume ();
				}
			}
		}

		/// <summary>
		/// 暂停所有正在运行中的buff
		/// </summary>
		public void PauseAllBuff(){
			for (int i = 0; i < BuffList.Count; i++) {
				if (BuffList [i].started) {
					BuffList [i].BuffPause ();
				}
			}
		}


		/// <summary>
		/// Editor-only drawing when the object is selected; the null checks cover the time before
		/// Awake has created the buffs.
		/// </summary>
		void OnDrawGizmosSelected(){
			if (buffMoveSpeedAround != null && buffMoveSpeedAround.started) {
				Gizmos.color = Color.red;


				Gizmos.DrawWireSphere (transform.position, buffMoveSpeedAround.Range);
			}
			if (buffCureAround != null && buffCureAround.started) {
				Gizmos.color = Color.green;


				Gizmos.DrawWireSphere (transform.position, buffCureAround.Range);
			}
		}

	}
}
