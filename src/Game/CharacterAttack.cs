/*
 * Drives a character's attacking. While attacking, it turns the character toward its Target each
 * frame, and it starts and stops shooting through the state, weapon and move components. On each
 * OnAttack call it spawns skills using the current attack power. Monsters and bosses spawn a fixed
 * attack skill chosen by action index, and the multi-launch block may also cast a random ready
 * active skill. Range checks against Target subtract the target's body radius, so larger bodies
 * come into range sooner.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Game {
	public class CharacterAttack : CharacterBase {
		public List<SkillBase> AttackSkill;
		public float AttackPower;
		public float AttackRate;
		public bool UseAi;

		[NonSerialized] public CharacterBase Target;
		public float EnemyLockRange = 5;

		public float AttackRange = 2;
		public float CritRate = 20;
		public bool IsAttacking;

		public bool RemoteAttack;

		/// <summary>
		/// Reused for every attack; OnAttack overwrites its damage and interval before each spawn.
		/// </summary>
		SkillArgs attackArgs = new SkillArgs ();
		void Start(){
			if ( characterHealth.RoleType == RoleType.Monster || 
				characterHealth.RoleType == RoleType.Boss) {
				characterState.animator.SetFloat ("attackSpeed", AttackRate);
			}
		}

		/// <summary>
		/// Runs after movement so the facing set here wins for the frame; with no target, pitch and
		/// roll are zeroed and only yaw is kept.
		/// </summary>
		void LateUpdate(){
			if (Target != null) {

				if (characterHealth.RoleType != RoleType.SubWeapon && IsAttacking && 
					!characterBuff.buffFreeze.started) {
					
					SmoothLookAt (Target.transform);

				}

			} else {
				Vector3 rotation = transform.localRotation.eulerAngles;
				rotation.x = 0;
				rotation.z = 0;
				transform.localRotation = Quaternion.Euler (rotation);
			}
		}

		public void SmoothLookAt(Transform target){
			Vector3 relativePos = target.position - transform.position;
			relativePos.y = 0;

			if (relativePos != Vector3.zero) {
				Quaternion rotation = Quaternion.LookRotation (relativePos, Vector3.up);
				// Lerp closes a fraction of the remaining turn each frame, e.g. RotationSpeed 10
				// at 0.016 s gives 0.16, so the turn eases out as it nears the target.
				transform.rotation = Quaternion.Lerp (transform.rotation, rotation, characterMove.RotationSpeed * Time.deltaTime);
			}

		}

		public void StartShoot(){

			IsAttacking = true;

			characterState.PlayShootAnimation();

			characterWeapon.Shoot ();

			characterMove.SetWalkState ();
		}

		public void MovingShoot(){
			characterState.animator.Play ("walk");
			characterState.animator.SetBool ("shoot", false);
			characterState.animator.SetBool ("walk", true);
		}

		/// <summary>
		/// Stops the shoot.
		/// </summary>
		/// <param name="moveSkill">If set to <c>true:</c> stop shoot while release skill.</param>
		public void StopShoot(bool moveSkill = false){
			characterState.StopShootAnimation (moveSkill);

			characterWeapon.StopShooting ();

			if (!moveSkill)
				characterMove.SetRunState ();

			// Power is cleared on stop, so it has to be set again before the next OnAttack or that
			// attack carries 0 damage.
			AttackPower = 0;
			IsAttacking = false;
				
		}


		void OnAttack(int actionIndex){
			attackArgs.SetArgs (SkillArgsType.Damage, AttackPower);
			// Interval is the seconds per attack, e.g. AttackRate 2 gives 0.5.
			attackArgs.SetArgs (SkillArgsType.Interval, 1 / AttackRate);



			if (characterHealth.RoleType == RoleType.Monster || characterHealth.RoleType == RoleType.Boss) {
				SkillInfo skillDirection = new SkillInfo (transform.position, transform.rotation, 	characterSkill.MpDict[AttackSkill[actionIndex].Mp], 
					this, Target, true, attackArgs, 
					LayerManager.Ins.CharacterLayer, RemoteAttack);
				SkillBase.SpawnSkill (AttackSkill [actionIndex], skillDirection);


			}

			#region Multi Launch Skill
			float random = UnityEngine.Random.Range (0f, 1f);

			if (random < 1 && characterHealth.HeroInfo.EliteType > GameClient.EliteType.Agility) {

				// Candidates are active skills not in cooldown; if none qualify, no extra skill is
				// cast.
				List<CharacterSkillSlot> slots = characterSkill.Skills.FindAll (s =>!s.IsPassive && !s.isCD 	);

				if (slots.Count > 0) {

					int index = UnityEngine.Random.Range (0, slots.Count);
					CharacterSkillSlot slot = slots [index];
					SkillBase skillBase = slot.Skill;
			
					SkillInfo skillInfo = new SkillInfo (transform.position, transform.rotation,
						                      characterSkill.MpDict [skillBase.Mp], this, Target, false,
						                      slot.Args, LayerManager.Ins.CharacterLayer, false);
									
						slot.StartCD ();
	
						SkillBase.SpawnSkill (skillBase, skillInfo);
				}

			}
			#endregion
		}

		public bool IsTargetOnAttackRange(){
			Vector3 p1 = Position;
			Vector3 p2 = Target.Position;
			p1.y = p2.y = 0;
			float dis = Vector3.Distance (p1, p2);
			// Distance is measured flat on the ground plane, then the target's body radius is
			// taken off: distance 3, radius 1.5 and AttackRange 2 give 1.5 < 2, so the target is
			// in range.
			if (dis-Target.characterHealth.BodyRadius < AttackRange)
				return true;
			return false;
		}

		public bool IsTargetOnLockRange(){
			// Unlike the attack check, this uses the full 3D distance including height.
			float dis = Vector3.Distance (Position, Target.Position);
			if (dis-Target.characterHealth.BodyRadius < EnemyLockRange)
				return true;
			return false;
		}

		public void SetAttackRate(float rate){
			characterAttack.AttackRate = rate;
		}
	}
}
