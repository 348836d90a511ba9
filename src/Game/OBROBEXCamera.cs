/*
 * Positions the main camera in each Game-mode LateUpdate. The camera stays CameraDistance behind a
 * target along its current view, plus Offset, turning toward TargetAngle and easing into place
 * when lerp is on. With auto-rotation on, it pitches up when a ray cast away from the target or
 * its own trigger touches a collider tagged CameraBorderTag, and back down once clear. The Set
 * methods change what LateUpdate aims at. SetBossDead plays a slow-motion zoom from GameManager's
 * curves, and other modes skip this positioning.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using HeavyDutyInspector;
using UI;

namespace Game
{
    /// <summary>
    /// The main camera for game,have several update mode,used in different scene
    /// such as StandBy,PlayerControll,BossFight
    /// </summary>
    [ExecuteInEditMode]
    public class OBROBEXCamera : MonoBehaviour
    {
        public static OBROBEXCamera Ins;
        
        /// <summary>
        /// When this is null, LateUpdate does nothing in Game mode, including the boss-death slow
        /// motion.
        /// </summary>
        public CharacterBase target;

        public float CameraMoveSpeed = 10f;
        /// <summary>
        /// Length of the auto-rotation ray. The camera pitches back down only once it is more than
        /// 1.5 times this far from the last border hit.
        /// </summary>
        public float AutoRotataionDistance = 10f;
        /// <summary>
        /// the camera distance to target
        /// </summary>
        public float CameraDistance;
        /// <summary>
        /// the camera rotation offset
        /// </summary>
        public Vector3 Offset;

        /// <summary>
        /// Euler angles that LateUpdate turns toward. Its x is also the lowest pitch that
        /// RotateDown lowers to.
        /// </summary>
        public Vector3 TargetAngle;
        /// <summary>
        /// Degrees added to or taken from the pitch per frame, not per second, while rotating.
        /// </summary>
        public float RoatationSpeed = 4;

        public bool autoRotation = false;

        [Tag]
        public string CameraBorderTag;

        public CameraMode Mode = CameraMode.Game;
        /// <summary>
        /// Copied into animationDict by name in Awake. Two clips with the same name make
        /// Dictionary.Add throw.
        /// </summary>
        public List<AnimationClip> CameraClips;
            
        private Dictionary<string, AnimationClip> animationDict = new Dictionary<string, AnimationClip>();

        private Vector3 movePos;
        /// <summary>
        /// Rotation that Reset returns to; only SetTarget calls record it.
        /// </summary>
        private Quaternion originRot;
        private Vector3 originOffset;
        private float originDis;
        /// <summary>
        /// Last border hit point, flattened to the camera's height.
        /// </summary>
        private Vector3 preHitPos;
        private CameraState moveState;
        /// <summary>
        /// True while the camera's trigger overlaps a border collider. The ray test is skipped
        /// then, and the pitch keeps rising.
        /// </summary>
        bool triggerStay = false;

        public bool lerp = true;
        /// <summary>
        /// While this is true, LateUpdate leaves the transform where SetLookAtPos put it. Either
        /// SetTarget overload clears it.
        /// </summary>
        private bool lookAtPos = false;

        private Animator animator;
        /// <summary>
        /// Field of view saved when leaving Game mode and restored on returning to it.
        /// </summary>
        private float fov;
        private Camera myCamera;

        private bool bossDead = false;
        private float bossDeadTimer = 0f;

        Colorful.ContrastGain contrastGain;
        Colorful.BrightnessContrastGamma brightnessContrastGamma;
        Colorful.BleachBypass bleachBypass;

        void Awake()
        {
            Ins = this;
            Mode = CameraMode.Game;
            animator = GetComponent<Animator>();
            myCamera = GetComponent<Camera>();
            if (animator != null)
                animator.enabled = false;
            for (int i = 0; i < CameraClips.Count; i++)
            {
                animationDict.Add(CameraClips[i].name, CameraClips[i]);
            }

            contrastGain = GetComponent<Colorful.ContrastGain>();
            brightnessContrastGamma = GetComponent<Colorful.BrightnessContrastGamma>();
            bleachBypass = GetComponent<Colorful.BleachBypass>();
        }

        void Start()
        {
            originOffset = Offset;
            // Reset returns to these Inspector values from Start, not to later SetTarget
            // arguments.
            originDis = CameraDistance;
        }

        /// <summary>
        /// depend on different mode and state
        /// update camera in each frame manually
        /// </summary>
        void LateUpdate()
        {
            if (Mode == CameraMode.Game)
            {
                if (target == null)
                    return;
                float distance = CameraDistance;

                if (bossDead)
                {
                    // Time.deltaTime is scaled, so slowing time through the curve also slows this
                    // timer and stretches the effect in real time.
                    bossDeadTimer += Time.deltaTime;
                    if (bossDeadTimer < GameManager.Ins.BossDeadAnimationTime)
                    {
                        // Both curves are sampled at timer / duration in [0, 1). With
                        // BossDeadAnimationTime 2 and timer 1 they are read at 0.5, and the
                        // distance becomes that value times CameraDistance.
                        Time.timeScale = GameManager.Ins.BossDeadTimeScaleCurve.Evaluate(bossDeadTimer / GameManager.Ins.BossDeadAnimationTime);
                        distance = GameManager.Ins.BossDeadCameraDistanceCurve.Evaluate(bossDeadTimer / GameManager.Ins.BossDeadAnimationTime) * CameraDistance;
                    }
                    else
                    {
                        bossDead = false;
                        Time.timeScale = 1f;
                        distance = CameraDistance;
                    }
                }

                if (!lookAtPos)
                {
                    Vector3 angle = TargetAngle;
                    // Backward is taken from the current rotation, not from TargetAngle, so while
                    // turning the position follows the camera's actual view.
                    Vector3 backward = transform.rotation * -Vector3.forward;
                    Vector3 to = target.Position + backward * distance;
                    if (autoRotation && target != null)
                    {
                        RaycastHit rayHit;
                        Vector3 direction = (transform.position - target.Position).normalized;
                        direction.y = 0;

                        Debug.DrawLine(transform.position, transform.position + direction * AutoRotataionDistance * 1.5f, Color.blue);
                        Debug.DrawLine(transform.position, transform.position + direction * AutoRotataionDistance, Color.yellow);

                        //一直在射线范围内并且没有和物体碰撞
                        if (!triggerStay)
                        {
                            // The ray is cast from the camera away from the target. A hit on a
                            // collider without the border tag leaves moveState unchanged.
                            if (Physics.Raycast(transform.position, direction, out rayHit, AutoRotataionDistance))
                            {
                                if (rayHit.collider.tag.Equals(CameraBorderTag))
                                {
                                    //记录碰撞点
                                    Vector3 newPos = rayHit.point;
                                    newPos.y = transform.position.y;
                                    preHitPos = newPos;
                                    moveState = CameraState.RotateUp;
                                }
                            }
                            else
                            {
                                Vector3 newPos = preHitPos;
                                newPos.y = transform.position.y;

                                float dis = Vector3.Distance(preHitPos, transform.position);
                                // With AutoRotataionDistance 10, the camera holds its pitch until
                                // it is 15 units from the last hit point, then starts pitching
                                // down.
                                if (dis < AutoRotataionDistance * 1.5f)
                                {
                                    moveState = CameraState.Stop;
                                }
                                else
                                {
                                    moveState = CameraState.RotateDown;
                                }
                            }
                        }

                        Vector3 rot = transform.eulerAngles;

                        if (moveState == CameraState.RotateUp)
                        {
                            rot.x += RoatationSpeed;
                        }
                        else if (moveState == CameraState.RotateDown && rot.x > TargetAngle.x)
                        {
                            rot.x -= RoatationSpeed;
                        }
                        angle = rot;
                    }

                    if (lerp)
                    {
                        // Turns 3% of the remaining angle per frame and moves Time.deltaTime ×
                        // CameraMoveSpeed of the remaining distance, about 17% per frame at 60 fps
                        // with speed 10. The offset is rotated by yaw only, so it follows the
                        // heading but not the pitch.
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(angle), 0.03f);
                        Vector3 copyRot = transform.eulerAngles;
                        copyRot.x = 0;
                        copyRot.z = 0;
                        Vector3 finalToPos = to + Quaternion.Euler(copyRot) * Offset;
                        transform.position = Vector3.Lerp(transform.position, finalToPos, Time.deltaTime * CameraMoveSpeed);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(angle);
                        // In snap mode the offset is applied in world space, without the yaw
                        // rotation.
                        Vector3 finalToPos = to + Offset;
                        transform.position = finalToPos;
                    }
                }
            }
        }

        /// <summary>
        /// Set the cameraTarget
        /// also reset the camera to the preset position and rotation
        /// </summary>
        public void SetTarget(CharacterBase character)
        {
            target = character;
            originRot = Quaternion.Euler(TargetAngle);
            // The position comes from the rotation the camera has before this call. The rotation
            // is then snapped to TargetAngle, and the next LateUpdate repositions the camera from
            // it.
            Vector3 backward = transform.rotation * -Vector3.forward;
            Vector3 to = target.Position + backward * CameraDistance;
            Vector3 angle = transform.eulerAngles;
            angle.x = 0;
            angle.z = 0;
            transform.position = to + Quaternion.Euler(angle) * Offset;
            transform.rotation = originRot;
            lookAtPos = false;
            lerp = true;
        }

        /// <summary>
        /// Set the camera look at a certain position
        /// prepare for cut scene
        /// also the method is basically same as SetTarget
        /// just change the target position to p
        /// </summary>
        public void SetLookAtPos(Vector3 p,float distance,Vector3 offset)
        {
            transform.LookAt(p);
            Vector3 backward = transform.rotation * -Vector3.forward;
            // Backs off distance along the new view and adds offset in world space. The target is
            // kept, and LateUpdate stops moving the camera until a SetTarget call.
            Vector3 to = p + backward * distance;
            transform.position = to + offset;
            lookAtPos = true;
        }

        public void SetTarget(CharacterBase character,float distance,Vector3 offset)
        {
            target = character;
            // Keeps the current rotation for Reset and overwrites CameraDistance and Offset, but
            // leaves the lerp field as it is.
            originRot = transform.rotation;
            CameraDistance = distance;
            Offset = offset;

            Vector3 angle = transform.eulerAngles;
            angle.x = 0;
            angle.z = 0;

            Vector3 backward = transform.rotation * -Vector3.forward;
            Vector3 to = target.Position + backward * CameraDistance;
            transform.position = to + Quaternion.Euler(angle) * Offset;
            lookAtPos = false;
        }

        public void SetAngle(Vector3 angle, bool lerp = false)
        {
            TargetAngle = angle;
            // With lerp false the rotation snaps now. Otherwise the next LateUpdate applies it,
            // easing in when the lerp field is true.
            if (!lerp)
                transform.rotation = Quaternion.Euler(angle);
        }

        /// <summary>
        /// Set camera distance to target
        /// scriptable method,can control by writing an editor script
        /// </summary>
        public void SetDistance(float distance,bool lerp = false)
        {
            // Takes effect in the next Game-mode LateUpdate, eased in when the lerp field is true.
            CameraDistance = distance;
        }

        /// <summary>
        /// set the camera position offset
        /// scriptable method
        /// </summary>
        public void SetOffset(Vector3 offset,bool lerp = false)
        {
            Offset = offset;
        }

        public void SetBossDead()
        {
            // Starts the slow-motion zoom over. It only advances while Mode is Game and a target
            // is set.
            bossDead = true;
            bossDeadTimer = 0f;
        }

        /// <summary>
        /// Reset the camera to default setting
        /// </summary>
        public void Reset()
        {
            // Unity also calls a method with this name in the editor when the component is added
            // or reset from the Inspector.
            Offset = originOffset;
            transform.rotation = originRot;
            CameraDistance = originDis;
        }

        /// <summary>
        /// toggle the auto rotation feature of the camera
        /// it can auto rotate to certain angle
        /// when meet blocker
        /// </summary>
        public void SetAutoRotation(bool val)
        {
            autoRotation = val;
        }

        /// <summary>
        /// will change the camera move speed
        /// camera will move faster when change to higher speed
        /// </summary>
        public void SetCameraSpeed(float speed)
        {
            CameraMoveSpeed = speed;
        }

        /// <summary>
        /// set the camera mode
        /// </summary>
        public void SetCameraMode(CameraMode mode)
        {
            
            if (mode == CameraMode.Game)
            {
                // Returning to Game restores the saved field of view and turns the Animator off,
                // so LateUpdate alone places the camera.
                myCamera.fieldOfView = fov;
                animator.enabled = false;
            }
            else
            {
                // Each switch to a non-Game mode saves the current field of view, so moving
                // between two such modes saves it again.
                fov = myCamera.fieldOfView;
            }
            Debug.Log("[Game] Set Camera mode " + mode);
            Mode = mode;
        }  

        /// <summary>
        /// a wrapper for camera shake effect
        /// use the thinksquirrel utility shake
        /// </summary>
        public void CameraShake(int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount,
                                float distance, float speed, float decay, bool mutilplyByTimeScale = false)
        {
            // Passes every argument through, with 0 for the extra parameter that the library call
            // takes.
            ThinksquirrelSoftware.Utilities.CameraShake.Shake(numberOfShakes, shakeAmount, rotationAmount,
                                                       distance, speed, decay,0f, mutilplyByTimeScale);
        }

        private void OnTriggerStay(Collider c)
        {
            // Trigger messages need a trigger collider and a Rigidbody on one side of the contact.
            // While the camera is inside a border, the pitch keeps rising.
            if (c.CompareTag(CameraBorderTag))
            {
                moveState = CameraState.RotateUp;
                triggerStay = true;
            }
        }

        private void OnTriggerExit(Collider c)
        {
            if (c.CompareTag(CameraBorderTag))
            {
                // Leaving the border stops the pitch change and lets LateUpdate's ray test run
                // again.
                moveState = CameraState.Stop;
                triggerStay = false;
            }
        }

        #region CUT_SCENE



        public void PlayAnimation(string name,float delay=0)
        {
            // Runs as a coroutine on this component, so deactivating or destroying the object
            // stops it.
            StartCoroutine(PlayAnimationDelay(name,delay));
        }

        public IEnumerator PlayAnimationDelay(string name,float delay)
        {
            MainUIController.Instance.ShowBlackScreen(1f);
            yield return new WaitForSeconds(0.5f);
            animator.enabled = true;
            // Plays an Animator state by name. The animation then freezes on its first frames for
            // delay seconds before running at normal speed, and WaitForSeconds uses scaled time.
            animator.Play(name);
            yield return new WaitForSeconds(0.01f);
            animator.speed = 0;
            yield return new WaitForSeconds(delay);
            animator.speed = 1f;
        }
        #endregion
        
        #region SCREEN_EFFECT

        public void ToggleImageEffect()
        {
            // Each effect is flipped on its own, so effects that start in different states stay
            // different.
            contrastGain.enabled = !contrastGain.enabled;
            brightnessContrastGamma.enabled = !brightnessContrastGamma.enabled;
            bleachBypass.enabled = !bleachBypass.enabled;
        }
        #endregion

    }
}
