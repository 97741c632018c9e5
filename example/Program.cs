/*
 * Drives the match from the console. It builds the game through Loader and prints the screen, then
 * for each input line runs one command and prints again, until input ends or a line reads quit. A
 * command calls into the GameingController held by Loader, clicks a visible button, or pauses or
 * resumes. Game time then moves by the waited seconds, or by one frame. The screen is a text dump
 * of the active parts of TempCanvas.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//宿主--控制台：读命令，驱动比赛，打印屏幕
public static class Program
{
    private const string usage = "usage: wait S | eat-build N | npc-build ID N | eat-npc ID | npc-eat-npc ID VICTIM | npc-eat-player ID | click PATH | pause | resume | quit";

    public static void Main(string[] args)
    {
        Loader.Begin(args);
        Console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Do(line);
            Console.Write(Screen());
        }
    }

    //执行一条命令，然后推进时间（wait S秒，其他一帧）
    public static void Do(string line)
    {
        // An empty line gives no words, so w[0] throws and is reported like any bad command.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameingController game = Loader.game;
        float seconds = 0;
        try
        {
            switch (w[0])
            {
                case "wait": seconds = Number(w[1]); break;
                case "eat-build": game.PlayerdEatBuild(Building(), 1, Number(w[1])); break;
                case "npc-build": game.NpcEatBuild(Building(), 1, int.Parse(w[1]), Number(w[2])); break;
                case "eat-npc": game.PlayerdEatNPC(Npc(w[1])); break;
                // The victim's transform is passed first and the eater's id second.
                case "npc-eat-npc": game.NpcEatNpc(Npc(w[2]), int.Parse(w[1])); break;
                case "npc-eat-player": game.NpcEatPlayer(int.Parse(w[1])); break;
                case "click": ShownButton(w[1]).onClick.Invoke(); break;
                case "pause": Application.Pause(true); break;
                case "resume": Application.Pause(false); break;
                default: throw new FormatException(w[0]);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(usage + " (" + e.Message + ")");
        }
        Time.Advance(seconds);
    }

    private static float Number(string text)
    {
        // Invariant culture, so '0.5' always uses a dot as the decimal mark.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    //下一个立着的建筑
    private static Transform Building()
    {
        // Only active objects are searched, in creation order, so building0's body comes first
        // while its collider is enabled.
        return UnityEngine.Object.FindObjectsOfType<BoxCollider>().First(c => c.enabled).transform;
    }

    private static Transform Npc(string id)
    {
        return UnityEngine.Object.FindObjectsOfType<NPC>().First(n => n.GettId() == int.Parse(id)).transform;
    }

    //TempCanvas下看得见的按钮
    private static Button ShownButton(string path)
    {
        Transform t = GameObject.Find("TempCanvas").transform;
        foreach (string name in path.Split('/'))
        {
            // An unknown segment gives null, and the next access throws, which Do reports.
            t = t.Find(name);
        }
        // active checks the whole parent chain, so a button inside a hidden panel is refused.
        if (!t.gameObject.active)
        {
            throw new InvalidOperationException(path + " is hidden");
        }
        return t.GetComponent<Button>();
    }

    //屏幕：场景名，TempCanvas下看得见的文本、头像、按钮和连击图片
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
        GameObject ui = GameObject.Find("TempCanvas");
        if (ui != null)
        {
            Show(ui.transform, "", screen);
        }
        return screen.ToString();
    }

    private static void Show(Transform parent, string path, StringBuilder screen)
    {
        foreach (Transform child in parent)
        {
            if (!child.gameObject.active)
            {
                continue;
            }
            string p = path + child.name;
            Text text = child.GetComponent<Text>();
            Image image = child.GetComponent<Image>();
            // Text wins over Button, and Button over Image: Exit, which holds both an Image and a
            // Button, prints as [Exit].
            if (text != null)
            {
                screen.AppendLine(p + ": " + text.text);
            }
            else if (child.GetComponent<Button>() != null)
            {
                screen.AppendLine("[" + p + "]");
            }
            else if (image != null && image.enabled)
            {
                screen.AppendLine(p + (image.sprite != null ? ": " + image.sprite.name : ""));
            }
            // Recursion runs for each active child whatever was printed, so nested lines read like
            // 'GameOver/Name: ...'.
            Show(child, p + "/", screen);
        }
    }
}
