/// <summary>
/// 资源类类型--不能改变之前定义的枚举值,可以添加
/// </summary>
public enum EAssetType
{
    /// <summary>
    /// Values must never change because they may be stored or sent; only add new entries before
    /// Max.
    /// </summary>
    Txt = 0,
    Lua = 1,
    /// <summary>
    /// UGUI
    /// </summary>
    UI = 2,
    /// <summary>
    /// MUSIC
    /// </summary>
    Music = 3,
    /// <summary>
    /// audio
    /// </summary>
    Sound = 4,
    Effect = 5,

    Model = 6,
    Animation = 7,
    Scene = 8,
    Icon = 9,
    /// <summary>
    /// AssetDataEnd sits between real asset types; leave its value at 10 so the types after it keep
    /// their numbers.
    /// </summary>
    AssetDataEnd = 10,
    Version = 11,
    Texture = 12,
    Movie = 13,
    Font = 14,
    Other = 15,
    Atlas = 16,
    Max
}
