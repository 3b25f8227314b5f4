/*
 * Declares shared enumerations and callback delegate signatures: moldType values, press
 * directions, orientation, the top-level logic steps and camera shake modes, plus callbacks for
 * sound, UI loading, timers, scene data, scene and model loading, load progress and local resource
 * completion. The file holds only declarations.
 */
using SimpleJson;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public enum moldType
{
    empty,
    tetris,
    snake,
    diamonds,
    cross,
    /// <summary>
    /// max comes after the five real entries, empty included, so its value is 5 and can serve as a
    /// count or array bound.
    /// </summary>
    max
}

public enum pressType
{
    press_null,
    press_left,
    press_right,
    press_top,
    press_bottom
}

enum OrientationType
{
    /// <summary>
    /// Starting at 1 makes right, top and bottom 2, 3 and 4, so no member is 0 and
    /// default(OrientationType) matches no name.
    /// </summary>
    left = 1,
    right,
    top,
    bottom
}

public enum eLogicStep
{
    /// <summary>
    /// Logic_Null is -1 so real steps start at 0, leaving Logic_Max equal to 3, the number of
    /// steps.
    /// </summary>
    Logic_Null = -1,

    Logic_Login = 0,   //登录模块（包括初始化进入模块）
    Logic_Main,        //主界面模块
    Logic_Battle,      //战斗模块
    Logic_Max
}

/// <summary>
/// 音效处理类型
/// </summary>
public delegate void SoundDelegate(moldType type);

public delegate void UILoadFinish();

public delegate void VoidDelegate(GameObject go);

public delegate void StringGetBack(string info);

public delegate void TimerTickCallback(Timer timer);

public delegate void SceneDelegate(int[] data);

// 场景加载完成委托
public delegate void SceneLoadFinish();

//模型加载完成回调
public delegate void ModelLoadFinish(GameObject model, int objmodelid, string name);

// 异步加载进度回调
public delegate void ObjectLoadProgress(float progress);

//加载进度
public delegate void ResourceLoadProgress(object param, float progress);

//资源加载完成
public delegate void ResourceLoadFinish(object param);

//加载本地资源完成回调
public delegate void LoadLocalResourceCallback(EAssetType type, string name, UnityEngine.Object obj, int resid, object param);

// 震动屏幕
public enum ShakeCameraType
{
	WorldXYZ = 0,	//全局x-yz
	RoleFront = 1,	//人物正前方
	RoleUpDown = 2,	//人物上下上下
	RoleRandom = 3,	//随机施令震动
	FaceToRole = 4,	//面对主角震动
}
