/*
 * UI logic kinds counted by Max, UI move directions, and professions: EPro_Mage to EPro_Cure take
 * 1 to 6, matching EItemSubTypeWeapon's numbers for the same names, and EPro_Max is 7.
 */
using UnityEngine;

//UI 脚本类型
public enum EUILogicType
{
    LoginUI = 0,
    LoadingUI, 
    MessageBoxUI,
    GMUI,
    PopWordUI,
    HeroBodyRenderUI,
    ChangeDayEffectUI,
    EventUI,
    MenuUI,
    WaitLoadingUI,
    GameSetUI,
    Max
}

//UI移动方向枚举
enum EUIMoveType
{
    UIMoveType_none = 0,
    UIMoveType_left = 1,
    UIMoveType_right = 2,
    UIMoveType_down = 3,
}

public enum EProfession
{
    EPro_None = 0,
    EPro_Mage = 1,			// 法师
    EPro_Warrior = 2,		// 战士
    EPro_Assassin = 3,		// 刺客
    EPro_Tank = 4,			// 坦克
    EPro_Hunter = 5,		// 猎人
    EPro_Cure = 6,			// 牧师

    EPro_Max
}
