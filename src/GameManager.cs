//游戏管理器
public class GameManager
{
    /// <summary>
    /// Created once with the class; the channel starts as Release.
    /// </summary>
    public static GameManager Instance = new GameManager();
    public Channel channel = Channel.Release;//当前渠道
}
