/*
 * Static entry points that input controllers call to drive a hero. Each one looks the hero up
 * through Hero.GetHeroByIndex, with -1 as the default index, and checks health, FSM state and
 * skill use. Only then does it pass the request to the hero's attack, move, skill, state or weapon
 * component. It also registers the main hero and turns screen-space stick directions into
 * camera-relative world directions.
 */
using System;
using UnityEngine;
using static FSM;
using GameClient;

namespace Game
{
    public class UIInterface
    {
        //start attack
        public static void CharacterStartAttack(int heroIndex = -1)
        {
            CharacterBase hero = Hero.GetHeroByIndex(heroIndex);
            if (hero.characterHealth.IsAlive && !hero.characterAttack.IsAttacking && !hero.characterSkill.UsingSkill
                && !hero.characterState.IsCurrentState(State.Rolling))
            {
                hero.characterAttack.StartShoot();
            }
        }

        //roll
        public static void CharacterRoll(int heroIndex = -1)
        {
            CharacterBase hero = Hero.GetHeroByIndex(heroIndex);
            if (hero.characterHealth.IsAlive && !hero.characterSkill.UsingSkill)
            {
                hero.characterState.ProcessEvent(FSM.Event.Roll);
            }
        }

        //stop attack
        public static void CharacterStopAttack(int heroIndex = -1)
        {
            CharacterBase hero = Hero.GetHeroByIndex(heroIndex);
            if (hero.characterAttack.IsAttacking)
            {
                hero.characterAttack.StopShoot(false);
            }
        }

        //move
        public static void CharacterRun(Vector3 dir, int heroIndex = -1)
        {
            CharacterBase hero = Hero.GetHeroByIndex(heroIndex);
            Vector3 newDir = CalcuateMoveDir(dir);
            // UsingMovingSkill bypasses the other checks, so a moving skill keeps steering even
            // while rolling or using a skill.
            if ((hero.characterHealth.IsAlive && !hero.characterState.IsCurrentState(State.Rolling) && !hero.characterSkill.UsingSkill)
                || hero.characterSkill.UsingMovingSkill)
            {
                hero.characterMove.Move(newDir);
            }
        }

        public static void CharacterStopMove()
        {
            CharacterBase hero = Hero.GetHeroByIndex();
            hero.characterMove.Stop();
        }

        //use skill
        public static void CharacterSkill(int skillIndex, int heroIndex = -1)
        {
            CharacterBase hero = Hero.GetHeroByIndex(heroIndex);
            if (hero.characterHealth.IsAlive && !hero.characterState.IsCurrentState(State.Rolling)
                && skillIndex <= hero.characterSkill.Skills.Count && !hero.characterSkill.UsingSkill)
            {
                hero.characterSkill.UseSkill(skillIndex);
            }
        }

        //use magic skill
        public static void CharacterUseMagicSkill()
        {
            int skillUseIndex = -1;
            CharacterBase hero = Hero.GetHeroByIndex();
            var skills = hero.characterSkill.Skills;
            // Scans every skill for button slot 3, and the last match wins; the -1 default means
            // no slot-3 skill exists, so nothing is used.
            for (int i = 0; i < skills.Count; i++)
            {
                if (skills[i].SkillButtonIndex == 3)
                {
                    skillUseIndex = skills[i].SkillUseIndex;
                }
            }
            if (skillUseIndex > 0 && !hero.characterSkill.UsingSkill)
            {
                CharacterSkill(skillUseIndex);
            }
        }

        //back to idle
        public static void CharacterIdle(int heroIndex = -1)
        {
            CharacterBase hero = Hero.GetHeroByIndex(heroIndex);
            // Skips a hero that is already Idle, rolling or using a non-moving skill; a moving
            // skill forces the Back_To_Idle event through.
            if ((hero.characterHealth.IsAlive && !hero.characterState.IsCurrentState(State.Idle)
                && !hero.characterSkill.UsingSkill && !hero.characterState.IsCurrentState(State.Rolling))
                || hero.characterSkill.UsingMovingSkill)
            {
                hero.characterState.ProcessEvent(FSM.Event.Back_To_Idle);
            }
        }

        public static void ChangeWeapon(int heroIndex = -1)
        {
            CharacterBase hero = Hero.GetHeroByIndex(heroIndex);
            hero.characterWeapon.NextWeapon();
        }


        //加入英雄/////////////////////////////////////
        public static void AddHero(int index, CharacterBase hero)
        {
            Hero.Heros.Add(index, hero);
        }

        public static void Init(CharacterBase mainHero)
        {
            // Clearing first leaves the main hero as the only entry, under key 1, and makes it the
            // controlled hero.
            Hero.Heros.Clear();
            AddHero(1, mainHero);
            Hero.SetControlHero(1);
        }

        /// <summary>
        /// 英雄复活
        /// </summary>
        public static void ReviceHero()
        {
            Hero.MainHero.characterHealth.Revive(Hero.MainHero, -1, true);
        }
        ///////////////////////////////////////////////////////

        /// <summary>
        /// 计算屏幕方向向量在场景 不同相机角度取得的不同方向向量
        /// </summary>
        /// <param name="screenDir"></param>
        /// <returns></returns>
        static Vector3 CalcuateMoveDir(Vector2 screenDir)
        {
            // Only the camera's yaw is kept (x and z are zeroed), so camera tilt never tips the
            // move out of the ground plane. For example, yaw 90 with stick (0, 1) gives (0, 0, 1)
            // rotated to (1, 0, 0).
            Vector3 cameraAngle = OBROBEXCamera.Ins.transform.eulerAngles;
            var dir = new Vector3(screenDir.x, 0, screenDir.y);
            // Normalizing drops stick magnitude, so a light push gives the same unit vector as a
            // full one, and a zero stick stays zero.
            dir.Normalize();
            cameraAngle.x = 0;
            cameraAngle.z = 0;
            dir = Quaternion.Euler(cameraAngle) * dir;
            return dir;
        }
    }
}
