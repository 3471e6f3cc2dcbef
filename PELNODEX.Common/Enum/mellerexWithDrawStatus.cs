namespace PELNODEX.Common.Enum
{
    /// <summary>
    /// 提现状态: 新提现即待审核; pending_approval至payment_completed计入提现总额
    /// </summary>
    public enum mellerexWithDrawStatus
    {
        default_value = 0,
        pending_approval = 0,
        payment_completed = 1
    }
}
