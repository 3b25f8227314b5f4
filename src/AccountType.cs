/// <summary>
/// Values 6 through 10 are unassigned, and the TYPE entries start at 11, so new named account types
/// can go in that gap without renumbering.
/// </summary>
public enum AccountType
{
    /// <summary>	匿名	</summary>
    ANONYMOUS = 0,
    /// <summary>	注册帐号	</summary>
    REGISTERED = 1,
    SINA_WEIBO = 2,
    /// <summary>	qq	</summary>
    QQ = 3,
    /// <summary>	qq微博	</summary>
    QQ_WEIBO = 4,
    /// <summary>	91帐号	</summary>
    ND91 = 5,
    TYPE1 = 11,
    TYPE2 = 12,
    TYPE3 = 13,
    TYPE4 = 14,
    TYPE5 = 15,
    TYPE6 = 16,
    TYPE7 = 17,
    TYPE8 = 18,
    TYPE9 = 19,
    TYPE10 = 20,
}
