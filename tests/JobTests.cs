using System.Linq;
using UnityEngine;
using Xunit;

//每个工作一个测试（../shared/JOBS.md），通过示例宿主驱动
public class JobTests
{
    [Fact]
    public void LoadingTheSceneStartsAMatch()
    {
        GameingController game = Match.Load("玩家", "甲", "乙");
        var players = Match.Players();

        Assert.Equal(60, Application.targetFrameRate);
        Assert.NotNull(Camera.main.GetComponent<MainCamera>());
        Assert.Null(GameObject.Find("anchorsCube"));
        Assert.Equal(new[] { 100f, 100f }, new[] { game.mapsize.x, game.mapsize.z });
        Assert.Equal(15, players.Count);
        Assert.Equal("玩家", players[0].name);
        Assert.Equal("player1(Clone)", players[0].go.name);
        Assert.Equal(new[] { "甲", "乙" }, players.Skip(1).Take(2).Select(p => p.name));
        for (int id = 0; id < 15; id++)
        {
            Assert.Equal(id, players[id].id);
            Assert.Same(Middleware.sprites[id], players[id].headimg);
        }
        foreach (var npc in players.Skip(1))
        {
            Assert.Matches("^npc0[1-6]\\(Clone\\)$", npc.go.name);
            Assert.InRange(npc.npcScript.AI, 1, 5);
        }
        Assert.All(players.Skip(3), npc => Assert.Matches("^[A-Za-z0-9]{2,7}$", npc.name));
        Assert.Contains("Timer/Text: 02 : 59\n", Program.Screen());

        //相机留在地图内
        Camera.main.transform.position = new Vector3(-5, 10, 300);
        Program.Do("wait 0");
        Assert.Equal(new[] { 0f, 10f, 100f }, new[] { Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z });
    }
}
