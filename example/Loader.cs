/*
 * Builds the match's objects in code instead of loading scene files. Begin registers two player
 * prefabs, six NPC prefabs and 15 head sprites as resources, registers the scene loaders, loads
 * scene 0 and runs one frame. LoadGame builds the camera, the map corner, five buildings and a
 * TempCanvas tree whose panels start hidden. It then adds the GameingController and hands it the
 * command-line names. The static game field is how Program reaches the match, and the Hall loader
 * clears it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//宿主--登记资源和场景，搭建比赛场景（代替引擎的场景文件）
public static class Loader
{
    public static GameingController game;//当前比赛
    private static string[] names = new string[0];//玩家名称，然后是NPC名称

    //登记资源和场景，加载比赛，一帧后Start
    public static void Begin(string[] args)
    {
        // Stored before the scene load below, because LoadGame reads it during that call.
        names = args;
        // Resources.Add takes each prefab out of the scene list, so prefabs are never found or
        // updated as live objects.
        Resources.Add("Games/blackHole/player/1", Player("1"));
        Resources.Add("Games/blackHole/player/2", Player("2"));
        // Keys run NPC/01 to NPC/06; NPC.Growing scales the body's parent, which is this npc root.
        for (int i = 1; i <= 6; i++)
        {
            GameObject npc = new GameObject("npc0" + i);
            GameObject body = Node(npc, "body");
            body.AddComponent<NPC>();
            body.AddComponent<Rigidbody>();
            Resources.Add("Games/blackHole/NPC/0" + i, npc);
        }
        // Heads 0 to 14: the same paths and count that Middleware loads into its sprite array.
        for (int i = 0; i < 15; i++)
        {
            Resources.Add("Games/blackHole/head/" + i, new Sprite { name = "head" + i });
        }
        // Array order is the build index, so LoadScene(0) is Game; the Hall loader creates
        // nothing, so after it the screen shows only the scene name.
        SceneManager.scenes = new (string, Action)[] { ("Game", LoadGame), ("Hall", () => game = null) };
        SceneManager.LoadScene(0);
        // Zero seconds still runs one frame, which sends Start to the new scripts before the first
        // screen is printed.
        Time.Advance(0);
    }

    //玩家皮肤：子物体0为hole
    private static GameObject Player(string skin)
    {
        GameObject player = new GameObject("player" + skin);
        GameObject body = Node(player, "hole");
        body.AddComponent<hole>();
        body.AddComponent<Rigidbody>();
        Node(player, "ring");
        return player;
    }

    //场景0：相机、地图角、建筑、TempCanvas、控制器
    private static void LoadGame()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("anchorsCube").transform.position = new Vector3(100, 0, 100);
        for (int i = 0; i < 5; i++)
        {
            GameObject building = new GameObject("building" + i);
            // Building i stands at x = 20i + 10, so at 10, 30, 50, 70 and 90, all at z 60.
            building.transform.position = new Vector3(20 * i + 10, 0, 60);
            // Program.Building picks the first enabled BoxCollider, so these bodies are the
            // targets of the build-eating commands.
            Node(building, "body").AddComponent<BoxCollider>();
        }
        GameObject ui = new GameObject("TempCanvas");
        // Hidden panels and everything under them are left out of Program's screen and refused by
        // its click command.
        GameObject rank = Hidden(ui, "Rank");
        for (int i = 0; i < 4; i++)
        {
            Node(Node(rank, i.ToString()), "Text").AddComponent<Text>();
        }
        GameObject kill = Hidden(ui, "Kill");
        Node(kill, "Text").AddComponent<Text>();
        Node(kill, "A").AddComponent<Image>();
        Node(kill, "B").AddComponent<Image>();
        GameObject combo = Node(kill, "Combo");
        for (int i = 1; i <= 8; i++)
        {
            Node(combo, i.ToString()).AddComponent<Image>();
        }
        GameObject reborn = Hidden(ui, "RebornView");
        Node(reborn, "Killer").AddComponent<Text>();
        Node(reborn, "SKIP").AddComponent<Button>();
        Node(reborn, "Video").AddComponent<Button>();
        Node(reborn, "Flaunt").AddComponent<Button>();
        Node(reborn, "Timer").AddComponent<Text>();
        Node(Node(ui, "Timer"), "Text").AddComponent<Text>();
        GameObject over = Hidden(ui, "GameOver");
        Node(over, "Restart").AddComponent<Button>();
        foreach (string text in new[] { "Rank", "Name", "Score", "Kill" })
        {
            Node(over, text).AddComponent<Text>();
        }
        GameObject exit = Node(ui, "Exit");
        exit.AddComponent<Image>();
        GameObject exitView = Hidden(exit, "ExitView");
        // Clicking Exit (the command 'click Exit') activates ExitView, which makes its buttons
        // clickable.
        exit.AddComponent<Button>().onClick.AddListener(() => exitView.SetActive(true));
        Node(exitView, "exit").AddComponent<Button>();
        Node(exitView, "Flaunt").AddComponent<Button>();
        Hidden(Node(ui, "scoreTips"), "tip").AddComponent<Text>().color = new Color(1, 1, 1, 1);

        // Added after the canvas is built, so an Awake sent by AddComponent can already find it.
        game = new GameObject("GameingController").AddComponent<GameingController>();
        if (names.Length > 0)
        {
            game.SetPlayerNmae(names[0]);
        }
        // Skip(1) leaves only the NPC names; with zero or one argument nothing is pushed.
        foreach (string name in names.Skip(1))
        {
            game.pushInNames(name);
        }
    }

    private static GameObject Node(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    private static GameObject Hidden(GameObject parent, string name)
    {
        GameObject go = Node(parent, name);
        go.SetActive(false);
        return go;
    }
}
