namespace PELNODEX.Common.Enum
{
    /// <summary>
    /// 激活码用途
    /// </summary>
    public enum ActivationCodeStatus
    {
        空闲 = 0,
        用户激活码 = 1,
        密码找回 = 2
    }
}
