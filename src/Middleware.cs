/*
 * Holds what the match and the hall share: head sprites indexed by player id and the video-rebirth
 * flag. It also returns to the hall, with an optional ad request, and fills the GameOver panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//中间件--游戏与大厅之间
public static class Middleware
{
    //头像，按玩家id：0为玩家，1~14为NPC
    public static Sprite[] sprites = LoadSprites();
    //结算时是否用过视频重生
    public static bool usedVideoRebirth = false;

    private static Sprite[] LoadSprites()
    {
        Sprite[] heads = new Sprite[15];
        for (int i = 0; i < heads.Length; i++)
        {
            // The as cast gives null for a missing path or a non-sprite asset, so a slot can be
            // null.
            heads[i] = Resources.Load("Games/blackHole/head/" + i) as Sprite;
        }
        return heads;
    }

    //返回大厅，withAd时先请求广告
    public static void BackToHall(bool withAd)
    {
        if (withAd)
        {
            AdService.Show();
        }
        SceneManager.LoadScene("Hall");
    }

    //游戏结束，显示结算
    public static void GameOver(List<GameingController.PlayerData> players, int playerIndex, bool usedVideoRebirth)
    {
        Middleware.usedVideoRebirth = usedVideoRebirth;
        Transform view = GameObject.Find("TempCanvas").transform.Find("GameOver");
        view.gameObject.SetActive(true);
        GameingController.PlayerData player = players[playerIndex];
        // The shown rank is the index plus one, so index 0 shows 1; the list's order is taken as
        // the ranking.
        view.Find("Rank").GetComponent<Text>().text = (playerIndex + 1).ToString();
        view.Find("Name").GetComponent<Text>().text = player.name;
        // The cast truncates toward zero, so a score of 12.9 shows as 12.
        view.Find("Score").GetComponent<Text>().text = (int)player.score + "亿吨";
        view.Find("Kill").GetComponent<Text>().text = player.killNumber.ToString();
    }
}
