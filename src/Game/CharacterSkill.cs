/*
 * Owns a character's skill slots and carries a skill from selection to effect. UseSkill records
 * the chosen slot, plays its animation either on a separate animator layer (movable skills) or
 * through the state machine, and sets UsingSkill. OnSkill then spawns the skill and starts its
 * cooldown, and OnSkillEnd resets animation, invincibility and avoidance. InitSkillWithInfo and
 * AddSkill build the slots from client skill data, and InitSkillAnimation maps each slot's clip
 * into numbered animator states. Update ticks every slot's cooldown and keeps facing the target
 * for skills that ask for it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using GameClient;

namespace Game
{
    public class CharacterSkill : CharacterBase
    {
        /// <summary>
        /// Awake keys each mount point by its type in MpDict; a later entry with the same type
        /// replaces an earlier one.
        /// </summary>
        public MountPoint[] MpList = new MountPoint[10];
        public List<CharacterSkillSlot> Skills;

        /// <summary>
        /// Spawned skills and gather effects attach to these transforms; a type with no entry makes
        /// the lookup throw.
        /// </summary>
        public Dictionary<MountPointType, Transform> MpDict;

        /// <summary>
        /// Maps an animator slot name such as "skill0" to the name of the clip last placed there;
        /// later rebuilds use that clip name as the override key.
        /// </summary>
        private Dictionary<string, string> animationClipDictRecords = new Dictionary<string, string>(28);

        public bool UsingSkill = false;

        /// <summary>
        /// Zero-based index set by UseSkill and read by OnSkill, OnSkillEnd and Update.
        /// </summary>
        private int usingSkillIndex = 1;

        private bool movingSkill = false;

		/// <summary>
		/// Raised after SpawnSkill(int) spawns a slot's skill, passing the slot's client skill
		/// info.
		/// </summary>
		public delegate void OnUseSkill(GameClient.SkillInfo info);
		public event OnUseSkill onUseSkill;

        /// <summary>
        /// True only while a movable skill runs; Move keeps accepting new directions then.
        /// </summary>
        public bool UsingMovingSkill
        {
            get { return UsingSkill && movingSkill; }
        }

        void Awake()
        {
            MpDict = new Dictionary<MountPointType, Transform>(MpList.Length);
            foreach (MountPoint mp in MpList)
            {
                MpDict[mp.mp] = mp.transform;
            }
        }

        void Start()
        {
            StartPassiveSkill();
        }

        void Update()
        {
            if (!GameManager.GameStarted)
            {
                return;
            }
            // Cooldowns tick only while the game has started.
            for (int i = 0; i < Skills.Count; i++)
            {
                Skills[i].UpdateCD();
            }
            // A skill flagged LookAtTarget keeps turning the character toward the current attack
            // target every frame.
            if (UsingSkill && Skills[usingSkillIndex].Skill.LookAtTarget && characterAttack.Target != null)
            {
                characterAttack.SmoothLookAt(characterAttack.Target.transform);
            }
        }

        /// <summary>
        /// Spawns the skill of the slot chosen by the last UseSkill.
        /// </summary>
        void OnSkill()
        {
            SpawnSkill(usingSkillIndex);
        }

        void SpawnSkill(int index)
        {
            CharacterSkillSlot slot = Skills[usingSkillIndex];
            SkillBase skill = slot.Skill;
            SpawnSkill(skill, slot.Args);
            // Passive slots never start a cooldown here.
            if (!slot.IsPassive)
            {
                slot.StartCD();
            }
            if (onUseSkill != null)
            {
                onUseSkill(slot.SkillInfo);
            }
        }

        public void SpawnSkill(SkillBase skill, SkillArgs args)
        {
            // Spawns at the character's position and rotation, attached to the skill's own mount
            // point and aimed at the current attack target.
            SkillInfo info = new SkillInfo(transform.position, transform.rotation, MpDict[skill.Mp], this, characterAttack.Target, false, args, LayerManager.Ins.CharacterLayer);
            SkillBase.SpawnSkill(skill, info);
        }

        public void SpawnSkillAtMp(SkillBase skill, MountPointType mp)
        {
            SkillInfo info = new SkillInfo(transform.position, transform.rotation, MpDict[mp], this, characterAttack.Target, false, null, LayerManager.Ins.CharacterLayer);
            SkillBase.SpawnSkill(skill, info);
        }

        /// <summary>
        /// A non-empty list rebuilds Skills from the equipped entries. An empty list keeps the
        /// existing slots and renumbers them, with use index = position + 1 and button index =
        /// position. Either way the animator overrides are rebuilt.
        /// </summary>
        public void InitSkillWithInfo(List<GameClient.SkillInfo> skillInfos)
        {
            if (skillInfos.Count > 0)
            {
                Skills.Clear();
                Skills = new List<CharacterSkillSlot>();
                int buttonIndex = 0;
                for (int i = 0; i < skillInfos.Count; i++)
                {
                    // Example: A equipped, B not, C an equipped magic prop skill and D equipped
                    // gives A use 1 button 0, C use 3 button 3 and D use 4 button 1. Unequipped
                    // entries still count toward use indexes.
                    if (skillInfos[i].Equiped)
                    {
                        CharacterSkillSlot s = new CharacterSkillSlot();
                        s.Init(skillInfos[i]);
                        s.SkillUseIndex = i + 1;
                        // Magic prop skills always take button 3; the others fill buttons from 0
                        // upward.
                        if (skillInfos[i].Data.Type == GameClient.SkillType.MagicPropSkill)
                        {
                            s.SkillButtonIndex = 3;
                        }
                        else
                        {
                            s.SkillButtonIndex = buttonIndex;
                            buttonIndex++;
                        }
                        Skills.Add(s);
                    }
                }
            }
            else
            {
                for (int i = 0; i < Skills.Count; i++)
                {
                    Skills[i].SkillUseIndex = i + 1;
                    Skills[i].SkillButtonIndex = i;
                }
            }
            InitSkillAnimation();
        }

        /// <summary>
        /// Allows at most three hero sub-weapon slots; a fourth request returns null and changes
        /// nothing. The new slot's use index is the sub-weapon count before adding, plus 1.
        /// </summary>
        public CharacterSkillSlot AddSkill(GameClient.SkillInfo skillInfo)
        {
            int subWeaponCount = Skills.Count(s=>s.SkillInfo.Data.Type==GameClient.SkillType.HeroSubWeapon);
            if (subWeaponCount < 3)
            {
                CharacterSkillSlot s = new CharacterSkillSlot();
                s.Init(skillInfo);
                s.SkillUseIndex = subWeaponCount+1;
                Skills.Add(s);
                InitSkillAnimation();
                return s;
            }
            return null;
        }

        /// <summary>
        /// Builds a new override controller over the current one so each active slot's clip plays
        /// through a numbered "skillN" state, and stores in each slot the animator value that
        /// selects it.
        /// </summary>
        void InitSkillAnimation()
        {
            RuntimeAnimatorController c = characterState.animator.runtimeAnimatorController;

            AnimatorOverrideController overrideAnimController = new AnimatorOverrideController();    // 动画覆盖控制器
            overrideAnimController.runtimeAnimatorController = c;

            // Clears eight slot entries first, so a slot left unfilled this time has no clip.
            for (int i = 0; i < 8; i++)
            {
                overrideAnimController["skill" + i] = null;
            }
            Animator animator = characterState.animator;
            // Assigning a new controller resets the animator's parameters, so float, bool and int
            // values are saved here and written back after the swap; triggers are skipped.
            AnimatorControllerParameter[] aps = animator.parameters;
            Dictionary<string, object> valueDict = new Dictionary<string, object>(aps.Length);
            for (int i = 0; i < aps.Length; i++)
            {
                string p = aps[i].name;
                switch (aps[i].type)
                {
                    case AnimatorControllerParameterType.Float:
                        {
                            valueDict.Add(p, animator.GetFloat(p));
                        }
                        break;
                    case AnimatorControllerParameterType.Bool:
                        {
                            valueDict.Add(p, animator.GetBool(p));
                        }
                        break;
                    case AnimatorControllerParameterType.Int:
                        {
                            valueDict.Add(p, animator.GetInteger(p));
                        }
                        break;
                }
            }
            // Movable skills take slots from skill0 upward and the others from skill3 upward.
            // AnimatorActiveParam is the slot number plus 1, so 0 means no skill; for example,
            // slots movable, non-movable, movable get 1, 4 and 2.
            int activeActionParam = 0;
            int passiveActionParam = 3;
            for (int i = 0; i < Skills.Count; i++)
            {
                CharacterSkillSlot slot = Skills[i];
                // Passive slots and slots with a negative animation index get no clip and keep
                // their previous AnimatorActiveParam.
                if (!slot.IsPassive && slot.AnimationIndex >= 0)
                {
                    if (slot.MoveAble)
                    {
                        AnimationClip clip = characterState.SkillClips[slot.AnimationIndex];
                        string p = "skill" + activeActionParam;
                        if (animationClipDictRecords.ContainsKey(p))
                        {
                            p = animationClipDictRecords[p];
                        }
                        overrideAnimController[p] = clip;
                        if (animationClipDictRecords.ContainsKey("skill" + activeActionParam))
                        {
                            animationClipDictRecords["skill" + activeActionParam] = clip.name;
                        }
                        else
                        {
                            animationClipDictRecords.Add("skill" + activeActionParam, clip.name);
                        }
                        slot.AnimatorActiveParam = activeActionParam + 1;
                        activeActionParam++;
                    }
                    else
                    {
                        AnimationClip clip = characterState.SkillClips[slot.AnimationIndex];
                        string p = "skill" + passiveActionParam;
                        if (animationClipDictRecords.ContainsKey(p))
                        {
                            p = animationClipDictRecords[p];
                        }
                        overrideAnimController[p] = clip;
                        if (animationClipDictRecords.ContainsKey("skill" + passiveActionParam))
                        {
                            animationClipDictRecords["skill" + passiveActionParam] = clip.name;
                        }
                        else
                        {
                            animationClipDictRecords.Add("skill" + passiveActionParam, clip.name);
                        }
                        slot.AnimatorActiveParam = passiveActionParam + 1;
                        passiveActionParam++;
                    }
                }
            }
            characterState.animator.runtimeAnimatorController = overrideAnimController;
            for (int i = 0; i < aps.Length; i++)
            {
                string p = aps[i].name;
                if (aps[i].type != AnimatorControllerParameterType.Trigger)
                {
                    object val = valueDict[p];
                    switch (aps[i].type)
                    {
                        case AnimatorControllerParameterType.Float:
                            {
                                animator.SetFloat(p, (float)val);
                            }
                            break;
                        case AnimatorControllerParameterType.Bool:
                            {
                                animator.SetBool(p, (bool)val);
                            }
                            break;
                        case AnimatorControllerParameterType.Int:
                            {
                                animator.SetInteger(p, (int)val);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Spawns each passive slot's skill once at start, with the character itself as the target.
        /// </summary>
        void StartPassiveSkill()
        {
            for (int i = 0; i < Skills.Count; i++)
            {
                if (Skills[i].IsPassive)
                {
                    SkillBase skill = Skills[i].Skill;
                    SkillInfo info = new SkillInfo(Position, transform.rotation, MpDict[skill.Mp], this, this, false, Skills[i].Args, LayerManager.Ins.CharacterLayer);
                    SkillBase.SpawnSkill(Skills[i].Skill, info);
                }
            }
        }

        /// <summary>
        /// Attaches the effect to the skill's mount point or its override point, resets its local
        /// transform and scales it uniformly by GatherScale. It goes back to the pool after
        /// GatherEffectDestroyTime.
        /// </summary>
        void ShowGatherEffect(SkillBase skill)
        {
            if (skill.GatherEffect == null)
            {
                Debug.LogError("[Game] " + skill.name + " gather effect is null");
                return;
            }
            Transform trans = Pool.SpawnEffect(skill.GatherEffect, Vector3.zero, Quaternion.identity);
            if (skill.OverWriteGatherEffectMP)
            {
                trans.parent = MpDict[skill.GatherEffectMP];
            }
            else
            {
                trans.parent = MpDict[skill.Mp];
            }
            trans.localPosition = Vector3.zero;
            trans.localScale = Vector3.one;
            trans.localRotation = Quaternion.identity;
            trans.localScale = skill.GatherScale * Vector3.one;

            // The effect's NavMeshAgent and every MonoBehaviour on its root are disabled while it
            // is shown.
            NavMeshAgent agent = trans.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = false;
            }

            MonoBehaviour[] monoBehs = trans.GetComponents<MonoBehaviour>();
            for (int i = 0; i < monoBehs.Length; i++)
            {
                monoBehs[i].enabled = false;
            }


            Pool.DespawnEffect(trans, skill.GatherEffectDestroyTime);
        }

        /// <summary>
        /// Takes a 1-based index into Skills. Avoidance priority 0 lasts until OnSkillEnd sets it
        /// back to 1. A player's movable skill plays on animator layer 1 through the "skill"
        /// integer while movement continues. Every other case stops a player's shooting, returns
        /// the state machine to idle if needed and sends Use_Skill with the slot's animator value.
        /// </summary>
        public void UseSkill(int index)
        {
            characterMove.agent.avoidancePriority = 0;
            usingSkillIndex = index - 1;

            CharacterSkillSlot slot = Skills[usingSkillIndex];

            if(slot.Skill.UseGatherEffect)
            {
                ShowGatherEffect(slot.Skill);
            }

            SkillIndicatorInfo info = slot.Skill.IndicatorInfo;
            if (info.Type != SkillIndictorType.None)
            {
                if (info.CenterOnUser)
                {
                    SkillIndictor.ShowIndicatorOnUser(info.Type, info.Radius, this, info.IndicatorTime);
                }
            }

            if(slot.Skill.AudioClip != null)
            {
                characterAudio.PlayAudio(slot.Skill.AudioClip);
            }

            // Magic prop skills make the player invincible until OnSkillEnd stops the buff.
            if (slot.SkillInfo != null && slot.SkillInfo.Data.Type == GameClient.SkillType.MagicPropSkill && characterHealth.RoleType == RoleType.Player)
            {
                characterBuff.buffInvincible.Start(0, null);
            }

            if (slot.MoveAble && characterHealth.RoleType == RoleType.Player)
            {
                if (characterAttack.IsAttacking)
                {
                    // StopShoot gets true for movable skills and false on the other path.
                    characterAttack.StopShoot(true);
                }
                movingSkill = true;
                characterState.animator.SetInteger("skill", slot.AnimatorActiveParam);
                characterState.animator.SetLayerWeight(1, 1);
            }
            else
            {
                if (characterAttack.IsAttacking && characterHealth.RoleType == RoleType.Player)
                {
                    characterAttack.StopShoot(false);
                }
                if (characterState.IsCurrentState(FSM.State.Idle) == false)
                {
                    characterState.ProcessEvent(FSM.Event.Back_To_Idle, null);
                }
                characterState.ProcessEvent(FSM.Event.Use_Skill, slot.AnimatorActiveParam);
            }
            UsingSkill = true;
            Debug.Log("[Game] Using skill " + index + " animation param " + slot.AnimatorActiveParam + " face to target " + Skills[usingSkillIndex].Skill.LookAtTarget);
        }

        /// <summary>
        /// Undoes UseSkill for the same slot. It clears the layer-1 skill for movable skills,
        /// returns the state machine to idle, ends magic prop invincibility and restores avoidance
        /// priority 1.
        /// </summary>
        public void OnSkillEnd()
        {
			Debug.Log("[Game] Skill end");
            if (Skills[usingSkillIndex].MoveAble)
            {
                characterState.animator.SetInteger("skill", 0);
                characterState.animator.SetLayerWeight(1, 0);
            }
            else
            {
                characterState.ProcessEvent(FSM.Event.Back_To_Idle, null);
            }
            characterState.ProcessEvent(FSM.Event.Back_To_Idle, null);
            if (Skills[usingSkillIndex].SkillInfo != null && Skills[usingSkillIndex].SkillInfo.Data.Type == GameClient.SkillType.MagicPropSkill)
            {
                characterBuff.buffInvincible.BuffStop();
            }
            UsingSkill = false;
            movingSkill = false;
            characterMove.agent.avoidancePriority = 1;
        }
    }
}
