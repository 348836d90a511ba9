/*
 * Plays the character's "spawn" animation when spawning starts, or, with Delay set, once more than
 * DelayTime seconds of frame time have passed during spawning.
 */
using Game;
using HeavyDutyInspector;
using UnityEngine;


namespace Game{
	public class AnimationSpawn : SpawnBase{
		public bool Delay;
		[HideConditional("Delay", true)]
		public float DelayTime;
		private float timer;
		/// <summary>
		/// Starting true keeps OnSpawning idle until OnPreSpawn resets the timer.
		/// </summary>
		private bool delayed = true;
		protected override void OnPreSpawn(){
			base.OnPreSpawn();
			if (Delay){
				timer = 0;
				delayed = false;
			}else{
				characterSpawn.characterState.animator.Play("spawn");
			}
		}
		protected override void OnSpawning (float time){
			if (Delay && !delayed){
				timer += Time.deltaTime;
				// With DelayTime 0, the first frame's positive deltaTime already passes this
				// check.
				if (timer>DelayTime){
					characterSpawn.characterState.animator.Play("spawn");
					delayed = true;
				}
			}
		}
		protected override void OnPostSpawn (){
			base.OnPostSpawn();
		}
	}
}
