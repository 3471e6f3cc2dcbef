namespace PELNODEX.Common.Enum
{
    /// <summary>
    /// 公告类别, 决定公告链接到的页面
    /// </summary>
    public enum bulletinStatus
    {
        gotPointToShopping = 1,
        ConfirmCash = 2,
        SystemBT = 3
    }
}
