namespace PELNODEX.Common.Enum
{
    /// <summary>
    /// 删除标记: 未删除的各种叫法同为0
    /// </summary>
    public enum mellerexDel
    {
        No = 0,
        NoDel = 0,
        Valid = 0,
        not = 0,
        not_delete = 0,
        否 = 0,
        Del = 1
    }
}
