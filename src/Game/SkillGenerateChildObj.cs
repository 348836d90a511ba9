/*
 * Creates a new instance of Obj near the skill's user each time the chosen affect point fires. It
 * hands any SkillCallCharacter on that instance the user and arguments, and can attach the
 * instance to this object.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 一些机关的生成
    ///（陷阱、贪吃虫
    /// </summary>
    public class SkillGenerateChildObj : SkillEffectBase
    {
        /// <summary>
        /// 效果生效时机
        /// </summary>
        public SkillAffectIndex AffectIndex;
        /// <summary>
        /// 产生对象的偏移
        /// </summary>
        public Vector3 Offset;

        public GameObject Obj;

        /// <summary>
        /// 产生的实体是否连接到父节点上
        /// </summary>
        public bool MountOnParent;

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += HandleSkillAffect;
        }

        public void HandleSkillAffect(CharacterBase character)
        {
            CharacterBase user = skillBase.skillInfo.User;
            // The offset turns with the user, so an Offset of (0,0,2) lands two units in front of
            // whoever cast the skill.
            GameObject obj = Instantiate(Obj, user.Position + user.transform.rotation * Offset, Quaternion.identity);
            //复制角色
            SkillCallCharacter call = obj.GetComponent<SkillCallCharacter>();
            if (call != null)
            {
                // Disabling before setting User and Args, then enabling after, makes its OnEnable
                // run again with them filled in.
                call.enabled = false;
                call.User = user;
                if (skillBase.skillInfo.Args != null)
                {
                    call.Args = new SkillArgs(skillBase.skillInfo.Args);
                }
                else
                {
                    call.Args = new SkillArgs();
                }
                call.enabled = true;
            }
            if (MountOnParent)
            {
                // Mounting resets the local position, so the Offset no longer applies.
                obj.transform.parent = transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.transform.localRotation = Quaternion.identity;
            }
        }
        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.yellow;

            // The gizmo uses this object's position and rotation, not the user's.
            Gizmos.DrawCube(transform.position + transform.rotation * Offset, Vector3.one * 0.2f);
        }
    }
}
