/*
 * Tests the combat code inside one level started from the main menu. This covers the damage and
 * stagger formula, buffs, each way a skill reaches what it affects (overlap, fan, raycast, target,
 * user, all enemies, trigger, ground, called characters, obstacles), weapons, monster attacks and
 * the state machine. CombatLevel is a class fixture, so xUnit builds it once for every test here,
 * and it boots and clicks into the level. The CombatTests constructor runs before each test: it
 * clears enemies, summoned characters, towers and live skills and restores the hero. Dispose then
 * fails the test if the engine recorded any exception. Tests place still monsters with Monster,
 * cast prefabs with Cast, advance time with "run" commands and read damage through Lost. Several
 * tests cast a pooled skill a second time to check that it starts fresh.
 */
using System;
using System.Linq;
using GameClient;
using Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Game.Tests
{
    /// <summary>Level 7001 started once; each test clears the monsters and heals the hero.</summary>
    public class CombatLevel : IDisposable
    {
        /// <summary>
        /// Built once for the class. The same level stays running for every test, so each test's
        /// leftovers are cleared by the CombatTests constructor instead.
        /// </summary>
        public CombatLevel()
        {
            BootTests.BootToMainMenu();
            // Presses the main menu's start button, then plays three seconds so the level is
            // loaded and the hero exists.
            Session.Execute("click BtnStartGame");
            Session.Execute("run 3");
        }

        /// <summary>
        /// Nothing is torn down; the level is left as it is after the last test.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class CombatTests : IClassFixture<CombatLevel>, IDisposable
    {
        /// <summary>
        /// The main hero as it stands after the constructor has restored it for this test.
        /// </summary>
        readonly CharacterBase hero;

        public CombatTests(CombatLevel level)
        {
            // A monster killed by the test before may have started the level's next wave: it is
            // let spawn, then cleared with the rest.
            Session.Execute("run 1");
            // A copy is enumerated because destroying enemies may change the live list while the
            // loop runs.
            foreach (CharacterBase enemy in CharacterManager.Enemies.ToList())
                UnityEngine.Object.Destroy(enemy.gameObject);
            foreach (SkillCallCharacter call in UnityEngine.Object.FindObjectsOfType<SkillCallCharacter>())
                UnityEngine.Object.Destroy(call.gameObject);
            // Destroy only takes effect at the end of the frame, so the list is emptied now,
            // before anything reads it.
            CharacterManager.Enemies.Clear();
            // Emptied so that the tower count checked in the Tesla test starts from zero.
            ElectrialTower.Towers.Clear();
            // Returns every live skill to its pool at once; later casts may then reuse those
            // instances.
            foreach (SkillBase skill in UnityEngine.Object.FindObjectsOfType<SkillBase>())
                skill.DespawnImmediately();
            // The hero must not fire at monsters the tests place. Tests that need auto-fire switch
            // it on themselves.
            GameManager.Ins.AutoFire = false;
            hero = Hero.MainHero;
            // A test may have left the hero dead, so it is revived before its state is reset.
            if (!hero.characterHealth.IsAlive)
                hero.characterHealth.Revive(hero, -1, false);
            hero.characterBuff.StopAllBuff();
            hero.characterAttack.StopShoot();
            // Every test starts with the hero at (0, 0, -9) facing +z. Positions and knock-back
            // distances in the tests are measured from there.
            hero.transform.position = new Vector3(0, 0, -9);
            hero.transform.rotation = Quaternion.identity;
            hero.characterHealth.HP = hero.characterHealth.MaxHP;
            // Lets the destroys and despawns above take effect before the test begins.
            Session.Execute("run 0.1");
            // Errors from earlier tests and from the clean-up are dropped, so Dispose sees only
            // this test's own.
            Engine.Exceptions.Clear();
        }

        public void Dispose()
        {
            // Runs after every test and fails it on any exception the engine recorded during it.
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>A monster standing still (its AI off) at pos, facing the hero.</summary>
        static CharacterBase Monster(int id, Vector3 pos)
        {
            // The monster is spawned 80 m beyond pos along z and left there for 0.6 s before being
            // moved in. Its start-up therefore happens away from the hero.
            CharacterBase c = CharacterUtility.CreateEnemy(new HeroInfo(id, 1), pos + new Vector3(0, 0, 80), Quaternion.identity);
            Session.Execute("run 0.6");
            // Monsters go on Team2. The heal test checks that a dead monster stays on this team.
            c.characterHealth.Team = CharacterTeam.Team2;
            c.characterHealth.InitHud(false);
            // With its AI off, movement stopped and its state back to idle, the monster stays
            // where it is put until a test turns UseAi back on.
            c.characterAttack.UseAi = false;
            c.characterMove.Stop();
            c.characterState.ProcessEvent(FSM.Event.Back_To_Idle);
            c.transform.position = pos;
            // LookRotation of the vector from pos to the hero turns the monster to face the hero.
            c.transform.rotation = Quaternion.LookRotation(Hero.MainHero.Position - pos);
            return c;
        }

        /// <summary>
        /// Turns (type, value) pairs into a SkillArgs. With no pairs the result is empty, which
        /// tests use to see what a pooled skill does with its own defaults.
        /// </summary>
        static SkillArgs Args(params (SkillArgsType type, float value)[] values)
        {
            SkillArgs args = new SkillArgs();
            foreach (var v in values)
                args.SetArgs(v.type, v.value);
            return args;
        }

        /// <summary>Casts skill/prefab the way CharacterSkill does (a skill, not a normal attack).</summary>
        static SkillBase Cast(string prefab, CharacterBase user, CharacterBase target, SkillArgs args)
        {
            // Loads the prefab from the Resources folder "skill/" by name.
            SkillBase skill = Resources.Load<SkillBase>("skill/" + prefab);
            // The spawn point is the user's mount point for the prefab's Mp, looked up in its
            // MpDict. The skill starts from there with the user's rotation.
            SkillInfo info = new SkillInfo(user.Position, user.transform.rotation, user.characterSkill.MpDict[skill.Mp],
                user, target, false, args, LayerManager.Ins.CharacterLayer);
            // SpawnSkill may hand back a pooled instance, which is why several tests compare casts
            // with Assert.Same.
            return SkillBase.SpawnSkill(skill, info);
        }

        static int Lost(CharacterBase c)
        {
            // Damage taken, measured from full health; 0 for an untouched character.
            return c.characterHealth.MaxHP - c.characterHealth.HP;
        }

        [Fact]
        public void TheFormulaVariesByFivePercentAndDoublesOnACritWhoseRateFollowsTheLevelsAndRollsDifferInOneFrame()
        {
            bool crit;
            for (int i = 0; i < 20; i++)
            {
                // A rate of -1 at equal levels never crits. The ±5% spread on 100, with rounding,
                // stays within 94..105.
                int plain = GameFormula.CaluateNormalAttackDamage(100, -1, 3, 3, out crit);
                Assert.False(crit);
                Assert.InRange(plain, 94, 105);
                // A rate of 200 always crits, and the doubled 95..105 lands within 189..210.
                int doubled = GameFormula.CaluateNormalAttackDamage(100, 200, 3, 3, out crit);
                Assert.True(crit);
                Assert.InRange(doubled, 189, 210);
                // 1 + rate + (hero level - enemy level): -1 + 101 levels above is a sure crit.
                GameFormula.CaluateNormalAttackDamage(100, -1, 104, 3, out crit);
                Assert.True(crit);
            }
            // A hit of 20% of max HP staggers an animal; stone only between 20% and 80% HP; soul only magic.
            Assert.True(GameFormula.CaluateHit(20, 100, 100, FSM.State.Idle, BodyType.Animal));
            Assert.False(GameFormula.CaluateHit(19, 100, 100, FSM.State.Idle, BodyType.Animal));
            Assert.False(GameFormula.CaluateHit(50, 100, 100, FSM.State.Idle, BodyType.Stone));
            Assert.True(GameFormula.CaluateHit(50, 100, 50, FSM.State.Idle, BodyType.Stone));
            Assert.False(GameFormula.CaluateHit(50, 100, 50, FSM.State.Idle, BodyType.Soul));
            Assert.True(GameFormula.CaluateHit(50, 100, 50, FSM.State.Idle, BodyType.Soul, true));
            // In the Skill state even a hit of half the max HP does not stagger.
            Assert.False(GameFormula.CaluateHit(50, 100, 50, FSM.State.Skill, BodyType.Animal));
            // Rolls and a wave's spawn points drawn in one frame still differ.
            Area area = new GameObject("Area").AddComponent<Area>();
            // If the rolls were seeded once per frame, twenty calls in the same frame would all be
            // equal. More than five distinct results shows they are not.
            Assert.True(Enumerable.Range(0, 20).Select(i => GameFormula.CaluateNormalAttackDamage(100, -1, 3, 3, out crit)).Distinct().Count() > 5);
            // All twenty positions drawn in one frame must be distinct.
            Assert.Equal(20, Enumerable.Range(0, 20).Select(i => area.GetRandomPos()).Distinct().Count());
            // One of the level's spawn areas with more than two points is used. Forty draws from
            // it must reach more than three distinct points.
            SpawnArea spawn = UnityEngine.Object.FindObjectsOfType<SpawnArea>().First(a => a.EnemySpawnPoint.Count > 2);
            Assert.True(Enumerable.Range(0, 40).Select(i => spawn.GetRandomPos()).Distinct().Count() > 3);
        }

        [Fact]
        public void ASpeedBuffStartsAndEndsOnTime()
        {
            float run = hero.characterMove.RunSpeed;
            // Lasts 1 s and adds 20%, so run speed becomes 1.2 times the base.
            SkillBase buff = Cast("BuffSpeed", hero, null, Args((SkillArgsType.ContinueTime, 1), (SkillArgsType.BuffValue, 20)));
            Assert.True(hero.characterBuff.buffMoveSpeedUp.started);
            Assert.Equal(run * 1.2f, hero.characterMove.RunSpeed, 3);
            Session.Execute("run 0.8");
            Assert.True(hero.characterBuff.buffMoveSpeedUp.started);
            // 0.8 s + 0.4 s = 1.2 s is past the 1 s duration, so the buff must have ended and
            // restored the exact base speed.
            Session.Execute("run 0.4");
            Assert.False(hero.characterBuff.buffMoveSpeedUp.started);
            Assert.Equal(run, hero.characterMove.RunSpeed, 3);
            // Cast again without Args, the same pooled skill gives its own 50% for its own 10 s.
            Assert.Same(buff, Cast("BuffSpeed", hero, null, Args()));
            Assert.Equal(run * 1.5f, hero.characterMove.RunSpeed, 3);
            Session.Execute("run 1.2");
            // 1.2 s is well inside the default 10 s, so the buff from the argument-less cast is
            // still running.
            Assert.True(hero.characterBuff.buffMoveSpeedUp.started);
        }

        [Fact]
        public void AMonstersAttackPowerBuffPausedWithTheGameEndsAtItsFormerPower()
        {
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, 5));
            float power = zombie.characterAttack.AttackPower;
            Cast("BuffPower", zombie, null, Args((SkillArgsType.ContinueTime, 1), (SkillArgsType.BuffValue, 50)));
            // 50% more attack power, rounded up to a whole number.
            Assert.Equal(Mathf.CeilToInt(power * 1.5f), zombie.characterAttack.AttackPower);
            // Escape pauses the game and BtnContinueGame resumes it. The 1.2 s that follows still
            // has to end the 1 s buff.
            Session.Execute("key Escape");
            Session.Execute("run 0.1");
            Session.Execute("click BtnContinueGame");
            Session.Execute("run 1.2");
            Assert.False(zombie.characterBuff.buffAttackPowerUp.started);
            // After the pause, the ending buff must restore exactly the power the monster had
            // before it.
            Assert.Equal(power, zombie.characterAttack.AttackPower);
        }

        [Fact]
        public void OverlapAtSpawnQuakeHurtsAfterItsDelayKicksBackSlowsAndDropsChildRocks()
        {
            // A companion next to the hero, so the test can check that the slow reaches it too.
            CharacterBase mate = CharacterUtility.CreateHero(new HeroInfo(8001, 1), new Vector3(2, 0, -9), Quaternion.identity);
            mate.characterHealth.InitHud(true);
            // The boss stands 3 m in front of the hero.
            CharacterBase boss = Monster(8201, new Vector3(0, 0, -6));
            Cast("Quake", boss, hero, Args((SkillArgsType.Damage, 80)));
            Session.Execute("run 0.2");
            // Nothing lands in the first 0.2 s; all 80 damage arrives within the next 0.2 s.
            Assert.Equal(0, Lost(hero));
            Session.Execute("run 0.2");
            Assert.Equal(80, Lost(hero));
            // The boss is at a larger z, so the kick-back pushes the hero toward smaller z, past
            // -9.5.
            Assert.True(hero.Position.z < -9.5f);
            // An animator speed of 0.3 is the slow, applied to both the hero and the companion.
            Assert.Equal(0.3f, hero.characterState.animator.speed, 3);
            Assert.Equal(0.3f, mate.characterState.animator.speed, 3);
            // Rocks are counted by the name prefix of live skill objects.
            int rocks = UnityEngine.Object.FindObjectsOfType<SkillBase>().Count(s => s.name.StartsWith("QuakeRock"));
            Assert.True(rocks >= 1);
            Session.Execute("run 1.5");
            // 1.5 s later both animators are back at normal speed.
            Assert.Equal(1f, hero.characterState.animator.speed, 3);
            Assert.Equal(1f, mate.characterState.animator.speed, 3);
            UnityEngine.Object.Destroy(mate.gameObject);
        }

        [Fact]
        public void OverlapAtIntervalsPoisonCloudTicksOnTheHeroWhereTheSpitHit()
        {
            CharacterBase spider = Monster(8105, new Vector3(0, 0, -4));
            Cast("PoisonSpit", spider, hero, Args((SkillArgsType.Damage, 15)));
            Session.Execute("run 0.8");
            // After 0.8 s only the spit's own 15 has landed.
            Assert.Equal(15, Lost(hero));
            Session.Execute("run 3.5");
            // 60 - 15 = 45 means three more ticks of 15 from the cloud within the next 3.5 s.
            Assert.Equal(60, Lost(hero));
        }

        [Fact]
        public void FanIceSpikeDropsAShardOnTheHeroWithTarget()
        {
            CharacterBase boss = Monster(8202, new Vector3(0, 0, 0));
            // No target is given. The shard still lands on the hero, 9 m in front of the boss,
            // between 0.4 s and 0.8 s after the cast.
            Cast("IceSpike", boss, null, Args((SkillArgsType.Damage, 90)));
            Session.Execute("run 0.4");
            Assert.Equal(0, Lost(hero));
            Session.Execute("run 0.4");
            Assert.Equal(90, Lost(hero));
        }

        [Fact]
        public void FanSustainedFireBreathBurnsInFrontEveryInterval()
        {
            CharacterBase boss = Monster(8202, new Vector3(0, 0, -5));
            Cast("FireBreath", boss, hero, Args((SkillArgsType.Damage, 10), (SkillArgsType.Interval, 0.3f)));
            Session.Execute("run 1");
            // Three ticks of 10, every 0.3 s, in the first second.
            Assert.Equal(30, Lost(hero));
            Session.Execute("run 3");
            // Nine ticks of 10 by 4 s, fewer than 4 s at 0.3 s would give. The ticking stops
            // before then.
            Assert.Equal(90, Lost(hero));
        }

        [Fact]
        public void RaycastLaserHitsTheFirstMonsterInFront()
        {
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, -3));
            SkillBase laser = Cast("BeamLaser", hero, zombie, Args((SkillArgsType.Damage, 10), (SkillArgsType.Interval, 0.25f)));
            Session.Execute("run 1.1");
            // Ticks of 10 every 0.25 s over 1.1 s give four hits.
            Assert.Equal(40, Lost(zombie));
            // The beam is despawned here rather than left running into the next test.
            laser.Despawn();
        }

        [Fact]
        public void RaycastToTargetTeslaTowersSummonedTwiceShockWhatStandsBetween()
        {
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, -7));
            hero.transform.position = new Vector3(-4, 0, -9);
            // Each tower appears where the hero stands when it is cast, at x = -4 and then x = 4.
            // The zombie is between the two, 2 m toward +z.
            Cast("ElecTower", hero, null, Args((SkillArgsType.Damage, 50), (SkillArgsType.ContinueTime, 15), (SkillArgsType.Interval, 1)));
            hero.transform.position = new Vector3(4, 0, -9);
            Cast("ElecTower", hero, null, Args((SkillArgsType.Damage, 50), (SkillArgsType.ContinueTime, 15), (SkillArgsType.Interval, 1)));
            Session.Execute("run 0.5");
            Assert.Equal(2, ElectrialTower.Towers.Count);
            // No damage in the first 0.5 s.
            Assert.Equal(0, Lost(zombie));
            Session.Execute("run 1");
            // By 1.5 s at least one tick of 50 has hit. 47 allows the -5% spread (47.5) plus
            // rounding.
            Assert.True(Lost(zombie) >= 47);
        }

        [Fact]
        public void TargetChargeHurtsAndKicksTheHeroBack()
        {
            CharacterBase dog = Monster(8102, new Vector3(0, 0, -7));
            Cast("Charge", dog, hero, Args((SkillArgsType.Damage, 20)));
            // The damage is applied during the cast itself, with no time run.
            Assert.Equal(20, Lost(hero));
            // About 2 m back from z = -9, compared to one decimal place.
            Assert.Equal(-11f, hero.Position.z, 1);
        }

        [Fact]
        public void UserHealCuresTheCasterAndRevivesAFallenCompanionInvincible()
        {
            CharacterBase mate = CharacterUtility.CreateHero(new HeroInfo(8001, 1), new Vector3(2, 0, -9), Quaternion.identity);
            mate.characterHealth.InitHud(true);
            Session.Execute("run 0.5");
            // The companion is killed at once and leaves CharacterManager.Heros.
            mate.characterHealth.Hurt(mate, 100000, false, false);
            Assert.False(mate.characterHealth.IsAlive);
            Assert.DoesNotContain(mate, CharacterManager.Heros);
            hero.characterHealth.HP = 100;
            // One cast revives the dead companion as invincible, puts it back in the hero list,
            // adds 180 HP to the caster at once and starts the cure-around buff.
            SkillBase heal = Cast("Heal", hero, null, Args((SkillArgsType.ContinueTime, 3), (SkillArgsType.BuffValue, 30)));
            Assert.True(mate.characterHealth.IsAlive);
            Assert.True(mate.characterHealth.IsInvincible);
            Assert.Contains(mate.GetComponent<Hero>(), CharacterManager.Heros);
            Assert.Equal(100 + 180, hero.characterHealth.HP);
            Assert.True(hero.characterBuff.buffCureAround.started);
            // Killed again, the companion leaves the list the enemies pick their targets from.
            Session.Execute("run 5.5");
            mate.characterHealth.Hurt(mate, 100000, false, false);
            // The list must hold neither the health component nor the Hero component of the dead
            // companion.
            Assert.DoesNotContain(mate.characterHealth, CharacterManager.Heros.Cast<object>());
            Assert.DoesNotContain(mate.GetComponent<Hero>(), CharacterManager.Heros);
            UnityEngine.Object.Destroy(mate.gameObject);
            // The revive leaves a dead monster that the heal reaches, its AffectEnemy being off.
            CharacterBase zombie = Monster(8101, new Vector3(-2, 0, -9));
            zombie.characterHealth.Hurt(hero, 100000, false, false);
            SkillAffectOverlapAtSpawned overlap = heal.GetComponent<SkillAffectOverlapAtSpawned>();
            // Switched on only for this one cast, then off again so the pooled skill is not left
            // changed for later casts.
            overlap.AffectEnemy = true;
            Assert.Same(heal, Cast("Heal", hero, null, Args((SkillArgsType.ContinueTime, 3), (SkillArgsType.BuffValue, 30))));
            overlap.AffectEnemy = false;
            Assert.False(zombie.characterHealth.IsAlive);
            // The monster killed just before stays dead and on Team2 after the heal.
            Assert.Equal(CharacterTeam.Team2, zombie.characterHealth.Team);
            // A Damage argument sets the cure of its own cast only: cast again without it, the
            // same pooled skill cures by its own 30%.
            hero.characterHealth.HP = 100;
            SkillBase cure = Cast("BuffHeal", hero, null, Args((SkillArgsType.Damage, 10)));
            // Damage 10 heals a tenth of max HP; with a max of 1000 the hero goes from 100 to 200.
            Assert.Equal(100 + hero.characterHealth.MaxHP / 10, hero.characterHealth.HP);
            // Despawned and given one frame so the next cast gets the same pooled instance back.
            cure.DespawnImmediately();
            Session.Execute("run 0.1");
            hero.characterHealth.HP = 100;
            Assert.Same(cure, Cast("BuffHeal", hero, null, Args()));
            // Three tenths of max HP, in integer maths; with a max of 1000 the hero goes from 100
            // to 400.
            Assert.Equal(100 + hero.characterHealth.MaxHP * 3 / 10, hero.characterHealth.HP);
        }

        [Fact]
        public void ACompanionSpawnsFacingAsToldJoinsItsLeadersFightAndSideStepsWhileItShoots()
        {
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, 4));
            // The zombie is given so much health that it lives through all the shooting.
            zombie.characterHealth.MaxHP = zombie.characterHealth.HP = 100000;
            HeroInfo rifleman = new HeroInfo(8001, 1);
            rifleman.Weapons.Add(new WeaponInfo(Client.Weapon[3005], 1));
            // Euler y = 90 faces +x. The check below shows the spawn keeps the rotation it was
            // given.
            CharacterBase mate = CharacterUtility.CreateHero(rifleman, new Vector3(0, 0, -20), Quaternion.Euler(0, 90, 0));
            Assert.Equal(90f, mate.transform.eulerAngles.y, 1);
            mate.characterHealth.InitHud(true);
            mate.characterMove.FollowTarget = hero;
            mate.characterAttack.UseAi = true;
            // The zombie is in the hero's lock range, not in the companion's: it takes the hero's
            // target, runs into range and shoots, side-stepping (this seed's first roll) beside the
            // hero for the whole turn instead of walking at the zombie.
            GameManager.Ins.AutoFire = true;
            // A fixed seed makes UnityEngine.Random give the same side-step choice on every run.
            UnityEngine.Random.seed = 0;
            Session.Execute("run 3");
            Assert.Same(zombie, mate.characterAttack.Target);
            Assert.Equal(AI.StateName.Attack, mate.GetComponent<Hero>().AIState);
            // The companion started at z = -20. It stays more than 10 m from the zombie at z = 4.
            Assert.True(Vector3.Distance(mate.Position, zombie.Position) > 10);
            UnityEngine.Object.Destroy(mate.gameObject);
        }

        [Fact]
        public void ACharacterGivenNoSkillsKeepsTheSkillSlotsItHas()
        {
            CharacterSkill boss = Monster(8201, new Vector3(0, 0, 5)).characterSkill;
            boss.InitSkillWithInfo(new System.Collections.Generic.List<GameClient.SkillInfo> {
                new GameClient.SkillInfo(Client.Skill[6103], 1), new GameClient.SkillInfo(Client.Skill[6105], 1) });
            // An empty list must leave both slots in place.
            boss.InitSkillWithInfo(new System.Collections.Generic.List<GameClient.SkillInfo>());
            Assert.Equal(new[] { 6103, 6105 }, boss.Skills.Select(s => s.SkillInfo.Data.ID));
            // The slots are numbered from 1 in the order they were given.
            Assert.Equal(new[] { 1, 2 }, boss.Skills.Select(s => s.SkillUseIndex));
        }

        [Fact]
        public void AllEnemiesFrostHurtsAndFreezesEveryMonsterUntilItsTimeIsUp()
        {
            CharacterBase near = Monster(8101, new Vector3(3, 0, -3));
            CharacterBase killed = Monster(8101, new Vector3(-3, 0, 3));
            // About 36 m away from the hero, to show that distance does not limit the skill.
            CharacterBase far = Monster(8101, new Vector3(-30, 0, 20));
            // 50 HP is below the 100 damage, so this one dies.
            killed.characterHealth.HP = 50;
            SkillBase frost = Cast("Frost", hero, null, Args((SkillArgsType.Damage, 100), (SkillArgsType.ContinueTime, 1)));
            Assert.Equal(100, Lost(near));
            Assert.False(killed.characterHealth.IsAlive);
            Assert.Equal(100, Lost(far));
            Assert.True(near.characterBuff.buffFreeze.started);
            Assert.True(far.characterBuff.buffFreeze.started);
            // A frozen monster's animator runs at speed 0.
            Assert.Equal(0f, far.characterState.animator.speed);
            Session.Execute("run 1.2");
            // 1.2 s is past the 1 s duration, so the freeze has ended.
            Assert.False(far.characterBuff.buffFreeze.started);
            // With a delay set, each cast of the pooled skill waits the whole delay again.
            SkillAffectAllEnemyAtSpawned all = frost.GetComponent<SkillAffectAllEnemyAtSpawned>();
            all.Delay = true;
            all.DelayTime = 0.3f;
            for (int i = 1; i <= 2; i++)
            {
                Assert.Same(frost, Cast("Frost", hero, null, Args((SkillArgsType.Damage, 5))));
                Session.Execute("run 0.2");
                // For i = 1: still 100 at 0.2 s into the 0.3 s delay, then 105 by 0.4 s. For i =
                // 2: 105, then 110.
                Assert.Equal(100 + 5 * (i - 1), Lost(far));
                Session.Execute("run 0.2");
                Assert.Equal(100 + 5 * i, Lost(far));
                // Returned to the pool and given a frame so the next loop gets the same instance.
                frost.DespawnImmediately();
                Session.Execute("run 0.1");
            }
            // Switched back off so the pooled Frost is left as the other tests expect.
            all.Delay = false;
        }

        [Fact]
        public void TriggerBulletsFlyHitAndStopAtTheirRangeOrAWall()
        {
            // The zombie stands 10 m in front of the hero.
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, 1));
            SkillBase bullet = Resources.Load<SkillBase>("skill/BulletRifle");
            Func<float, SkillBase> fire = range =>
            {
                SkillInfo info = new SkillInfo(hero.Position, hero.transform.rotation, hero.characterSkill.MpDict[MountPointType.Body],
                    hero, null, false, Args((SkillArgsType.Damage, 25)), LayerManager.Ins.CharacterLayer);
                // The bullet is removed once it has travelled this many metres.
                info.DestroyDistance = range;
                return SkillBase.SpawnSkill(bullet, info);
            };
            fire(20);
            Session.Execute("run 0.5");
            // One bullet with range 20 reaches the zombie for its 25.
            Assert.Equal(25, Lost(zombie));
            // Out of range: gone after 5 m, the monster 10 m away is untouched.
            SkillBase shortShot = fire(5);
            Session.Execute("run 0.5");
            Assert.False(shortShot.gameObject.activeSelf);
            Assert.Equal(25, Lost(zombie));
            // A wall (hit-able layer) in between takes the bullet.
            GameObject wall = new GameObject("Wall");
            wall.layer = LayerManager.Ins.HitAbleLayer;
            // Placed at z = -4, between the hero at -9 and the zombie at 1, with a 4 × 4 × 0.5
            // box.
            wall.transform.position = new Vector3(0, 1, -4);
            wall.AddComponent<BoxCollider>().size = new Vector3(4, 4, 0.5f);
            SkillBase walled = fire(20);
            Session.Execute("run 0.5");
            Assert.False(walled.gameObject.activeSelf);
            Assert.Equal(25, Lost(zombie));
            UnityEngine.Object.Destroy(wall);
        }

        [Fact]
        public void GroundGrenadeFliesAParabolaAndBurstsIntoAChildBlastWhereItLands()
        {
            GameObject ground = new GameObject("Ground");
            // A 100 × 1 × 100 box centred at y = -0.5 puts the ground's top at y = 0, on the
            // Ground layer.
            ground.layer = LayerManager.Ins.Ground;
            ground.transform.position = new Vector3(0, -0.5f, 0);
            ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, -4));
            zombie.characterHealth.MaxHP = zombie.characterHealth.HP = 1000;
            SkillBase grenade = Cast("Grenade", hero, null, Args((SkillArgsType.Damage, 300)));
            Session.Execute("run 0.2");
            Assert.True(grenade.gameObject.activeSelf);
            // After 0.2 s it is still flying, ahead of the hero, and has not hurt the zombie.
            Assert.True(grenade.transform.position.z > -9);
            Assert.Equal(0, Lost(zombie));
            Session.Execute("run 0.6");
            Assert.False(grenade.gameObject.activeSelf);
            Assert.Equal(300, Lost(zombie));
            // The blast pushes the zombie away from the hero, to z > -4.
            Assert.True(zombie.Position.z > -4);
            // At a monster on higher ground, which no fall can reach, it flies on at its own speed.
            zombie.transform.position = new Vector3(0, 3, -4);
            grenade = Cast("Grenade", hero, zombie, Args((SkillArgsType.Damage, 300)));
            Session.Execute("run 0.1");
            // After 0.1 s the grenade sits between z = -9 and z = -7, only about 2 m out from the
            // hero.
            Assert.InRange(grenade.transform.position.z, -9f, -7f);
            UnityEngine.Object.Destroy(ground);
        }

        [Fact]
        public void CallCharacterAutoGunTurretShootsTheNearestMonster()
        {
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, -2));
            zombie.characterHealth.MaxHP = zombie.characterHealth.HP = 10000;
            Cast("AutoGun", hero, null, Args((SkillArgsType.Damage, 30), (SkillArgsType.ContinueTime, 2), (SkillArgsType.Interval, 0.3f)));
            // Ticks of 30 every 0.3 s for 2 s, checked at 1.5 s.
            Session.Execute("run 1.5");
            AutoGun gun = UnityEngine.Object.FindObjectOfType<AutoGun>();
            Assert.NotNull(gun);
            // Two shots of 30 less the 5% spread (28.5) pass this bound.
            Assert.True(Lost(zombie) >= 2 * 28);
            Session.Execute("run 1");
            // Unity's == reports a destroyed object as null, which a plain null check would miss.
            // The turret is gone once its 2 s are over.
            Assert.True(gun == null);
        }

        [Fact]
        public void CallCharacterUAVFliesToAMonsterAndItsMissilesTrackIt()
        {
            CharacterBase zombie = Monster(8101, new Vector3(8, 0, 6));
            zombie.characterHealth.MaxHP = zombie.characterHealth.HP = 10000;
            Cast("UAV", hero, null, Args((SkillArgsType.Damage, 40), (SkillArgsType.ContinueTime, 4), (SkillArgsType.Interval, 0.5f)));
            Session.Execute("run 3");
            UAV drone = UnityEngine.Object.FindObjectOfType<UAV>();
            Assert.NotNull(drone);
            // After 3 s the drone is within 12 m of the zombie.
            Assert.True(Vector3.Distance(drone.Position, zombie.Position) < 12);
            // At least one 40-damage missile has hit; 38 allows the -5% spread.
            Assert.True(Lost(zombie) >= 38);
            Session.Execute("run 1.5");
            // 4.5 s is past the 4 s duration, so the drone is destroyed.
            Assert.True(drone == null);
        }

        [Fact]
        public void CallCharacterMineBlowsUpUnderAMonster()
        {
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, 0));
            Cast("Mine", hero, null, Args((SkillArgsType.Damage, 50), (SkillArgsType.ContinueTime, 30)));
            Session.Execute("run 0.5");
            // Standing 9 m from where the hero cast the mine, the zombie sets nothing off.
            Assert.Equal(0, Lost(zombie));
            // Moved onto the hero's spot, where the mine was laid.
            zombie.transform.position = new Vector3(0, 0, -9);
            Session.Execute("run 0.3");
            Assert.Equal(50, Lost(zombie));
            Assert.Equal(0, Lost(hero));
            // The mine is gone once it has blown up.
            Assert.True(UnityEngine.Object.FindObjectOfType<Mine>() == null);
        }

        [Fact]
        public void CallCharacterBossSummonSendsZombiesThatRunAtTheHeroAndBurst()
        {
            CharacterBase boss = Monster(8201, new Vector3(0, 0, 0));
            Cast("Summon", boss, null, Args((SkillArgsType.ContinueTime, 20)));
            Session.Execute("run 0.1");
            // Three summoned zombies appear within 0.1 s.
            Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<AutoAttackRobot>().Length);
            Session.Execute("run 4");
            // Together they take 120 off the hero, and none are left afterwards.
            Assert.Equal(120, Lost(hero));
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<AutoAttackRobot>());
        }

        [Fact]
        public void CreateObstacleShieldMakesTheHeroInvincibleAndPushesMonstersOut()
        {
            // The zombie stands 1 m from the hero.
            CharacterBase zombie = Monster(8101, new Vector3(1, 0, -9));
            SkillBase shield = Cast("Shield", hero, null, Args((SkillArgsType.ContinueTime, 1)));
            Assert.True(hero.characterHealth.IsInvincible);
            // A 100-damage hit while the shield is up takes no health.
            hero.characterHealth.Hurt(zombie, 100, false, false);
            Assert.Equal(0, Lost(hero));
            Session.Execute("run 0.5");
            // Half a second later the zombie has been pushed more than 1.5 m from the hero's spot.
            Assert.True(Vector3.Distance(zombie.Position, new Vector3(0, 0, -9)) > 1.5f);
            // The hero inside turns the obstacle's agent off.
            Assert.False(shield.GetComponent<NavMeshAgent>().enabled);
            Session.Execute("run 0.7");
            // At 1.2 s, past the 1 s duration, the hero can be hurt again.
            Assert.False(hero.characterHealth.IsInvincible);
        }

        [Fact]
        public void EachWeaponKindFiresAndHurtsAMonsterByTheFormula()
        {
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, -5));
            zombie.characterHealth.MaxHP = zombie.characterHealth.HP = 100000;
            // The hero's rifle (BulletWeapon): auto-fire locks the monster and shoots bullets.
            GameManager.Ins.AutoFire = true;
            Session.Execute("run 1");
            GameManager.Ins.AutoFire = false;
            hero.characterAttack.StopShoot();
            int rifle = Lost(zombie);
            // The total after 1 s must be at least 3 × 11.
            Assert.True(rifle >= 3 * 11, "rifle " + rifle);
            foreach (string kind in new[] { "Laser", "Flamer" })
            {
                // Health is refilled before each weapon so its own damage is measured from full.
                zombie.characterHealth.HP = zombie.characterHealth.MaxHP;
                Weapon weapon = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Weapon/" + kind)).GetComponent<Weapon>();
                weapon.transform.position = hero.characterSkill.MpDict[MountPointType.Body].position;
                weapon.transform.rotation = hero.transform.rotation;
                // An interval of 0.25 s sets the weapon's fire rate to 4 shots a second, as the
                // next line checks.
                weapon.SetWeaponArgs(Args((SkillArgsType.Damage, 10), (SkillArgsType.Interval, 0.25f)));
                Assert.Equal(4f, weapon.FireRate, 3);
                weapon.Shoot(hero, zombie);
                Session.Execute("run 1.1");
                weapon.StopShooting(hero);
                // Four ticks of 10 +-5%, each doubled on a crit.
                Assert.InRange(Lost(zombie), 4 * 9, 4 * 21);
                UnityEngine.Object.Destroy(weapon.gameObject);
            }
        }

        [Fact]
        public void MonstersAndBossesAttackThroughTheirAnimatorEvents()
        {
            // 1 m in front of the hero; with its AI on, it must hit within 2 s.
            CharacterBase zombie = Monster(8101, new Vector3(0, 0, -8));
            zombie.characterAttack.UseAi = true;
            Session.Execute("run 2");
            Assert.True(Lost(hero) > 0);
            UnityEngine.Object.Destroy(zombie.gameObject);
            hero.characterHealth.HP = hero.characterHealth.MaxHP;
            // The boss stands 2.5 m in front of the refilled hero and gets 2.5 s to land its hit.
            CharacterBase boss = Monster(8201, new Vector3(0, 0, -6.5f));
            boss.characterAttack.UseAi = true;
            Session.Execute("run 2.5");
            Assert.True(Lost(hero) > 0);
        }

        [Fact]
        public void TheStateMachineFollowsItsTransitionTable()
        {
            // Walks one monster through event/state pairs. An event that does not apply must leave
            // the state unchanged: Attack while Hited or Rolling, and Back_To_Idle or Hit while
            // Dead. Only Revive leaves Dead.
            CharacterState state = Monster(8101, new Vector3(0, 0, 5)).characterState;
            (FSM.Event e, FSM.State to)[] steps =
            {
                (FSM.Event.Attack, FSM.State.Attack),
                (FSM.Event.Hit, FSM.State.Hited),
                (FSM.Event.Attack, FSM.State.Hited),
                (FSM.Event.Back_To_Idle, FSM.State.Idle),
                (FSM.Event.Roll, FSM.State.Rolling),
                (FSM.Event.Attack, FSM.State.Rolling),
                (FSM.Event.Back_To_Idle, FSM.State.Idle),
                (FSM.Event.Run_To_Pos, FSM.State.Run),
                (FSM.Event.Attack, FSM.State.Attack),
                (FSM.Event.Back_To_Idle, FSM.State.Idle),
                (FSM.Event.Revive, FSM.State.Idle),
                (FSM.Event.Death, FSM.State.Dead),
                (FSM.Event.Back_To_Idle, FSM.State.Dead),
                (FSM.Event.Hit, FSM.State.Dead),
                (FSM.Event.Revive, FSM.State.Idle),
            };
            foreach (var step in steps)
            {
                // Run_To_Pos is the only event given an argument, a target position; the others
                // pass null.
                state.ProcessEvent(step.e, step.e == FSM.Event.Run_To_Pos ? (object)new Vector3(0, 0, 0) : null);
                Assert.Equal(step.to, state.CurrentState());
            }
        }
    }
}
