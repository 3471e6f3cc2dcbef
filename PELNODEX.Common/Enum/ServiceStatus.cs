namespace PELNODEX.Common.Enum
{
    /// <summary>
    /// 服务状态: 首页列出StatusID不小于InForce的服务
    /// </summary>
    public enum ServiceStatus
    {
        InForce = 1,
        已审核 = 1
    }
}
