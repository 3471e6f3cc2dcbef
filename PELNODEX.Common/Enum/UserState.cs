namespace PELNODEX.Common.Enum
{
    /// <summary>
    /// 用户状态: 注册后未激活为0
    /// </summary>
    public enum UserState
    {
        正常 = 1
    }
}
