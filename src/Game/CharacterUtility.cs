/*
 * Builds characters from prefabs and fills their components with stats from HeroInfo. CreateEnemy
 * and CreateHero take preloaded prefabs from "Enemy/" or "Hero/" plus the prefab name. Both go
 * through CreateCharacter, then copy life, level, attack, speed and skills, and add a role
 * component. GetHeroNPC makes a display-only copy with its behaviour components switched off. The
 * weapon helpers load from the Resources folders Weapon, SubWeapon and MagicWeapon, log an error
 * and return null when the prefab is missing.
 */
using UnityEngine;
using GameClient;

namespace Game
{
    // 人物工厂，用于创建人物各类角色
    public class CharacterUtility
    {
        public static CharacterBase CreateCharacter(GameObject obj, Vector3 pos, Quaternion rot)
        {
            // Instantiates the prefab and returns the CharacterBase found on its root object.
            return Object.Instantiate(obj, pos, rot).GetComponent<CharacterBase>();
        }

        public static CharacterBase CreateEnemy(HeroInfo info, Vector3 pos, Quaternion rot)
        {
            // When the preloaded enemy prefab is missing, this logs and returns null, so callers
            // must check the result.
            GameObject resource = Client.Hero.GetPreLoadGameObject("Enemy/" + info.Data.Prefab);
            if (resource == null)
            {
                Debug.Log("Don't find prefab Enemy/" + info.Data.Prefab);
                return null;
            }

            CharacterBase c = CreateCharacter(resource, pos, rot);
            c.characterHealth.HeroInfo = info;
            c.characterHealth.MaxHP = info.Life;
            c.characterHealth.HP = info.Life;
            c.characterHealth.Level = info.Level;
            c.characterHealth.BodyType = info.Data.BodyType;

            c.characterAttack.AttackPower = info.AttackPower;
            c.characterAttack.AttackRange = info.AttackRange;
            // Enemies set attack speed through SetAttackRate, while CreateHero assigns AttackRate
            // directly.
            c.characterAttack.SetAttackRate(info.AttackSpeed);

            c.characterMove.WalkSpeed = info.WalkSpeed;
            c.characterMove.RunSpeed = info.RunSpeed;

            c.characterSkill.InitSkillWithInfo(info.Skills);

            // Only the Boss elite type gets the Boss component and Boss role. Every other type,
            // elites included, becomes an Enemy with the Monster role.
            if (info.EliteType == EliteType.Boss)
            {
                c.gameObject.AddComponent<Boss>();
                c.characterHealth.RoleType = RoleType.Boss;
            }
            else
            {
                c.gameObject.AddComponent<Enemy>();
                c.characterHealth.RoleType = RoleType.Monster;
            }

            return c;
        }

        public static CharacterBase CreateHero(HeroInfo heroInfo, Vector3 pos, Quaternion rot)
        {
            // Unlike CreateEnemy, this path has no null check on the loaded prefab.
            GameObject resource = Client.Hero.GetPreLoadGameObject("Hero/" + heroInfo.Data.Prefab);
            CharacterBase c = CreateCharacter(resource, pos, rot);
            c.gameObject.AddComponent<Hero>();

            c.characterHealth.HeroInfo = heroInfo;
            c.characterHealth.MaxHP = heroInfo.Life;
            if (Client.Game.Mode == GameMode.Level)
            {
                // In Level mode, the player's HP is treated as a fraction of full life, and a
                // negative value means full health. HP 0.5 with Life 300 gives FloorToInt(150) =
                // 150.
                c.characterHealth.HP = Client.Player.HP < 0 ? heroInfo.Life : Mathf.FloorToInt(Client.Player.HP * heroInfo.Life);
            }
            else
            {
                c.characterHealth.HP = heroInfo.Life;
            }
            c.characterHealth.Level = heroInfo.Level;

            c.characterAttack.AttackPower = heroInfo.AttackPower;
            c.characterAttack.AttackRange = heroInfo.AttackRange;
            c.characterAttack.AttackRate = heroInfo.AttackSpeed;

            c.characterMove.WalkSpeed = heroInfo.WalkSpeed;
            c.characterMove.RunSpeed = heroInfo.RunSpeed;

            c.characterSkill.InitSkillWithInfo(heroInfo.Skills);

            c.characterHealth.RoleType = RoleType.Hero;
            c.characterHealth.Team = CharacterTeam.Team1;

            // Weapons are set up only on heroes whose prefab has a weapon component.
            if (c.characterWeapon != null) 
            {
                c.characterWeapon.InitWeaponWithWeaponInfo(heroInfo.Weapons);
            }

            // Heroes remove walkable layers 3, 4 and 5 from their movement component.
            c.characterMove.RemoveWalkAbleLayer(3);
            c.characterMove.RemoveWalkAbleLayer(4);
            c.characterMove.RemoveWalkAbleLayer(5);

            return c;
        }

        public static GameObject GetHeroNPC(HeroData heroData)
        {
            GameObject resource = null;
            // Monster data loads from the Enemy folder; any other hero type loads from the Hero
            // folder.
            if (heroData.Type == HeroType.Monster)
            {
                resource = Client.Hero.GetPreLoadGameObject("Enemy/" + heroData.Prefab);
            }
            else
            {
                resource = Client.Hero.GetPreLoadGameObject("Hero/" + heroData.Prefab);
            }

            if (resource == null)
            {
                Debug.LogError("[Game] GameObject " + heroData.Prefab + " Can Not Found !");
            }

            CharacterBase character = CreateCharacter(resource, Vector3.zero, Quaternion.identity);

            // Every gameplay component is switched off so the instance only shows the model. The
            // nav agent is disabled before the move component that owns it.
            character.characterAttack.enabled = false;
            character.characterState.enabled = false;
            character.characterMove.DisableAgent();
            character.characterMove.enabled = false;
            character.characterBuff.enabled = false;
            character.characterHealth.enabled = false;
            character.characterSkill.enabled = false;
            character.characterRenderer.enabled = false;
            // Spawn and despawn components are optional on a prefab, so they are null-checked.
            if (character.characterSpawn != null)
                character.characterSpawn.enabled = false;
            if (character.characterDespawn != null)
                character.characterDespawn.enabled = false;

            return character.gameObject;
        }

        public static GameObject GetMainWeapon(string prefab)
        {
            GameObject source = Resources.Load<GameObject>("Weapon/" + prefab);

            if (source == null)
            {
                Debug.LogError("[Game] GameObject " + prefab + " Can Not Found !");
                return null;
            }

            GameObject weaponGameObject = Object.Instantiate(source);
            Weapon weapon = weaponGameObject.GetComponent<Weapon>();

            // Weapon Offset Display
            GameObject renderGameObject = weaponGameObject.GetComponentInChildren<Renderer>().gameObject;
            renderGameObject.transform.localPosition = weapon.DisplayPos;
            renderGameObject.transform.localEulerAngles = weapon.DisplayRot;

            return weaponGameObject;
        }

        public static GameObject GetDisplaySubWeapon(string prefab)
        {
            GameObject source = Resources.Load<GameObject>("SubWeapon/" + prefab);

            if (source == null)
            {
                Debug.LogError("[Game] GameObject " + prefab + " Can Not Found !");
                return null;
            }

            GameObject weaponGameObject = Object.Instantiate(source);

            // This disables every MonoBehaviour on the root object only. NavMeshAgent is not a
            // MonoBehaviour, so it is handled separately below.
            MonoBehaviour[] mbs = weaponGameObject.GetComponents<MonoBehaviour>();
            for (int a = 0; a < mbs.Length; a++)
            {
                mbs[a].enabled = false;
            }

            NavMeshAgent agent = weaponGameObject.GetComponent<NavMeshAgent>();
            if (agent != null)
            {
                agent.enabled = false;
            }
            return weaponGameObject;
        }
        
        public static GameObject GetDisplayMagicWeapon(string prefab)
        {
            GameObject source = Resources.Load<GameObject>("MagicWeapon/" + prefab);

            if (source == null)
            {
                Debug.LogError("[Game] GameObject " + prefab + " Can Not Found !");
                return null;
            }

            // Magic weapons are returned as instantiated, with no components changed.
            return Object.Instantiate(source);
        }
    }
}
