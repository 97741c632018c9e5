/*
 * Plays whole matches through the sample host and checks one user-visible feature per test.
 * Match.Load starts a fresh match and returns its GameingController. Program.Do feeds it scripted
 * commands such as timed waits, scripted swallows and clicks. Program.Screen and Match.Printed
 * expose the visible UI text and console output for the assertions. Static state such as
 * DataPool.isReinforce and Middleware.usedVideoRebirth is read or set directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//每个功能一个测试，通过示例宿主驱动
public class FeatureTests
{
    [Fact]
    public void LoadingTheSceneStartsAMatch()
    {
        // The names are used in order: the first becomes player 0 and the rest become NPCs 1 and
        // 2.
        GameingController game = Match.Load("玩家", "甲", "乙");
        var players = Match.Players();

        Assert.Equal(60, Application.targetFrameRate);
        Assert.NotNull(Camera.main.GetComponent<MainCamera>());
        Assert.Null(GameObject.Find("anchorsCube"));
        Assert.Equal(new[] { 100f, 100f }, new[] { game.mapsize.x, game.mapsize.z });
        // There are 15 entries, with id equal to list index. Index 0 is the human player and 1 to
        // 14 are NPCs, and each head image is the sprite at the same index.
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
        // NPCs beyond the supplied names get a generated alphanumeric name of 2 to 7 characters.
        Assert.All(players.Skip(3), npc => Assert.Matches("^[A-Za-z0-9]{2,7}$", npc.name));
        // The countdown starts at 179 seconds, shown as 02 : 59.
        Assert.Contains("Timer/Text: 02 : 59\n", Program.Screen());

        //相机留在地图内
        Camera.main.transform.position = new Vector3(-5, 10, 300);
        // After one frame the camera is clamped to the 100 by 100 map: x goes from -5 to 0 and z
        // from 300 to 100, while y stays at 10.
        Program.Do("wait 0");
        Assert.Equal(new[] { 0f, 10f, 100f }, new[] { Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z });
    }

    [Fact]
    public void AdBonusGivesScoreSixAFrameAfterStart()
    {
        // This is a static flag, so the test also checks that applying the bonus clears it.
        DataPool.isReinforce = true;
        Match.Load();
        Program.Do("wait 0");
        Assert.Equal(6, Match.Player(0).score);
        Assert.Equal(2, Match.Player(0).go.transform.localScale.x);
        Assert.False(DataPool.isReinforce);
    }

    [Fact]
    public void PlayerSwallowsABuilding()
    {
        Match.Load();
        Transform building = GameObject.Find("building0").transform;
        Vector3 place = building.position;
        // The starting gap is recorded before eating so the later check can show the player was
        // pulled toward the building.
        float gap = Match.Player(0).go.transform.position.x - place.x;
        Program.Do("eat-build 5");

        Assert.False(building.GetChild(0).GetComponent<BoxCollider>().enabled);
        Assert.True(System.Math.Abs(Match.Player(0).go.transform.position.x - building.position.x) < System.Math.Abs(gap));
        Assert.Equal(5, Match.Player(0).score);
        Assert.Equal(2, Match.Player(0).go.transform.localScale.x);
        // With 5 points the player leads the ranking, which appears in row Rank/3.
        Assert.Contains("Rank/3/Text: 1.  你   5亿吨\n", Program.Screen());
        Transform tip = Match.Ui("scoreTips").GetChild(1);
        Assert.Equal("+5", tip.GetComponent<UnityEngine.UI.Text>().text);

        // Timeline after eating: hidden at 0.5 s, still hidden at 24.9 s and back at 25.0 s. The
        // building's x position and rotation are already reset while it is hidden.
        Program.Do("wait 0.5");
        Assert.True(tip.position.y > 0 && tip.GetComponent<UnityEngine.UI.Text>().color.a < 1);
        Assert.False(building.gameObject.active);
        Assert.Equal(place.x, building.position.x);
        Assert.Equal(1, building.rotation.w);
        Program.Do("wait 0.6");
        // By 1.1 s the floating +5 tip has been removed, leaving one child.
        Assert.Single(Match.Ui("scoreTips").Cast<Transform>());
        Program.Do("wait 23.8");
        Assert.False(building.gameObject.active);
        Program.Do("wait 0.1");
        Assert.True(building.gameObject.active);
    }

    [Fact]
    public void NpcSwallowsABuilding()
    {
        Match.Load();
        Program.Do("npc-build 3 30");
        // A score of 30 lies in the level 4 band (25 to 59), and the hole's scale equals its
        // level.
        Assert.Equal(30, Match.Player(3).score);
        Assert.Equal(4, Match.Player(3).npcScript.Lv);
        Assert.Equal(4, Match.Player(3).go.transform.localScale.x);
        Assert.Contains("Rank/0/Text: " + Match.Player(3).name + "   30亿吨\n", Program.Screen());
    }

    [Fact]
    public void PlayerSwallowsAnNpc()
    {
        Match.Load();
        Program.Do("npc-build 4 30");
        Assert.Contains("手机振动", Match.Printed("eat-npc 4"));

        Assert.False(Match.Player(4).go.active);
        // Eating an NPC that holds 30 gives the player 15 points and starts kills and combo at 1.
        Assert.Equal(new[] { 15f, 1, 1 }, new[] { Match.Player(0).score, Match.Player(0).killNumber, Match.Player(0).combo });
        string screen = Program.Screen();
        Assert.Contains("scoreTips/tip(Clone): +15\n", screen);
        Assert.Contains("Kill/Text: 你  吞噬了  " + Match.Player(4).name + "\nKill/A: head0\nKill/B: head4\nKill/Combo/1\n", screen);
        // The kill notice disappears within 2 seconds.
        Program.Do("wait 2");
        Assert.DoesNotContain("Kill/", Program.Screen());

        //10秒后回来，分数取自排行榜后半，大小随之
        Program.Do("wait 8");
        Assert.True(Match.Player(4).go.active);
        Assert.Equal(0, Match.Player(4).score);
        // The NPC returns with score 0, so it is back at scale 1.
        Assert.Equal(1, Match.Player(4).go.transform.localScale.x);
    }

    [Fact]
    public void NpcSwallowsAnNpc()
    {
        Match.Load();
        Program.Do("npc-eat-npc 2 5");
        Assert.False(Match.Player(5).go.active);
        // A victim with score 0 still gives the eater 1 point.
        Assert.Equal(new[] { 1f, 1 }, new[] { Match.Player(2).score, Match.Player(2).killNumber });
        Assert.Contains("Kill/Text: " + Match.Player(2).name + "  吞噬了  " + Match.Player(5).name + "\nKill/A: head2\nKill/B: head5\nKill/Combo/1\n", Program.Screen());
        Program.Do("wait 10");
        Assert.True(Match.Player(5).go.active);
    }

    [Fact]
    public void NpcSwallowsThePlayer()
    {
        Match.Load();
        Program.Do("npc-eat-player 3");
        string killer = Match.Player(3).name;
        Assert.False(Match.Player(0).go.transform.Find("hole").gameObject.active);
        Assert.Equal(new[] { 1f, 1 }, new[] { Match.Player(3).score, Match.Player(3).killNumber });
        string screen = Program.Screen();
        Assert.Contains("Kill/Text: " + killer + "  吞噬了  你\n", screen);
        Assert.Contains("RebornView/Killer: " + killer + "\n", screen);
        // The reborn countdown starts at 10 and drops by one each second.
        Assert.Contains("RebornView/Timer: 10\n", screen);
        Program.Do("wait 1");
        Assert.Contains("RebornView/Timer: 9\n", Program.Screen());
    }

    [Fact]
    public void RebirthKeepingTheScore()
    {
        Match.Load();
        Program.Do("eat-build 5");
        Program.Do("npc-eat-player 1");
        // Taking the video rebirth keeps the score and grants a 3 second invincibility countdown.
        Program.Do("click RebornView/Video");

        Transform player = Match.Player(0).go.transform;
        Assert.True(player.Find("WhoIsYourPaPa").gameObject.active);
        Assert.InRange(player.position.x, 10, 100);
        Assert.Equal(5, Match.Player(0).score);
        string screen = Program.Screen();
        Assert.DoesNotContain("RebornView", screen);
        Assert.Contains("tip(Clone): 无敌3\n", screen);
        Program.Do("wait 1");
        Assert.Contains("tip(Clone): 无敌2\n", Program.Screen());
        Program.Do("wait 1");
        Assert.Contains("tip(Clone): 无敌1\n", Program.Screen());
        Program.Do("wait 1");
        Assert.NotNull(player.Find("hole"));

        // After one video rebirth, later defeats offer no Video button. The flag stays set through
        // the end of the match.
        Program.Do("npc-eat-player 1");
        Assert.DoesNotContain("Video", Program.Screen());
        Program.Do("wait 180");
        Assert.True(Middleware.usedVideoRebirth);
    }

    [Fact]
    public void RebirthWithTheScoreCleared()
    {
        Match.Load();
        Program.Do("eat-build 5");
        Program.Do("eat-npc 1");
        Program.Do("npc-eat-player 2");
        // SKIP clears score and combo and resets size to level 1.
        Program.Do("click RebornView/SKIP");

        Assert.Equal(new[] { 0f, 0 }, new[] { Match.Player(0).score, Match.Player(0).combo });
        Assert.Equal(1, Match.Player(0).go.transform.localScale.x);
        Assert.True(Match.Player(0).go.transform.Find("WhoIsYourPaPa").gameObject.active);
        string screen = Program.Screen();
        // The rank number is matched loosely because it depends on the NPCs' scores.
        Assert.Matches("Rank/3/Text: \\d+\\.  你   0亿吨\n", screen);
        Assert.Contains("tip(Clone): 无敌3\n", screen);
        Assert.DoesNotContain("RebornView", screen);
    }

    [Fact]
    public void MatchEndsAfter180Seconds()
    {
        GameingController game = Match.Load();
        // 170 plus 10 seconds reaches the 180 second limit.
        Program.Do("wait 170");
        Program.Do("eat-build 3");
        Program.Do("wait 10");

        string screen = Program.Screen();
        Assert.Contains("GameOver/Rank: 1\nGameOver/Name: 你\nGameOver/Score: 3亿吨\nGameOver/Kill: 0\n", screen);
        // Removing the GameOver/Rank label leaves no in-match Rank rows.
        Assert.DoesNotContain("Rank/", screen.Replace("GameOver/Rank", ""));
        Assert.DoesNotContain("Timer/", screen);
        Assert.False(Match.Ui("Exit").GetComponent<UnityEngine.UI.Image>().enabled);
        // Every hole's rigidbody is made kinematic, so nothing moves after the end.
        Assert.All(Match.Players(), p => Assert.True(p.go.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic));
        Assert.False(Middleware.usedVideoRebirth);
        //协程停了：吃掉的建筑不再回来
        Program.Do("wait 30");
        Assert.Null(GameObject.Find("building0"));
        //结束后从后台回来：不补算，不再结算
        Match.Away(40);
        Assert.Contains("GameOver/Rank: 1\nGameOver/Name: 你\nGameOver/Score: 3亿吨\n", Program.Screen());
        // Time left stays 0, because a resume after the end is not replayed.
        Assert.Equal(0, game.time);
    }

    [Fact]
    public void PlayAgain()
    {
        GameingController first = Match.Load();
        // 181 seconds is past the end, so the GameOver Restart button exists.
        Program.Do("wait 181");
        Program.Do("click GameOver/Restart");
        // Restart builds a new controller, and the new screen holds only the timer and Exit.
        Assert.NotSame(first, Loader.game);
        Assert.Equal("scene Game\nTimer/Text: 02 : 59\n[Exit]\n", Program.Screen());
    }

    [Fact]
    public void LeaveToTheHall()
    {
        Match.Load();
        Program.Do("click Exit");
        // Plain exit shows no ad, while Flaunt goes through the ad service; both return to the
        // Hall.
        Assert.DoesNotContain("[AdService]", Match.Printed("click Exit/ExitView/exit"));
        Assert.Equal("scene Hall\n", Program.Screen());

        Match.Load();
        Program.Do("click Exit");
        Assert.Contains("[AdService]", Match.Printed("click Exit/ExitView/Flaunt"));
        Assert.Equal("scene Hall\n", Program.Screen());
    }

    [Fact]
    public void BackFromTheBackground()
    {
        GameingController game = Match.Load();
        Program.Do("eat-build 5");
        Match.Away(40);

        // units is the catch-up amount the controller computed from the absence.
        double units = (double)Match.Field("deltaTime").GetValue(game);
        // Rows are indexed by NPC AI level 1 to 5 and give per-unit score bounds. For example,
        // with 40 units an AI 4 NPC must score between floor(3 × 40) = 120 and 4 × 40 = 160.
        float[][] table = { null, new[] { 0, 0.3f }, new[] { 1, 1.5f }, new[] { 1, 2f }, new[] { 3, 4f }, new[] { 2.5f, 3.5f } };
        // Allowed catch-up kills per AI level. AI 4 needs 1 to 2 kills, and AI 0 to 3 need exactly
        // 0 because Math.Min(1, 0) is 0.
        int[] kills = { 0, 0, 0, 0, 2, 3 };
        foreach (var npc in Match.Players().Where(p => p.id > 0))
        {
            int ai = npc.npcScript.AI;
            Assert.InRange(npc.score, (float)System.Math.Floor(table[ai][0] * units), table[ai][1] * (float)units);
            // Each NPC's score must sit inside its level band: at most Need(Lv) and above Need(Lv
            // − 1) unless Lv is 1.
            Assert.True(npc.score <= Match.Need(npc.npcScript.Lv) && (npc.npcScript.Lv == 1 || npc.score > Match.Need(npc.npcScript.Lv - 1)));
            Assert.Equal(npc.npcScript.Lv, npc.go.transform.localScale.x);
            Assert.InRange(npc.killNumber, System.Math.Min(1, kills[ai]), kills[ai]);
        }
        //玩家不再第一，积分清零重生
        Assert.Equal(0, Match.Player(0).score);
        Assert.Contains("tip(Clone): 无敌3\n", Program.Screen());
        // The catch-up consumes time, so time left equals 179 minus the whole units.
        Assert.Equal(179 - (int)units, game.time);
    }
}
