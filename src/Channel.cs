//发布渠道
public enum Channel
{
    /// <summary>
    /// This is the first member, so a default or unset Channel is Release.
    /// </summary>
    Release,//正式发布（默认）
    Test//测试
}
