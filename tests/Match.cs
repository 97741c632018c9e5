/*
 * Test helpers that start a match through Loader.Begin and then work on the resulting Loader.game.
 * Private GameingController fields are reached by reflection through Field, UI transforms are
 * looked up under TempCanvas, and commands run through Program.Do. Load must run first, because
 * Players, Player and Away all act on Loader.game.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

//引擎状态是静态的，测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//测试--通过示例宿主加载比赛，读玩家数据和屏幕
public static class Match
{
    public static GameingController Load(params string[] names)
    {
        Loader.Begin(names);
        return Loader.game;
    }

    //比赛的玩家队列（私有字段）
    public static List<GameingController.PlayerData> Players()
    {
        return (List<GameingController.PlayerData>)Field("playerList").GetValue(Loader.game);
    }

    public static GameingController.PlayerData Player(int id)
    {
        // Find returns the element type's default when no player has this id.
        return Players().Find(p => p.id == id);
    }

    public static FieldInfo Field(string name)
    {
        return typeof(GameingController).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
    }

    //切到后台units个单位（一天的几分之一×100000）后回来：把记下的切出时间往前移
    public static void Away(double units)
    {
        Program.Do("pause");
        // The stored time moves back units/100000 days, so Away(50000) shifts it by half a day,
        // between the pause and resume commands.
        Field("dateTime").SetValue(Loader.game, DateTime.Now.AddDays(-units / 100000));
        Program.Do("resume");
    }

    //级别lv的需求分数
    public static float Need(int lv)
    {
        // Need(1) = 5*(2-1)-1 = 4 and Need(3) = 5*(8-3)-1 = 24.
        return 5 * ((float)Math.Pow(2, lv) - lv) - 1;
    }

    public static Transform Ui(string path)
    {
        Transform t = GameObject.Find("TempCanvas").transform;
        // Each slash-separated name is looked up from the transform found by the previous step,
        // starting at TempCanvas.
        foreach (string name in path.Split('/'))
        {
            t = t.Find(name);
        }
        return t;
    }

    //命令执行时控制台上的输出
    public static string Printed(string command)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Program.Do(command);
        }
        finally
        {
            // The output is restored in finally, so a command that throws does not leave later
            // tests writing into this StringWriter.
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
