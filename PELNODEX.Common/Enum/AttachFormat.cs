namespace PELNODEX.Common.Enum
{
    /// <summary>
    /// 作品分享的附件类别
    /// </summary>
    public enum AttachFormat
    {
        图片 = 1,
        视频 = 2
    }
}
