/*
 * Removes a dead character. Despawn hides the shadow and outline, shows a death effect and starts
 * a timer. Update uses that timer to fade or sink the body after DelayTime, then destroys it once
 * DestroyTime more has passed. Monsters killed by a crit also fly backwards for FlyTime.
 */
using UnityEngine;
using HeavyDutyInspector;
namespace Game {
	public class CharacterDespawn : CharacterBase {
		public DespawnType DespawningType;

		public bool Delay;
		[HideConditional("Delay", true)]
		public float DelayTime; //消失延迟
		public float DestroyTime = 1;

		[HideConditional("DespawningType", new int[] { (int)DespawnType.Sink })]
		public float SinkSpeed = 1; //下沉的速度

		public bool ShowDeadEffect = true;

		[HideConditional("ShowDeadEffect", true)]
		public bool OverWriteDeadEffect;
		[HideConditional("OverWriteDeadEffect", true)]
		public AutoDespawnEffect DeadEffect;

		[HideConditional("DespawningType", new int[] { (int)DespawnType.FadeOut })]
		public AnimationCurve FadeOutCurve;

		public float FlyTime = 1; //生物飞行的时间
		public AnimationCurve SpeedCurve; //当前飞行值的0--1的浮动
		public float SpeedMutil = 5;

		private bool flying;

		private float timer;

		private bool timerStarted;


		void Update () {
			if (timerStarted) {
				timer += Time.deltaTime;
				if (timer > DelayTime) {
					switch (DespawningType) {
					case DespawnType.FadeOut:
						// The curve input runs 0 to 1 over DestroyTime, e.g. DelayTime 0.5,
						// DestroyTime 1 and timer 1.0 give 0.5; the object is destroyed once the
						// timer passes 1.5.
						characterRenderer.SetAplha (FadeOutCurve.Evaluate ((timer-DelayTime) / DestroyTime));
						break;
					case DespawnType.Sink:
						transform.Translate (-transform.up * SinkSpeed * Time.deltaTime);
						break;
					}
				}
				if (timer > DestroyTime + DelayTime) {
					timerStarted = false;
					Destroy (gameObject);
				}
				if (flying && timer < FlyTime) {
					// Translate works in local space, so the body slides along its own backward
					// axis at a speed shaped by SpeedCurve over FlyTime; this starts on the first
					// frame regardless of DelayTime.
					transform.Translate (-Vector3.forward * SpeedCurve.Evaluate (timer / FlyTime) * SpeedMutil * Time.deltaTime);
				} else
					flying = false;
			}
				
		}

		public void Despawn (bool isCrit) {
			characterRenderer.ShowShadow (false);
			characterRenderer.CloseOutLine ();
			timerStarted = true;
			timer = 0;
			if (characterHealth.RoleType == RoleType.Monster && isCrit) {
				flying = true;
			} 

			if (ShowDeadEffect) {
				GameObject effectPrefab = null;

				if (!OverWriteDeadEffect) {
					EffectSystem.Ins.ShowDeadEffect (characterHealth.BodyType, Position, isCrit);
				} else {
					effectPrefab = DeadEffect.gameObject;
				}

				// The custom prefab is spawned from the pool only when overriding; otherwise the
				// effect system picks an effect by body type.
				if (OverWriteDeadEffect && effectPrefab != null) {
					Pool.SpawnEffect (effectPrefab, Position, Quaternion.identity);
				}
			}
		}

		public void Destroy () {
			characterHealth.DestroyHud ();
			Destroy (gameObject);
		}
	}
}
