/// <summary>
/// Item quality grades run from None = 0 to Orange = 4, and EQuality_Max follows at 5.
/// </summary>
public enum EQualityType
{
    EQuality_None = 0,
    EQuality_Green = 1,
    EQuality_Blue = 2,
    EQuality_Purple = 3,
    EQuality_Orange = 4,

    EQuality_Max
}
