/*
 * Checks the rules that the features depend on: level thresholds, the kill-notice queue and combo
 * cap, the reborn countdown, catch-up after a pause and start-up defaults. Each test loads a fresh
 * match, then drives it with Program.Do, Match.Away or direct calls on the controller.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//功能所依赖的规则
public class RuleTests
{
    [Fact]
    public void LevelsFollowTheScoreThresholds()
    {
        GameingController game = Match.Load();
        GameingController.PlayerData player = Match.Player(0);
        hole h = player.go.transform.GetChild(0).GetComponent<hole>();
        // Pairs of score and expected level, showing the thresholds 5, 10, 25 and 60.
        foreach (int[] scoreLevel in new[] { new[] { 4, 1 }, new[] { 5, 2 }, new[] { 9, 2 }, new[] { 10, 3 }, new[] { 24, 3 }, new[] { 25, 4 }, new[] { 59, 4 }, new[] { 60, 5 } })
        {
            player.score = scoreLevel[0];
            // NeedGrowing recomputes the hole's level, and ResetSize makes the scale equal to that
            // level.
            game.NeedGrowing(player, 1);
            Assert.Equal(scoreLevel[1], h.lv);
            game.ResetSize(player);
            Assert.Equal(scoreLevel[1], player.go.transform.localScale.x);
        }
        //至少是第一级
        player.score = 0;
        // Score 0 still gives level 1.
        game.ResetSize(player);
        Assert.Equal(1, h.lv);
    }

    [Fact]
    public void KillNoticesShowOneAtATimeWithTheComboCappedAtEight()
    {
        Match.Load();
        // Nine kills in the same frame are queued rather than shown together.
        for (int id = 1; id <= 9; id++)
        {
            Program.Do("eat-npc " + id);
        }
        for (int k = 1; k <= 9; k++)
        {
            Assert.Contains("吞噬了  " + Match.Player(k).name + "\n", Program.Screen());
            // Only one combo child is active per notice, and the ninth still shows 8.
            Assert.Equal(new[] { System.Math.Min(k, 8).ToString() }, Match.Ui("Kill/Combo").Cast<Transform>().Where(t => t.gameObject.active).Select(t => t.name));
            // Each notice lasts under 2.5 seconds.
            Program.Do("wait 2.5");
        }
        Assert.DoesNotContain("Kill/", Program.Screen());
        //队列放完后，新的击杀再显示
        Program.Do("eat-npc 1");
        // The combo is not reset by the pause, so it stays capped at 8.
        Assert.Contains("Kill/Combo/8\n", Program.Screen());
    }

    [Fact]
    public void ASecondDefeatRestartsTheCountdownWhichEndsInAClearedScore()
    {
        Match.Load();
        Program.Do("eat-build 5");
        Program.Do("npc-eat-player 1");
        Program.Do("wait 5");
        Assert.Contains("RebornView/Timer: 5\n", Program.Screen());
        Program.Do("npc-eat-player 2");
        Assert.Contains("RebornView/Killer: " + Match.Player(2).name + "\n", Program.Screen());
        // The second defeat restarts the countdown at 10. At 0 the score is still kept, and one
        // more second clears it and revives the hole.
        Program.Do("wait 10");
        Assert.Contains("RebornView/Timer: 0\n", Program.Screen());
        Assert.Equal(5, Match.Player(0).score);
        Program.Do("wait 1");
        Assert.DoesNotContain("RebornView", Program.Screen());
        Assert.Equal(0, Match.Player(0).score);
        Assert.True(Match.Player(0).go.transform.GetChild(0).gameObject.active);
    }

    [Fact]
    public void AShortPauseRaisesNpcScoresOnly()
    {
        GameingController game = Match.Load();
        Program.Do("eat-build 5");
        Match.Away(10.5);
        Assert.Equal(5, Match.Player(0).score);
        Assert.All(Match.Players(), p => Assert.Equal(0, p.killNumber));
        Assert.True(Match.Players().Where(p => p.id > 0).Sum(p => p.score) > 0);
        // 179 minus the whole 10 seconds gives 169.
        Assert.Equal(169, game.time);
        //结算按补算后的分数排名
        Program.Do("wait 170");
        // NPC catch-up pushes the player out of first place at the end.
        Assert.DoesNotContain("GameOver/Rank: 1\n", Program.Screen());
    }

    [Fact]
    public void APauseLongerThanTheTimeLeftEndsTheMatch()
    {
        GameingController game = Match.Load();
        Match.Away(200);
        // Kill bounds per AI level: AI 4 needs 2 to 4 kills, AI 5 needs 2 to 6, and lower levels
        // need 0.
        int[] kills = { 0, 0, 0, 0, 4, 6 };
        Assert.All(Match.Players().Where(p => p.id > 0), p => Assert.InRange(p.killNumber, System.Math.Min(2, kills[p.npcScript.AI]), kills[p.npcScript.AI]));
        string screen = Program.Screen();
        Assert.Contains("GameOver/Name: 你\n", screen);
        Assert.DoesNotContain("Timer/", screen);
        Assert.DoesNotContain("Rank/0", screen);
        Assert.False(Match.Ui("Exit").GetComponent<UnityEngine.UI.Image>().enabled);
        Assert.All(Match.Players(), p => Assert.True(p.go.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic));
        int left = game.time;
        Program.Do("wait 2");
        // After the match ends, waiting no longer moves the timer.
        Assert.Equal(left, game.time);
    }

    [Fact]
    public void StartWithoutNamesWithAStoredSkinInTheTestChannel()
    {
        // PlayerPrefs and the channel persist across tests, so the finally block restores them.
        PlayerPrefs.SetString("ChosedSkin", "2");
        GameManager.Instance.channel = Channel.Test;
        try
        {
            Match.Load();
            Assert.Equal("你", Match.Player(0).name);
            Assert.Equal("player2(Clone)", Match.Player(0).go.name);
            Assert.All(Match.Players().Skip(1), npc => Assert.Matches("^[A-Za-z0-9]{2,7}$", npc.name));
            Program.Do("npc-eat-player 1");
            Assert.Contains("[RebornView/SKIP]", Program.Screen());
            Assert.DoesNotContain("Video", Program.Screen());
        }
        finally
        {
            PlayerPrefs.SetString("ChosedSkin", "");
            GameManager.Instance.channel = Channel.Release;
        }
    }
}
