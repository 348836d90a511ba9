-- Game data: the SQLite database the client reads at start (one table per module's InitData).
-- Declared types decide how values are boxed: INT -> Int32, REAL -> Single, BOOL -> Boolean (0/1),
-- TEXT -> String. "a|b" columns hold a base value and a per-level growth (StringExt).
-- Decimals are written with a point (invariant culture).

-- ModSystem: misc settings, read with GetMiscValue<int/float>.
CREATE TABLE "Misc" ("Key" TEXT, "Value" TEXT);
INSERT INTO "Misc" VALUES ('Level.EnemySpawnMinCount', '2');
INSERT INTO "Misc" VALUES ('Survival.EnemySpawnMinCount', '4');
INSERT INTO "Misc" VALUES ('Level.EnemySpawnInterval', '0.5');
INSERT INTO "Misc" VALUES ('Survival.EnemySpawnInterval', '0.3');
INSERT INTO "Misc" VALUES ('Level.BossEnemySpawnMinCount', '2');
INSERT INTO "Misc" VALUES ('Level.BossEnemyCheckInterval', '15');
INSERT INTO "Misc" VALUES ('General.MultiKillInterval', '3');

-- ModItem. Every weapon, sub-weapon (HeroSkill), magic prop and buff skill has an item of the
-- same ID (price, shop sorting, drops). Sub-weapon and coin prices are in coins, magic props in
-- diamonds. Hero items only give HeroData's copy constructor (GameTest) a price.
CREATE TABLE ItemData (ID INT, Name TEXT, Price INT, Type INT, Prefab TEXT);
INSERT INTO ItemData VALUES (1001, '金币', 0, 0, 'Item/Coin');
INSERT INTO ItemData VALUES (1002, '钻石', 0, 1, 'Item/Diamond');
INSERT INTO ItemData VALUES (1101, '一星碎片', 0, 6, 'Item/Fragment');
INSERT INTO ItemData VALUES (1102, '二星碎片', 0, 7, 'Item/Fragment');
INSERT INTO ItemData VALUES (1103, '三星碎片', 0, 8, 'Item/Fragment');
INSERT INTO ItemData VALUES (1104, '四星碎片', 0, 9, 'Item/Fragment');
INSERT INTO ItemData VALUES (1105, '五星碎片', 0, 10, 'Item/Fragment');
INSERT INTO ItemData VALUES (3001, '冲锋枪', 2000, 2, 'Item/MainWeapon');
INSERT INTO ItemData VALUES (3002, '霰弹枪', 5000, 2, 'Item/MainWeapon');
INSERT INTO ItemData VALUES (3003, '激光枪', 12000, 2, 'Item/MainWeapon');
INSERT INTO ItemData VALUES (3004, '火焰枪', 25000, 2, 'Item/MainWeapon');
INSERT INTO ItemData VALUES (3005, '突击步枪', 1000, 2, 'Item/MainWeapon');
INSERT INTO ItemData VALUES (3006, '等离子炮', 50000, 2, 'Item/MainWeapon');
INSERT INTO ItemData VALUES (4001, '自动炮台', 300, 3, 'Item/SubWeapon');
INSERT INTO ItemData VALUES (4002, '手雷', 100, 3, 'Item/SubWeapon');
INSERT INTO ItemData VALUES (4003, '地雷', 150, 3, 'Item/SubWeapon');
INSERT INTO ItemData VALUES (4004, '无人机', 400, 3, 'Item/SubWeapon');
INSERT INTO ItemData VALUES (4005, '电击塔', 500, 3, 'Item/SubWeapon');
INSERT INTO ItemData VALUES (5001, '能量护盾', 100, 4, 'Item/MagicWeapon');
INSERT INTO ItemData VALUES (5002, '冰霜法器', 200, 4, 'Item/MagicWeapon');
INSERT INTO ItemData VALUES (5003, '治疗法器', 50, 4, 'Item/MagicWeapon');
INSERT INTO ItemData VALUES (6001, '攻击强化', 0, 5, 'Item/Buff');
INSERT INTO ItemData VALUES (6002, '疾跑', 0, 5, 'Item/Buff');
INSERT INTO ItemData VALUES (6003, '生命恢复', 0, 5, 'Item/Buff');
INSERT INTO ItemData VALUES (8001, '莉莉', 20000, 2, 'Item/Hero');
INSERT INTO ItemData VALUES (8002, '杰克', 0, 2, 'Item/Hero');
INSERT INTO ItemData VALUES (8003, '铁拳', 300, 2, 'Item/Hero');
INSERT INTO ItemData VALUES (8004, '艾达', 0, 2, 'Item/Hero');
INSERT INTO ItemData VALUES (8005, '幽灵', 0, 2, 'Item/Hero');

-- ModWeapon: main weapons (loaded as "Weapon/<Prefab>"). Damage is damage per second (the weapon
-- divides it by FireRate per shot), FireRate shots per second, CritRate in percent, ShootRange
-- in metres. Stars (1..5) picks the fragment kind in the shop.
CREATE TABLE WeaponData (ID INT, Name TEXT, Introduce TEXT, Prefab TEXT, UnlockLevel INT, UnLockEffect TEXT,
  Stars INT, IsHeroWeapon BOOL, BulletSpeed INT, UpgradePrice TEXT, UpgradeFragment TEXT, Damage TEXT,
  FireRate TEXT, CritRate TEXT, ShootRange TEXT);
INSERT INTO WeaponData VALUES (3005, '突击步枪', '性能均衡的自动步枪。', 'Rifle', 1, 'UnlockEffect', 1, 1, 40, '200|50', '2|1', '60|8', '5|0.05', '5|0.2', '12|0.1');
INSERT INTO WeaponData VALUES (3001, '冲锋枪', '射速极快，射程较近。', 'SMG', 3, 'UnlockEffect', 1, 1, 45, '300|60', '3|1', '55|8', '8|0.1', '4|0.2', '10|0.1');
INSERT INTO WeaponData VALUES (3002, '霰弹枪', '近距离威力巨大。', 'Shotgun', 5, 'UnlockEffect', 2, 1, 30, '500|100', '3|1', '90|12', '2|0.02', '6|0.2', '8|0.05');
INSERT INTO WeaponData VALUES (3003, '激光枪', '高能激光，贯穿敌人。', 'Laser', 8, 'UnlockEffect', 3, 1, 60, '800|150', '4|2', '120|16', '4|0.05', '8|0.2', '14|0.1');
INSERT INTO WeaponData VALUES (3004, '火焰枪', '持续喷射火焰。', 'Flamer', 12, 'UnlockEffect', 4, 1, 25, '1200|200', '5|2', '150|20', '10|0.1', '5|0.2', '7|0.05');
INSERT INTO WeaponData VALUES (3006, '等离子炮', '威力最强的重武器。', 'Plasma', 15, 'UnlockEffect', 5, 1, 50, '2000|300', '6|3', '220|30', '3|0.05', '10|0.3', '15|0.1');

-- ModSkill (loaded as "skill/<Prefab>"; every Prefab must be unique). Type: 0 HeroSkill
-- (sub-weapon), 1 AssistantSkill (buff picked up from a drop), 2 EnemySkill, 3 MagicPropSkill.
-- Display names the shop model ("SubWeapon/<Display>" or "MagicWeapon/<Display>").
-- Arg1..Arg5 = Damage, ContinueTime, Interval, CritRate, BuffValue ("" = unset).
-- AnimationIndex indexes the user's SkillClips; -1 = no clip (buffs, and monster skills that
-- only elites fire directly from CharacterAttack), so plain monster prefabs need no skill clips.
CREATE TABLE SkillData (ID INT, Name TEXT, Prefab TEXT, UnlockLevel INT, WeaponProfile TEXT, Introduce TEXT,
  CDTime INT, AnimationIndex INT, Type INT, UpgradePrice TEXT, MaxCount INT, MoveAble BOOL, Display TEXT,
  UnLockEffect TEXT, IsPassive BOOL, Arg1 TEXT, Arg2 TEXT, Arg3 TEXT, Arg4 TEXT, Arg5 TEXT);
INSERT INTO SkillData VALUES (4001, '自动炮台', 'AutoGun', 1, '召唤', '放置一座自动射击的炮台。', 10, 0, 0, '100|20', 5, 1, 'AutoGun', NULL, 0, '30|5', '15', '0.3', '', '');
INSERT INTO SkillData VALUES (4002, '手雷', 'Grenade', 1, '投掷', '投出手雷，炸伤范围内的敌人。', 3, 0, 0, '50|10', 10, 1, 'Grenade', NULL, 0, '300|30', '', '', '', '');
INSERT INTO SkillData VALUES (4003, '地雷', 'Mine', 3, '布置', '布下地雷，敌人靠近时爆炸。', 5, 0, 0, '80|15', 10, 1, 'Mine', NULL, 0, '400|40', '30', '', '', '');
INSERT INTO SkillData VALUES (4004, '无人机', 'UAV', 5, '召唤', '召唤无人机跟随射击。', 15, 0, 0, '150|30', 5, 1, 'UAV', NULL, 0, '40|6', '20', '0.5', '', '');
INSERT INTO SkillData VALUES (4005, '电击塔', 'ElecTower', 8, '召唤', '放置电击塔，电击附近的敌人。', 12, 0, 0, '200|40', 5, 1, 'ElecTower', NULL, 0, '50|8', '15', '1', '', '');
INSERT INTO SkillData VALUES (5001, '能量护盾', 'Shield', 1, '法器', '短时间内免疫一切伤害。', 30, 1, 3, '200|50', 1, 0, 'Shield', 'UnlockEffect', 0, '', '5|0.2', '', '', '');
INSERT INTO SkillData VALUES (5002, '冰霜法器', 'Frost', 5, '法器', '冻结周围所有敌人。', 40, 1, 3, '300|60', 1, 0, 'Frost', 'UnlockEffect', 0, '100|20', '4|0.1', '', '', '');
INSERT INTO SkillData VALUES (5003, '治疗法器', 'Heal', 1, '法器', '立即恢复大量生命。', 30, 1, 3, '100|30', 1, 0, 'Heal', 'UnlockEffect', 0, '', '3', '', '', '30|2');
INSERT INTO SkillData VALUES (6001, '攻击强化', 'BuffPower', 1, '增益', '一段时间内攻击力提高。', 1, -1, 1, '0|0', 0, 0, NULL, NULL, 0, '', '10', '', '', '30');
INSERT INTO SkillData VALUES (6002, '疾跑', 'BuffSpeed', 1, '增益', '一段时间内移动速度提高。', 1, -1, 1, '0|0', 0, 0, NULL, NULL, 0, '', '10', '', '', '50');
INSERT INTO SkillData VALUES (6003, '生命恢复', 'BuffHeal', 1, '增益', '立即恢复部分生命。', 1, -1, 1, '0|0', 0, 0, NULL, NULL, 0, '', '', '', '', '30');
INSERT INTO SkillData VALUES (6101, '冲撞', 'Charge', 1, '怪物', '向目标猛冲。', 6, -1, 2, '0|0', 0, 0, NULL, NULL, 0, '20|3', '', '', '', '');
INSERT INTO SkillData VALUES (6102, '毒液', 'PoisonSpit', 1, '怪物', '喷出毒液，持续造成伤害。', 5, -1, 2, '0|0', 0, 0, NULL, NULL, 0, '15|3', '3', '1', '', '');
INSERT INTO SkillData VALUES (6103, '震地', 'Quake', 1, '首领', '重击地面，震伤周围。', 8, 0, 2, '0|0', 0, 0, NULL, NULL, 0, '80|10', '', '', '', '');
INSERT INTO SkillData VALUES (6104, '召唤', 'Summon', 1, '首领', '召唤丧尸助战。', 20, 1, 2, '0|0', 0, 0, NULL, NULL, 0, '', '20', '', '', '');
INSERT INTO SkillData VALUES (6105, '火焰吐息', 'FireBreath', 1, '首领', '向前方喷出火焰。', 8, 0, 2, '0|0', 0, 0, NULL, NULL, 0, '20|3', '3', '0.3', '', '');
INSERT INTO SkillData VALUES (6106, '冰锥', 'IceSpike', 1, '首领', '召唤冰锥刺穿目标。', 10, 1, 2, '0|0', 0, 0, NULL, NULL, 0, '90|12', '', '', '', '');
INSERT INTO SkillData VALUES (6201, '狂暴', 'EliteRage', 1, '精英', '精英怪暴怒，攻击速度提高。', 15, -1, 2, '0|0', 0, 0, NULL, NULL, 0, '', '5', '', '', '30');

-- ModHero: main heroes (Type 0, "Hero/<Prefab>") and monsters (Type 1, "Enemy/<Prefab>"); the
-- level JSON names monsters by these IDs. 8002 comes first: it is the first main hero.
-- UnlockType 0 None, 1 Coin, 2 Diamond, 3 Story (current level ID >= value), 4 Survial (waves).
-- BodyType 0 Animal, 1 Stone, 2 Soul. Skills = "id|id" (enemy skills), Weapon = one weapon ID.
CREATE TABLE HeroData (ID INT, Name TEXT, DisplayScale TEXT, Prefab TEXT, Type INT, BodyType INT, DeadWord TEXT,
  Abstract TEXT, UnlockType INT, UnlockValue INT, UnlockDesc TEXT, Exp TEXT, Skills TEXT, Weapon TEXT,
  Life TEXT, AttackPower TEXT, AttackSpeed TEXT, CritRate TEXT, RunSpeed REAL, WalkSpeed REAL, AttackRange REAL);
INSERT INTO HeroData VALUES (8002, '杰克', '1', 'Hero02', 0, 0, '我还会回来的！', '退役特种兵，擅长各种枪械。', 0, 0, '初始英雄', '', NULL, '3005', '600|60', '10|1', '1|0', '5|0.1', 6.0, 3.0, 12.0);
INSERT INTO HeroData VALUES (8001, '莉莉', '1', 'Hero01', 0, 0, '任务失败……', '身手敏捷的侦察兵。', 1, 20000, '花费20000美元解锁', '', NULL, '3001', '550|55', '10|1', '1.2|0', '8|0.1', 7.0, 3.5, 12.0);
INSERT INTO HeroData VALUES (8003, '铁拳', '1.1', 'Hero03', 0, 0, '可恶！', '皮糙肉厚的重装战士。', 2, 300, '花费300钻石解锁', '', NULL, '3002', '800|80', '12|1', '0.9|0', '5|0.1', 5.5, 2.8, 10.0);
INSERT INTO HeroData VALUES (8004, '艾达', '1', 'Hero04', 0, 0, '撤退……', '基地的科学家，精通能量武器。', 3, 7004, '通关第一章解锁', '', NULL, '3003', '650|65', '11|1', '1|0', '10|0.1', 6.0, 3.0, 14.0);
INSERT INTO HeroData VALUES (8005, '幽灵', '1', 'Hero05', 0, 0, '……', '来历不明的神秘战士。', 4, 10, '生存模式坚持10波解锁', '', NULL, '3004', '700|70', '13|1', '1.1|0', '12|0.1', 6.5, 3.2, 12.0);
INSERT INTO HeroData VALUES (8101, '丧尸', '1', 'Zombie', 1, 0, '吼……', '行动迟缓的丧尸。', 0, 0, '', '10|2', NULL, NULL, '120|20', '10|2', '1|0', '0|0', 3.5, 1.5, 1.5);
INSERT INTO HeroData VALUES (8102, '变异犬', '1', 'Dog', 1, 0, '呜……', '速度极快的变异犬。', 0, 0, '', '12|2', '6101', NULL, '90|15', '12|2', '1.5|0', '0|0', 6.0, 3.0, 1.5);
INSERT INTO HeroData VALUES (8103, '石像鬼', '1.2', 'Golem', 1, 1, '崩塌……', '坚硬的石头怪物。', 0, 0, '', '25|4', NULL, NULL, '300|40', '20|3', '0.8|0', '0|0', 2.5, 1.2, 2.0);
INSERT INTO HeroData VALUES (8104, '怨灵', '1', 'Ghost', 1, 2, '消散……', '只怕魔法的幽魂。', 0, 0, '', '20|3', NULL, NULL, '150|20', '15|3', '1|0', '0|0', 4.0, 2.0, 2.0);
INSERT INTO HeroData VALUES (8105, '毒蛛', '1', 'Spider', 1, 0, '嘶……', '会远程喷毒的巨蛛。', 0, 0, '', '15|3', '6102', NULL, '100|18', '14|2', '1|0', '0|0', 4.0, 2.0, 8.0);
INSERT INTO HeroData VALUES (8201, '屠夫', '1.5', 'Boss01', 1, 0, '不可能……', '盘踞在城市中的巨型屠夫。', 0, 0, '', '300|30', '6103|6104', NULL, '3000|300', '40|5', '1|0', '5|0', 4.0, 2.0, 3.0);
INSERT INTO HeroData VALUES (8202, '冰霜巨龙', '2', 'Boss02', 1, 1, '吼——', '冰封基地的守护者。', 0, 0, '', '500|50', '6105|6106', NULL, '5000|500', '60|6', '1|0', '5|0', 5.0, 2.5, 5.0);

-- ModElite: one row per EliteType (100 Normal, 101 Monster, 102 Agility, 103 Elite, 104 Boss).
-- Types above Agility get HPTime, AttackPowerTimes and the Skill list; types above Monster show
-- Prefix before the monster name.
CREATE TABLE EliteData (ID INT, Name TEXT, Description TEXT, Prefix TEXT, Skill TEXT, HPTime REAL, AttackPowerTimes REAL);
INSERT INTO EliteData VALUES (100, '普通', '普通的怪物。', '', NULL, 1.0, 1.0);
INSERT INTO EliteData VALUES (101, '怪物', '普通的怪物。', '', NULL, 1.0, 1.0);
INSERT INTO EliteData VALUES (102, '敏捷', '体型更大，行动敏捷。', '敏捷的', NULL, 1.0, 1.0);
INSERT INTO EliteData VALUES (103, '精英', '生命和攻击大幅提高，会狂暴。', '精英', '6201', 2.0, 1.5);
INSERT INTO EliteData VALUES (104, '首领', '关卡首领。', '首领', NULL, 1.0, 1.0);

-- ModMap: chapters; BGMusic is a member name of UI.AudioName. Must load before LevelData.
CREATE TABLE MapData (ID INT, Name TEXT, Chapter TEXT, Description TEXT, SurviveName TEXT, SurviveDes TEXT, BGMusic TEXT);
INSERT INTO MapData VALUES (1001, '都市废墟', '第一章', '丧尸占领了城市，杀出一条血路。', '都市求生', '在城市废墟中坚持尽可能多的波数。', 'Music_Game1');
INSERT INTO MapData VALUES (1002, '冰封基地', '第二章', '深入冰封基地，消灭变异的源头。', '基地求生', '在冰封基地中抵御无尽的怪物。', 'Music_Game2');
INSERT INTO MapData VALUES (1003, '冰窟突围', '第三章', '在限定时间内突破冰窟。', '冰窟求生', '在冰窟中坚持尽可能多的波数。', 'Music_Game2');
INSERT INTO MapData VALUES (1004, '巨龙巢穴', '第四章', '闯入巨龙的巢穴，击败它。', '巢穴求生', '在巨龙巢穴中抵御无尽的怪物。', 'Music_Game2');
INSERT INTO MapData VALUES (1005, '冰原猎杀', '第五章', '找到并消灭变异的首领。', '冰原求生', '在冰原上抵御无尽的怪物。', 'Music_Game2');

-- ModLevel. Level mode plays one area per level: the first RoadLine entry is the scene's area
-- (SpawnArea<N>) and SpawnData[0] its waves. A boss level keeps its boss in wave 0 (last in the
-- list); waves 1.. are the random top-ups while the boss lives. NextLevel 0 = last level of its
-- map (Client.Level[0] is null). DropItems: the first entry whose Probability beats a roll of
-- 0..101 drops, monster-specific entries first, so entries are listed rarest first.
CREATE TABLE LevelData (ID INT, Diffuse REAL, NextLevel INT, Name TEXT, Data TEXT, DropItems TEXT,
  Coordinate TEXT, MapID INT, Scene TEXT, SavePoint BOOL, ShopPoint BOOL);
INSERT INTO LevelData VALUES (7001, 1.0, 7002, '1-1|城市入口',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8101,"Level":1,"Count":3,"Type":100}]},{"Monsters":[{"ID":8101,"Level":1,"Count":4,"Type":100}]},{"Monsters":[{"ID":8101,"Level":2,"Count":3,"Type":100},{"ID":8102,"Level":1,"Count":2,"Type":100}]}],"CameraDistance":12.0}],"RoadLine":"1","Gatetype":0,"Args":0}',
  '[{"ID":1002,"Probability":3,"Min":1,"Max":1,"DropMonster":0},{"ID":4002,"Probability":8,"Min":1,"Max":2,"DropMonster":0},{"ID":6001,"Probability":12,"Min":1,"Max":1,"DropMonster":0},{"ID":1001,"Probability":60,"Min":5,"Max":15,"DropMonster":0}]',
  '1-1', 1001, 'Map1001', 1, 0);
INSERT INTO LevelData VALUES (7002, 1.1, 7003, '1-2|废弃商场',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8101,"Level":2,"Count":4,"Type":100},{"ID":8102,"Level":2,"Count":2,"Type":100}]},{"Monsters":[{"ID":8105,"Level":2,"Count":3,"Type":100},{"ID":8102,"Level":2,"Count":1,"Type":102}]},{"Monsters":[{"ID":8101,"Level":3,"Count":4,"Type":100},{"ID":8105,"Level":2,"Count":2,"Type":100},{"ID":8101,"Level":3,"Count":1,"Type":103}]}],"CameraDistance":12.0}],"RoadLine":"2","Gatetype":0,"Args":0}',
  '[{"ID":1002,"Probability":3,"Min":1,"Max":1,"DropMonster":0},{"ID":1101,"Probability":8,"Min":1,"Max":2,"DropMonster":0},{"ID":4001,"Probability":11,"Min":1,"Max":1,"DropMonster":0},{"ID":6002,"Probability":15,"Min":1,"Max":1,"DropMonster":0},{"ID":1001,"Probability":60,"Min":8,"Max":20,"DropMonster":0}]',
  '2-1', 1001, 'Map1001', 1, 1);
INSERT INTO LevelData VALUES (7003, 1.2, 0, '1-3|屠夫巢穴',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8101,"Level":3,"Count":3,"Type":100},{"ID":8201,"Level":5,"Count":1,"Type":104}]},{"Monsters":[{"ID":8101,"Level":3,"Count":3,"Type":100},{"ID":8102,"Level":3,"Count":2,"Type":100}]},{"Monsters":[{"ID":8105,"Level":3,"Count":2,"Type":100},{"ID":8102,"Level":3,"Count":2,"Type":102}]}],"CameraDistance":14.0}],"RoadLine":"3","Gatetype":0,"Args":0}',
  '[{"ID":1002,"Probability":102,"Min":5,"Max":10,"DropMonster":8201},{"ID":1002,"Probability":4,"Min":1,"Max":1,"DropMonster":0},{"ID":1101,"Probability":10,"Min":1,"Max":2,"DropMonster":0},{"ID":1102,"Probability":13,"Min":1,"Max":1,"DropMonster":0},{"ID":4003,"Probability":16,"Min":1,"Max":1,"DropMonster":0},{"ID":6003,"Probability":20,"Min":1,"Max":1,"DropMonster":0},{"ID":1001,"Probability":65,"Min":10,"Max":25,"DropMonster":0}]',
  '3-1', 1001, 'Map1001', 0, 0);
INSERT INTO LevelData VALUES (7004, 1.3, 7005, '2-1|基地外围',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8103,"Level":5,"Count":2,"Type":100},{"ID":8104,"Level":5,"Count":3,"Type":100}]},{"Monsters":[{"ID":8105,"Level":5,"Count":3,"Type":100},{"ID":8104,"Level":5,"Count":1,"Type":102}]},{"Monsters":[{"ID":8103,"Level":6,"Count":2,"Type":100},{"ID":8104,"Level":6,"Count":3,"Type":100},{"ID":8103,"Level":6,"Count":1,"Type":103}]}],"CameraDistance":12.0}],"RoadLine":"1","Gatetype":0,"Args":0}',
  '[{"ID":1002,"Probability":4,"Min":1,"Max":2,"DropMonster":0},{"ID":1102,"Probability":10,"Min":1,"Max":2,"DropMonster":0},{"ID":1103,"Probability":13,"Min":1,"Max":1,"DropMonster":0},{"ID":4004,"Probability":16,"Min":1,"Max":1,"DropMonster":0},{"ID":6001,"Probability":20,"Min":1,"Max":1,"DropMonster":0},{"ID":1001,"Probability":65,"Min":10,"Max":30,"DropMonster":0}]',
  '1-2', 1002, 'Map1002', 1, 1);
INSERT INTO LevelData VALUES (7005, 1.5, 0, '2-2|冰龙王座',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8104,"Level":6,"Count":2,"Type":100},{"ID":8202,"Level":8,"Count":1,"Type":104}]},{"Monsters":[{"ID":8103,"Level":6,"Count":2,"Type":100},{"ID":8104,"Level":6,"Count":2,"Type":100}]},{"Monsters":[{"ID":8105,"Level":6,"Count":3,"Type":100},{"ID":8102,"Level":6,"Count":2,"Type":102}]}],"CameraDistance":14.0}],"RoadLine":"2","Gatetype":0,"Args":0}',
  '[{"ID":1002,"Probability":102,"Min":10,"Max":20,"DropMonster":8202},{"ID":1002,"Probability":5,"Min":1,"Max":2,"DropMonster":0},{"ID":1103,"Probability":10,"Min":1,"Max":2,"DropMonster":0},{"ID":1104,"Probability":13,"Min":1,"Max":1,"DropMonster":0},{"ID":1105,"Probability":15,"Min":1,"Max":1,"DropMonster":0},{"ID":4005,"Probability":18,"Min":1,"Max":1,"DropMonster":0},{"ID":6002,"Probability":22,"Min":1,"Max":1,"DropMonster":0},{"ID":1001,"Probability":70,"Min":15,"Max":35,"DropMonster":0}]',
  '2-2', 1002, 'Map1002', 1, 0);
INSERT INTO LevelData VALUES (7006, 1.3, 0, '2-3|冰窟猎杀',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8104,"Level":5,"Count":3,"Type":100},{"ID":8103,"Level":6,"Count":1,"Type":103}]}],"CameraDistance":12.0}],"RoadLine":"1","Gatetype":3,"Args":8103}',
  '[]',
  '3-2', 1005, 'Map1002', 0, 0);
INSERT INTO LevelData VALUES (7007, 1.3, 0, '2-4|限时突围',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8103,"Level":6,"Count":3,"Type":100}]}],"CameraDistance":12.0}],"RoadLine":"2","Gatetype":4,"Args":20}',
  '[{"ID":1002,"Probability":4,"Min":1,"Max":2,"DropMonster":0},{"ID":1001,"Probability":65,"Min":10,"Max":30,"DropMonster":0}]',
  '4-2', 1003, 'Map1002', 0, 0);
INSERT INTO LevelData VALUES (7011, 1.6, 0, '3-1|巨龙巢穴',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8104,"Level":6,"Count":2,"Type":100},{"ID":8202,"Level":8,"Count":1,"Type":104}]},{"Monsters":[{"ID":8103,"Level":6,"Count":2,"Type":100},{"ID":8104,"Level":6,"Count":2,"Type":100}]},{"Monsters":[{"ID":8105,"Level":6,"Count":3,"Type":100},{"ID":8102,"Level":6,"Count":2,"Type":102}]}],"CameraDistance":14.0}],"RoadLine":"2","Gatetype":0,"Args":0}',
  '[{"ID":1002,"Probability":102,"Min":15,"Max":25,"DropMonster":8202},{"ID":1002,"Probability":5,"Min":1,"Max":2,"DropMonster":0},{"ID":1105,"Probability":15,"Min":1,"Max":1,"DropMonster":0},{"ID":1001,"Probability":70,"Min":20,"Max":40,"DropMonster":0}]',
  '1-3', 1004, 'Map1002', 1, 0);

-- ModSurvival: survival games (9001 for map 1001, 9021 for every other map), on the maps' scenes;
-- one SpawnData area per scene area, "Gatetype" 1 = Survival.
CREATE TABLE Survival (ID INT, MapID INT, Scene TEXT, Data TEXT, DropItems TEXT);
INSERT INTO Survival VALUES (9001, 1001, 'Map1001',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8101,"Level":1,"Count":5,"Type":100}]},{"Monsters":[{"ID":8101,"Level":2,"Count":4,"Type":100},{"ID":8102,"Level":2,"Count":2,"Type":100}]},{"Monsters":[{"ID":8105,"Level":3,"Count":3,"Type":100},{"ID":8101,"Level":3,"Count":1,"Type":103}]}],"CameraDistance":12.0},{"Waves":[{"Monsters":[{"ID":8102,"Level":2,"Count":4,"Type":100}]},{"Monsters":[{"ID":8101,"Level":3,"Count":5,"Type":100},{"ID":8102,"Level":3,"Count":1,"Type":102}]},{"Monsters":[{"ID":8105,"Level":4,"Count":3,"Type":100},{"ID":8102,"Level":4,"Count":1,"Type":103}]}],"CameraDistance":12.0},{"Waves":[{"Monsters":[{"ID":8105,"Level":3,"Count":4,"Type":100}]},{"Monsters":[{"ID":8101,"Level":4,"Count":5,"Type":100},{"ID":8105,"Level":4,"Count":2,"Type":100}]},{"Monsters":[{"ID":8101,"Level":5,"Count":3,"Type":100},{"ID":8201,"Level":5,"Count":1,"Type":104}]}],"CameraDistance":14.0}],"RoadLine":"1|2|3","Gatetype":1,"Args":0}',
  '[{"ID":1002,"Probability":2,"Min":1,"Max":1,"DropMonster":0},{"ID":4002,"Probability":6,"Min":1,"Max":1,"DropMonster":0},{"ID":6001,"Probability":10,"Min":1,"Max":1,"DropMonster":0},{"ID":1001,"Probability":50,"Min":1,"Max":10,"DropMonster":0}]');
INSERT INTO Survival VALUES (9021, 1002, 'Map1002',
  '{"SpawnData":[{"Waves":[{"Monsters":[{"ID":8104,"Level":5,"Count":4,"Type":100}]},{"Monsters":[{"ID":8103,"Level":5,"Count":2,"Type":100},{"ID":8104,"Level":5,"Count":3,"Type":100}]},{"Monsters":[{"ID":8105,"Level":6,"Count":3,"Type":100},{"ID":8103,"Level":6,"Count":1,"Type":103}]}],"CameraDistance":12.0},{"Waves":[{"Monsters":[{"ID":8105,"Level":5,"Count":4,"Type":100}]},{"Monsters":[{"ID":8104,"Level":6,"Count":4,"Type":100},{"ID":8102,"Level":6,"Count":2,"Type":102}]},{"Monsters":[{"ID":8103,"Level":7,"Count":3,"Type":100},{"ID":8202,"Level":8,"Count":1,"Type":104}]}],"CameraDistance":14.0}],"RoadLine":"1|2","Gatetype":1,"Args":0}',
  '[{"ID":1002,"Probability":3,"Min":1,"Max":1,"DropMonster":0},{"ID":4003,"Probability":7,"Min":1,"Max":1,"DropMonster":0},{"ID":6002,"Probability":11,"Min":1,"Max":1,"DropMonster":0},{"ID":1001,"Probability":50,"Min":1,"Max":10,"DropMonster":0}]');

-- ModPlayerLevel: Exp = experience needed to go from Level to Level + 1 (PlayerInfo.GetExp).
-- Level 30 is the cap: its Exp is out of reach, since there is no row 31.
CREATE TABLE PlayerLevel (Level INT, Exp INT);
INSERT INTO PlayerLevel VALUES (1, 100);
INSERT INTO PlayerLevel VALUES (2, 160);
INSERT INTO PlayerLevel VALUES (3, 240);
INSERT INTO PlayerLevel VALUES (4, 340);
INSERT INTO PlayerLevel VALUES (5, 460);
INSERT INTO PlayerLevel VALUES (6, 600);
INSERT INTO PlayerLevel VALUES (7, 760);
INSERT INTO PlayerLevel VALUES (8, 940);
INSERT INTO PlayerLevel VALUES (9, 1140);
INSERT INTO PlayerLevel VALUES (10, 1360);
INSERT INTO PlayerLevel VALUES (11, 1600);
INSERT INTO PlayerLevel VALUES (12, 1860);
INSERT INTO PlayerLevel VALUES (13, 2140);
INSERT INTO PlayerLevel VALUES (14, 2440);
INSERT INTO PlayerLevel VALUES (15, 2760);
INSERT INTO PlayerLevel VALUES (16, 3100);
INSERT INTO PlayerLevel VALUES (17, 3460);
INSERT INTO PlayerLevel VALUES (18, 3840);
INSERT INTO PlayerLevel VALUES (19, 4240);
INSERT INTO PlayerLevel VALUES (20, 4660);
INSERT INTO PlayerLevel VALUES (21, 5100);
INSERT INTO PlayerLevel VALUES (22, 5560);
INSERT INTO PlayerLevel VALUES (23, 6040);
INSERT INTO PlayerLevel VALUES (24, 6540);
INSERT INTO PlayerLevel VALUES (25, 7060);
INSERT INTO PlayerLevel VALUES (26, 7600);
INSERT INTO PlayerLevel VALUES (27, 8160);
INSERT INTO PlayerLevel VALUES (28, 8740);
INSERT INTO PlayerLevel VALUES (29, 9340);
INSERT INTO PlayerLevel VALUES (30, 999999);

-- ModIAP: diamond packs bought with money. Price in hundredths of a yuan (CostInfo divides by
-- 100), Amount in diamonds; ID is the pay code.
CREATE TABLE IAP (ID INT, Name TEXT, Price INT, Amount INT, IsHot BOOL, Icon TEXT);
INSERT INTO IAP VALUES (1, '60钻石', 600, 60, 0, 'Icon_PayDiamond_Demain_1');
INSERT INTO IAP VALUES (2, '300钻石', 3000, 300, 1, 'Icon_PayDiamond_Demain_2');
INSERT INTO IAP VALUES (3, '680钻石', 6800, 680, 0, 'Icon_PayDiamond_Demain_3');
INSERT INTO IAP VALUES (4, '1280钻石', 12800, 1280, 0, 'Icon_PayDiamond_Demain_4');

-- ModCash: coin packs bought with diamonds (Price in diamonds, Amount in coins).
CREATE TABLE Cash (ID INT, Name TEXT, Price INT, Amount INT, IsHot BOOL, Icon TEXT);
INSERT INTO Cash VALUES (1, '5000美元', 10, 5000, 0, 'Icon_PayDiamond_Coin_1');
INSERT INTO Cash VALUES (2, '30000美元', 50, 30000, 1, 'Icon_PayDiamond_Coin_2');
INSERT INTO Cash VALUES (3, '70000美元', 100, 70000, 0, 'Icon_PayDiamond_Coin_3');
INSERT INTO Cash VALUES (4, '160000美元', 200, 160000, 0, 'Icon_PayDiamond_Coin_4');

-- ModHint: loading-screen tips.
CREATE TABLE Hint (ID INT, Content TEXT);
INSERT INTO Hint VALUES (1, '连续击杀可以提高攻击力。');
INSERT INTO Hint VALUES (2, '翻滚可以躲避敌人的攻击。');
INSERT INTO Hint VALUES (3, '副武器数量有限，记得在商店补充。');
INSERT INTO Hint VALUES (4, '收集碎片可以升级主武器。');
INSERT INTO Hint VALUES (5, '怨灵只会被魔法伤害击退。');
INSERT INTO Hint VALUES (6, '首领被击败后会掉落大量钻石。');

-- ModDiffuse: difficulty degrees by ID; the player's "Diffuse" in the save is such an ID (starts
-- at 1). Each level's own multiplier is LevelData.Diffuse.
CREATE TABLE Diffuse (ID INT, Degree REAL);
INSERT INTO Diffuse VALUES (1, 1.0);
INSERT INTO Diffuse VALUES (2, 1.2);
INSERT INTO Diffuse VALUES (3, 1.5);
INSERT INTO Diffuse VALUES (4, 2.0);
INSERT INTO Diffuse VALUES (5, 3.0);

-- ModDribble: kill-streak tiers by tens. Type (BonusType): 0 none, 1 attack power up by BonusCount
-- percent (kills 11-49, shown as "+N%" for 10-49), 2 kill-all effect (the 50th kill).
CREATE TABLE Dribble (BatterCount INT, Type INT, BonusCount REAL, ComboPrompt TEXT);
INSERT INTO Dribble VALUES (0, 0, 0.0, '');
INSERT INTO Dribble VALUES (10, 1, 10.0, '不错！');
INSERT INTO Dribble VALUES (20, 1, 15.0, '很好！');
INSERT INTO Dribble VALUES (30, 1, 20.0, '太棒了！');
INSERT INTO Dribble VALUES (40, 1, 30.0, '无人能挡！');
INSERT INTO Dribble VALUES (50, 2, 0.0, '横扫千军！');

-- ModShop (not registered with Client, so not read today): lucky-draw items.
CREATE TABLE ShopItem (ID INT, Probability INT, OpenLevel INT, CloseLevel INT, ItemID INT);
INSERT INTO ShopItem VALUES (1, 10, 1, 30, 4002);
INSERT INTO ShopItem VALUES (2, 20, 1, 30, 6001);
INSERT INTO ShopItem VALUES (3, 30, 5, 30, 4003);
INSERT INTO ShopItem VALUES (4, 40, 10, 30, 1101);
