/// <summary>
/// 颜色型数据与更新关联的委托
/// </summary>
/// <param name="index"></param>
/// <param name="col"></param>
using UnityEngine;
/// <summary>
/// Callback that pushes a color update for the entry at the given index.
/// </summary>
public delegate void ColorDelegate(int index, Color col);
