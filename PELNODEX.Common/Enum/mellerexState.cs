namespace PELNODEX.Common.Enum
{
    /// <summary>
    /// 记录状态: 启用的各种叫法同为1
    /// </summary>
    public enum mellerexState
    {
        Disable = 0,
        Active = 1,
        Valid = 1,
        Normal = 1,
        ok = 1,
        enable = 1,
        启用 = 1
    }
}
