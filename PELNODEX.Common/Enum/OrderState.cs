namespace PELNODEX.Common.Enum
{
    /// <summary>
    /// 订单状态: 新订单即未付款; 11为已付款, 在卖家的队列中; AdminForceClosed至OrderRefunded为强制关闭及退款
    /// </summary>
    public enum OrderState
    {
        Unfinished = 10,
        NotPaid = 10,
        Paid = 11,
        DeliveryNoConfirmed = 12,
        CommentUnfinished = 13,
        CommentCompleted = 14,
        Complete = 15,
        Closed = 16,
        AdminForceClosed = 17,
        ForceClosed = 18,
        OrderRefunded = 19,
        ProcessingFeedbacked = 20,
        CancelRequest = 21
    }
}
