public enum Gender
{
    /// <summary>
    /// UNKNOW = 0 is the default for a zero-initialized field, so an unset gender reads as unknown.
    /// </summary>
    UNKNOW = 0,
    /// <summary>	男	</summary>
    MALE = 1,
    /// <summary>	女	</summary>
    FEMALE = 2,
}
