// 替身：广告服务（广告 SDK 不可得）。不播放广告，只在控制台说明请求了一条。
using System;

public static class AdService
{
    public static void Show()
    {
        Console.WriteLine("[AdService] 请求了一条广告（替身不播放）");
    }
}
