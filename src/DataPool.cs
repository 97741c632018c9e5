//数据池--场景之间共享的数据
public static class DataPool
{
    //看广告得到的开局奖励，游戏中发放后清除
    public static bool isReinforce = false;
}
