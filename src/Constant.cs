/*
 * Shared gameplay definitions: a DamageResult struct pairing an outcome kind with an amount, plus
 * enums for health-bar styles, head-text kinds, skills, config tables, quests, attributes, items,
 * loot, races, shops and unit kinds. Most values are written out explicitly. Where an enum ends in
 * a Max-style member, the members before it run from zero without gaps, so that member equals
 * their count.
 */
using UnityEngine;
using System;

// 策划用的结构
public struct DamageResult
{
    /// <summary>
    /// As a struct, a DamageResult is copied on assignment, and default(DamageResult) reads as Type
    /// Normal with Damage 0.
    /// </summary>
    public EDamageType Type;                // 伤害计算结果
    public int Damage;                          // 伤害值
}

/// <summary>
/// Normal is 0, so any zero-initialized damage result counts as an ordinary hit.
/// </summary>
public enum EDamageType
{
    Normal = 0,
    Miss = 1,
    Crit = 2,
}

public enum EBloodBarType
{
    /// <summary>
    /// Only Enemy is pinned to 0; EnemyBoss, Friend and ControlHero follow implicitly as 1, 2 and
    /// 3.
    /// </summary>
    Enemy = 0,		// 敌人（红色血条）
    EnemyBoss,		// 敌人（红色血条，BOSS，拉远看不见扣血）
    Friend,		    // 同盟（黄血条）
    ControlHero,	// 主控英雄
}

/// <summary>
/// 战斗头顶显示文字的类型
/// </summary>
public enum EHeroHeadTextLevel
{
    HP,			// 优先级HP
    Miss,		// 优先级Miss
    Gold,		// 优先级金币
}

public enum ESkillType
{
    ESkillType_Null = 0,					// 测试使用的，应该没有真实技能数据是这个

    ESkillType_Damage = 1,					// 造成伤害技能
    ESkillType_Heal = 2,					// 治疗
    ESkillType_SummonBuffer = 3,				// 召唤物附加Buffer
    ESkillType_SummonMonster = 4,				// 召唤生物
    ESkillType_Shapeshift = 5,				// 变身，加属性，替换掉原本技能
    ESkillType_NewSelf = 6,					// 召唤自己
    ESkillType_Poisoning = 7,					// 中毒
    ESkillType_Purify = 8,					// 中和debuff
    ESkillType_Hide = 9,					// 隐身
    ESkillType_PlayDead = 10,				// 装死
    ESkillType_Blindness = 11,				// 致盲
    ESkillType_Break = 12,				    // 致残
    ESkillType_Burn = 13,				        // 灼烧
    ESkillType_TrunEyes = 14,				    // 乱视
    ESkillType_Trap = 15,				        // 陷阱
    /// <summary>
    /// The six gathering and crafting kinds run from 16 to 21, six above the same-named ELootType
    /// members at 10 to 15, so casting a value from one enum to the other does not match the names.
    /// </summary>
    ESkillType_GatherHerbs = 16,
    ESkillType_GoldMetallurgy = 17,
    ESkillType_Mining = 18,
    ESkillType_Forge = 19,
    ESkillType_GoHunting = 20,
    ESkillType_Cooking = 21,
}

public enum ETXT_NAME
{
    HeroConfig = 0,
    LanguageConfig,
    SceneConfig,
    QuestConfig,
    SkillConfig,
    LootConfig,
    ItemConfig,

    /// <summary>
    /// Max is 7, the number of config entries from HeroConfig through ItemConfig.
    /// </summary>
    Max
}

public enum EQuestType
{
    EQuest_None = 0,
    EQuest_Must,			// 任务 - 必选强制
    EQuest_LevelMust,		// 任务 - 难度强制
    EQuest_LevelRate,		// 任务 - 难度概率
    EQuest_Life,			// 试练 - 生存
}

public enum EQuestConditionType
{
    // 历 史 奇 遇
    EDailyQuestCondition_None = 0,			// 无条件
}

public enum EQuestLimitType
{
    EQuestLimit_None = 0,			// 无限制
    EQuestLimit_Hp = 1,			// 最大HP <= N	
    EQuestLimit_Defense = 2,			// 防御 <= N
    EQuestLimit_Skill = 3,			// 不能装备某个技能
    EQuestLimit_Level = 4,			// 英雄等级 <= N
}

public enum EAchieveType
{
    /// <summary>
    /// The only member is 1, so default(EAchieveType), which is 0, names no member.
    /// </summary>
    EAType_Map = 1, //地图
}

public enum EAttID
{
    EAID_Null = 0,  //(无属性)
    EAID_MaxHP = 1, //最大血量
    EAID_Attack = 2,    //攻击力
    EAID_Defense = 3,   //防御力
    EAID_Hit = 4,   //命中率
    EAID_Dodge = 5  // 闪避率
}

public enum EAttackType
{
    EAttackType_None = 0,
    EAttackType_Far = 1,
    EAttackType_Near = 2,
    /// <summary>
    /// EAttackType_Max is 3, the count of the entries above it, None included.
    /// </summary>
    EAttackType_Max = 3,
}

public enum EConstType
{
    EMaxNameLength = 0,
    EStaminaRecoverSecond = 1,
    EMaxPlayerLevel = 2,
    EConstMax = 3,
}

public enum EItemSource
{
    EISource_SceneLoot = 1,
}

public enum EItemType
{
    EIT_None = 0,
    EIT_Consumable = 1,
    EIT_Equip = 2,
    EIT_Weapon = 3,
    /// <summary>
    /// EIT_Max is 4, counting EIT_None through EIT_Weapon.
    /// </summary>
    EIT_Max = 4,
}

public enum EItemSubTypeConsumable
{
    EConsumable_Energy = 0,
    EConsumable_Exp = 1,
    EConsumable_HeroExp = 2,
    EConsumable_Box = 3,
    EConsumable_Hp = 4,
    EConsumable_Fatigue = 5,
    EConsumable_Buff = 6,
    EConsumable_BossKey = 7,
    EConsumable_Infomation = 8,
    EConsumable_ChooseItem = 9,
    EConsumable_DaiBi = 10,
    /// <summary>
    /// EConsumable_Max is 11, one past EConsumable_DaiBi at 10.
    /// </summary>
    EConsumable_Max = 11,
}

public enum EItemSubTypeEquip
{
    EEquip_None = 0,
    EEquip_Hat = 1,
    EEquip_Coat = 2,
    EEquip_Shoe = 3,
}

public enum EItemSubTypeWeapon
{
    EWeapon_None = 0,
    EWeapon_Mage = 1,
    EWeapon_Warrior = 2,
    EWeapon_Assassin = 3,
    EWeapon_Tank = 4,
    EWeapon_Hunter = 5,
    EWeapon_Cure = 6,
}

public enum ELootType
{
    ELoot_None = 0,
    ELoot_Rate = 1,
    ELoot_All = 2,
    ELoot_Level = 3,
    ELoot_PartRate = 4,
    ELoot_PseudoRate = 5,
    ELoot_FarmCount = 6,
    ELoot_Loot = 7,
    /// <summary>
    /// Values 8 and 9 are unused here; the gathering and crafting loot kinds start at 10.
    /// </summary>
    ELoot_GatherHerbs = 10,
    ELoot_GoldMetallurgy = 11,
    ELoot_Mining = 12,
    ELoot_Forge = 13,
    ELoot_GoHunting = 14,
    ELoot_Cooking = 15,
}

public enum ERaceType
{
    ERaceType_None = 0,
    ERaceType_Elf = 1,
    ERaceType_NightElf = 2,
    ERaceType_Human = 3,
    ERaceType_Orcish = 4,
    ERaceType_Giant = 5,
}

public enum EShopType
{
    EShop_None = 0,
    EShop_Common = 1,
    EShop_Arena = 2,
    EShop_Gold = 3,
    EShop_Mystery = 4,
    EShop_Tower = 5,
    EShop_Gather = 6,
    EShop_Guild = 7,
    EShop_Adventure = 8,
    /// <summary>
    /// EShop_Max is 9, one past EShop_Adventure at 8.
    /// </summary>
    EShop_Max = 9,
}

public enum EShopOpenType
{
    EShopOpen_None = 0,
    EShopOpen_Level = 1,
    EShopOpen_Guild = 2,
}

public enum EShopItemOpenType
{
    EShopItemOpen_None = 0,
    EShopItemOpen_Guild = 1,
    EShopItemOpen_ArenaHighest = 2,
    EShopItemOpen_Vip = 3,
    EShopItemOpen_TowerStar = 4,
    EShopItemOpen_GatherLevel = 5,
    EShopItemOpen_AdventureLevel = 6,
    EShopItemOpen_GuildLevel = 7,
}

public enum EShopItemResetType
{
    /// <summary>
    /// DayReset is 0, so a default reset type means daily reset.
    /// </summary>
    EShopItemReset_DayReset = 0,
    EShopItemReset_NotReset = 1,
}

public enum EUnitType
{
    Hero = 0,
    Monster = 1,
    Obstance = 2,
    Bomb = 3,
    Torwer = 4,
    House = 5,
    Door = 6,
    Player = 7,
    Npc = 8,
    Box = 9,
    LandMine = 10,
    Mine = 11,
    GoldMonster = 12,
    /// <summary>
    /// Max is 13, the count of unit kinds from Hero through GoldMonster.
    /// </summary>
    Max = 13,
}
