// 替身：UnityEngine.Handheld。没有手机，振动只在控制台说明。
using System;

namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("[Handheld] 手机振动");
        }
    }
}
