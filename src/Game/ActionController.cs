/*
 * Two pieces run per-frame behaviour. BuffBase is a timed effect that something else must tick
 * through Update; while it is started and not paused, it calls BuffUpdate each tick and stops
 * itself once its timer passes BuffTime. ActionController, when enabled, runs a coroutine that
 * steps the Animator through a fixed sequence of states with waits between them. That coroutine
 * sets the target angle, direction and speed, and ActionController's Update reads those fields
 * every frame to rotate and move the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class BuffBase
    {
        protected float BuffTime;
        protected float timer = 0;
        public bool started = false;
        protected CharacterBase character;
        bool paused = false;

        public BuffBase(CharacterBase c)
        {
            this.character = c;
        }

        public virtual bool Start(float buffTime)
        {
            // Start fails and returns false if the character is dead or the buff is already
            // running, so an active buff is never restarted.
            if (character.characterHealth.IsAlive && !started)
            {
                timer = 0;
                started = true;
                paused = false;
                BuffTime = buffTime;
                return true;
            }
            return false;
        }

        public virtual void Update()
        {
            if (started && !paused)
            {
                // BuffUpdate runs before the timer advances, so it also runs on the frame the buff
                // expires.
                BuffUpdate();
                timer += Time.deltaTime;
                // A BuffTime of zero or less never expires, so the buff runs until BuffStop is
                // called.
                if (timer > BuffTime && BuffTime > 0)
                {
                    started = false;
                    timer = 0;
                    BuffStop();
                }
            }
        }
        protected virtual void BuffUpdate()
        { }

        public virtual void BuffStop()
        {
            started = false;
        }

        public virtual void BuffPause()
        {
            paused = true;
        }

        public virtual void BuffResume()
        {
            paused = false;
        }
    }

    public class ActionController : MonoBehaviour
    {
        public float StandTime;
        public float WaveHandTime;
        public float WalkTime;
        public float RunTime;

        public float WalkSpeed;
        public float RunSpeed;

        private Vector3 TargetAngle;

        private float turnSpeed;


        private Animator animator;

        private bool turn = false;
        private Vector3 moveDir;
        private float moveSpeed = 0;
        // Use this for initialization
        void Awake()
        {
            animator = this.GetComponent<Animator>();
        }
        // Update is called once per frame
        void Update()
        {
            // The step is turnSpeed times deltaTime of the remaining gap, so turning slows near
            // the target; at turnSpeed 3 and 60 fps it is 5% per frame.
            this.transform.eulerAngles = Vector3.Lerp(this.transform.eulerAngles, TargetAngle, turnSpeed * Time.deltaTime);
            // Translate works in local space, so forward movement follows the current rotation.
            this.transform.Translate(moveDir.normalized * Time.deltaTime * moveSpeed);
        }

        void OnEnable()
        {
            StartCoroutine(StartAction());
        }

        IEnumerator StartAction()
        {
            yield return null;
            animator.Play("zhanli");

            yield return new WaitForSeconds(StandTime);

            animator.CrossFade("huishou", 0.2f);
            yield return new WaitForSeconds(WaveHandTime);
            moveSpeed = 0;
            yield return new WaitForSeconds(1f);

            turnSpeed = 3;
            TargetAngle = new Vector3(0, 90, 0);
            moveSpeed = RunSpeed;
            moveDir = Vector3.forward;
            animator.CrossFade("run2", 0.02f);
            yield return new WaitForSeconds(RunTime);
            moveSpeed = 0;
            animator.CrossFade("dao", 0.02f);
            yield return new WaitForSeconds(0.8f);

            TargetAngle = new Vector3(0, 140, 0);

            // After the coroutine ends, Update keeps turning the object toward the last
            // TargetAngle.
            this.transform.position = new Vector3(23.08f, -2.74f, 39.1f);
        }


    }
}
