/// <summary>
/// Values start at 1, so a zero-initialized value matches no language.
/// </summary>
enum LanguageType
{
    /// <summary> 简体中文 </summary>
    zn_ch = 1,
    /// <summary> 繁體中文 </summary>
    zn_hk = 2,
    /// <summary> 英文 </summary>
    en = 3,
}
