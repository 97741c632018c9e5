/*
 * Runs one timed round of a hole-eating arena game. It finds the scene's UI, spawns the player (id
 * 0) and fourteen NPCs (ids 1 to 14), and keeps a score-ranked list of PlayerData copies. Every
 * eat event updates that list: the handler adds score, writes the changed struct back, triggers
 * level growth, re-sorts through ShowRank and queues a kill banner, and a single coroutine plays
 * the banners in turn. Victims return after a countdown (the player through the reborn panel, NPCs
 * after 10 s) with a short invulnerability window during which their object is renamed. A 180 s
 * countdown ends the round through Middleware.GameOver, and time spent paused is replayed as
 * estimated NPC progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG;
using DG.Tweening;
using System.Linq;

//游戏--控制器
public class GameingController : MonoBehaviour {

    //玩家数据结构
    public struct PlayerData
    {
        public string name;//姓名
        /// <summary>
        /// Stored as a float but shown truncated to int in the rank panel; the level formula in
        /// NeedGrowing and ResetSize reads it.
        /// </summary>
        public float score;//当前分数
        /// <summary>
        /// The player is 0 and each NPC gets the list length at its creation (1 to 14). Sorting
        /// moves entries, so the id, not the list index, identifies an entry. The id also indexes
        /// Middleware.sprites for the head image.
        /// </summary>
        public int id; //玩家id
        /// <summary>
        /// Set only for NPC entries; the player's entry leaves it null.
        /// </summary>
        public NPC npcScript;//NPC脚本
        public GameObject go;//预制体
        public Sprite headimg;//头像
        public int killNumber;//击杀数
        /// <summary>
        /// Reset to 0 when its owner respawns; the kill banner shows at most combo image 8.
        /// </summary>
        public int combo;//连击、连杀
    }
    //面板数据结构
    public struct UIs
    {
        public GameObject canvas;//Canvas
        public Transform rank;//排行榜面板
        /// <summary>
        /// Slots 0 to 2 show the top three; slot 3 shows the player's own rank.
        /// </summary>
        public Text[] rankText;//排名文本
        public GameObject KillImage;//击杀面板
        public Text KillImageText;//击杀文本
        public Image killerImage;//凶手头像
        public Image viktimImage;//受害者头像
        /// <summary>
        /// Its children are named by combo count, and ShowKillUICor shows at most one of them at a
        /// time.
        /// </summary>
        public Transform comboImg;//连击图片
        public GameObject Reborn;//重生
        public Text killerName;//凶手姓名
        public Button skip;//跳过玩家视频广告
        public Button flaunt;//炫耀按钮
        public Button video;//加倍分数
        public Text surplusTime;//剩余重生时间
        public GameObject GameOver;//游戏结束
        public Button ReStart;//重新开始
        public Button Exit;//退出按钮
        public Button ADExit;//退出游戏
        public Button Back;//退出游戏
        public Transform addScoreTips;//加分提示存储区
        public Text Timer;//游戏倒计时文本
    }

    //预设 游戏玩家数据
    private PlayerData MainPlayer;
    //预设 面板
    private UIs uis = new UIs();

    //输入 玩家名称
    public void SetPlayerNmae(string name)
    {
        // The name is copied into the player's entry in CreatUser, so it only reaches the ranking
        // if set before then; kill banners read playerNmae directly.
        playerNmae = name;
    }
    //输入 npc名称库
    public void pushInNames(string name)
    {
        // Each queued name goes to at most one NPC; once the queue is empty, generated strings are
        // used instead.
        npcNames.Enqueue(name);
    }

    //预设--玩家数据
    private string playerNmae = "你";

    //游戏动态数据
    [HideInInspector]
    public Vector3 mapsize;//地图大小
    /// <summary>
    /// Holds struct copies, so every change must be written back with playerList[index] = ...;
    /// indices shift after each sort, so entries are found by id through GetNpcIndex.
    /// </summary>
    private List<PlayerData> playerList = new List<PlayerData>();//按分数排序的玩家队列
    /// <summary>
    /// Filled by the eat handlers and drained by ShowKillUICor, so banners play one after another
    /// instead of overwriting each other.
    /// </summary>
    private Queue<killUI> killQueue= new Queue<killUI>();//击杀更新序列
    /// <summary>
    /// A is the eater's head image, B the victim's, world the banner text, and combo the eater's
    /// combo at the moment of the kill.
    /// </summary>
    internal struct killUI
    {
        internal Sprite A;
        internal Sprite B;
        internal string world;
        internal int combo;
    }
    private Queue<string> npcNames = new Queue<string>();//npc名称库

    //记录重生弹窗
    private Coroutine rebornUI = null;//重生ui
    /// <summary>
    /// Non-null while the banner coroutine runs; ShowKillUI checks it so a second coroutine is not
    /// started.
    /// </summary>
    private Coroutine isShowKill = null;//击败人
    //离线数据--变化量
    private DateTime dateTime;
    /// <summary>
    /// Pause length measured in days times 100000 by OnApplicationPause, so one unit is 0.864 s.
    /// </summary>
    private double deltaTime;
    /// <summary>
    /// Set once the player uses the score-keeping respawn, and passed to Middleware.GameOver at the
    /// end of the round.
    /// </summary>
    private bool useNoClearReborn = false;

    //设置面板
    private void SetUI()
    {
        // Every lookup below depends on exact object names under TempCanvas; if TempCanvas is
        // absent, the next line throws at startup.
        uis.canvas = GameObject.Find("TempCanvas");
        //排行榜
        uis.rankText = new Text[4];
        uis.rank = uis.canvas.transform.Find("Rank");
        // The first four children of Rank each hold a Text child, and their order decides which
        // slot is which.
        uis.rankText[0] = uis.rank.GetChild(0).Find("Text").GetComponent<Text>();
        uis.rankText[1] = uis.rank.GetChild(1).Find("Text").GetComponent<Text>();
        uis.rankText[2] = uis.rank.GetChild(2).Find("Text").GetComponent<Text>();
        uis.rankText[3] = uis.rank.GetChild(3).Find("Text").GetComponent<Text>();
        //击杀面板
        uis.KillImage = uis.canvas.transform.Find("Kill").gameObject;
        uis.KillImageText = uis.KillImage.transform.Find("Text").GetComponent<Text>();
        uis.killerImage = uis.KillImage.transform.Find("A").GetComponent<Image>();
        uis.viktimImage = uis.KillImage.transform.Find("B").GetComponent<Image>();
        uis.comboImg = uis.KillImage.transform.Find("Combo");
        //重生面板
        uis.Reborn = uis.canvas.transform.Find("RebornView").gameObject;
        uis.killerName = uis.Reborn.transform.Find("Killer").GetComponent<Text>();
        uis.skip = uis.Reborn.transform.Find("SKIP").GetComponent<Button>();
        uis.video= uis.Reborn.transform.Find("Video").GetComponent<Button>();
        uis.flaunt= uis.Reborn.transform.Find("Flaunt").GetComponent<Button>();
        uis.surplusTime = uis.Reborn.transform.Find("Timer").GetComponent<Text>();
        //计时器
        uis.Timer = uis.canvas.transform.Find("Timer").GetChild(0).GetComponent<Text>();
        //游戏结束
        uis.GameOver = uis.canvas.transform.Find("GameOver").gameObject;
        uis.ReStart = uis.GameOver.transform.Find("Restart").GetComponent<Button>();
        //退出
        uis.Back= uis.canvas.transform.Find("Exit").Find("ExitView").Find("exit").GetComponent<Button>();
        uis.ADExit= uis.canvas.transform.Find("Exit").Find("ExitView").Find("Flaunt").GetComponent<Button>();
        uis.Exit = uis.canvas.transform.Find("Exit").GetComponent<Button>();

        //加分轴心提示区
        uis.addScoreTips= uis.canvas.transform.Find("scoreTips");
        
        //屏蔽直接使用重生
        if (GameManager.Instance.channel == Channel.Test) {
            // In the Test channel the score-keeping respawn button is hidden, leaving only the
            // skip button and the timeout.
            uis.video.gameObject.SetActive(false);
        }
    }
    //设置面板事件
    private void SetUIEvent()
    {
        //金币加倍
        uis.video.onClick.AddListener(() =>
        {
            // The button hides itself after use, so the score-keeping respawn is offered once;
            // nothing in this class shows it again.
            NoClearForReborn();
            uis.video.gameObject.SetActive(false);
        });
        //不加倍。在积分归零状态重生
        uis.skip.onClick.AddListener(ScoreClearForReborn);
        //退出游戏，带广告
        uis.ADExit.onClick.AddListener(()=> 
        {
            Middleware.BackToHall(true);
        });
        //退出游戏，不带广告
        uis.Back.onClick.AddListener(() =>
        {
            Middleware.BackToHall(false);
        });
        //再来一次
        uis.ReStart.onClick.AddListener(() =>
        {
            // Loads the scene at build index 0 in single mode, which unloads this scene's objects.
            SceneManager.LoadScene(0);
        });
    }

    //新建外展区提示显示
    public void AddHoleCenterTips(string text,int time)
    {
        // Clones the first child of scoreTips into the same parent; clones are placed after it, so
        // child 0 stays the template for later calls.
        Transform text_t = Instantiate(uis.addScoreTips.GetChild(0),uis.addScoreTips);
        text_t.GetComponent<Text>().text = text;
        text_t.gameObject.SetActive(true);
        // The clone rises 50 units and fades to transparent white over time seconds; the fade's
        // completion destroys it, so each tip removes itself.
        text_t.DOMoveY(text_t.position.y + 50, time);
        DOTween.To(() => text_t.GetComponent<Text>().color, (col) => text_t.GetComponent<Text>().color = col, new Color(1, 1, 1, 0), time).onComplete = ()=> { Destroy(text_t.gameObject); } ;
    }

	//显示击杀UI
    public void ShowKillUI()
    {
        // If a banner coroutine is already playing, its loop picks up the newly queued entry.
        if (isShowKill == null) {
            isShowKill = StartCoroutine(ShowKillUICor());
        }
    }
    
    //播放击杀UI
    IEnumerator ShowKillUICor()
    {
        // Loops until the queue is empty, so entries queued during the waits are still shown. Each
        // entry takes 2 s on screen plus a 0.5 s gap, so three queued kills take 7.5 s.
        while (killQueue.Count>0) 
        {
            uis.KillImage.SetActive(true);

            killUI ku = killQueue.Dequeue();
            uis.KillImageText.text = ku.world;
            uis.killerImage.sprite = ku.A;
            uis.viktimImage.sprite = ku.B;

            //隐藏全部
        	foreach (Transform item in uis.comboImg)
            {
                item.gameObject.SetActive(false);
            }

            //显示对应的
            if (ku.combo >8) {
                ku.combo = 8;
            }
            Transform comboImage = uis.comboImg.Find(ku.combo.ToString());
            if (comboImage != null)
            {
                comboImage.gameObject.SetActive(true);
            }

            yield return new WaitForSeconds(2);
            uis.KillImage.SetActive(false);

            yield return new WaitForSeconds(0.5f);
        }
        // Cleared last, so the next ShowKillUI call starts a fresh coroutine.
        isShowKill = null;
    }

    //显示排行榜面板
    void ShowRank()
    {
        uis.rank.gameObject.SetActive(true);

        // This sort keeps playerList in score order; every handler that changes a score calls
        // ShowRank afterwards.
        OrderPlayerList();

        string str = string.Empty;
        // With fewer than three players, the unused slots keep their old text.
        for (int i = 0; i < 3 && i < playerList.Count; i++)
        {
            str = playerList[i].name + "   " + (int)playerList[i].score + "亿吨";
            uis.rankText[i].text = str;
        }

        //找到玩家---这样的搜索算法效率极低！
        int mainplayerIndex = GetNpcIndex(0);

        // The player's slot shows a 1-based rank, so index 5 shows "6.". This relies on id 0 being
        // in the list, since an index of -1 would throw.
        str = (mainplayerIndex + 1) + ".  " + playerList[mainplayerIndex].name + "   " + (int)playerList[mainplayerIndex].score + "亿吨";
        uis.rankText[3].text = str;
    }

    //查找Npc的索引
    public int GetNpcIndex(int id)
    {
        // Linear scan by id, because sorting moves entries; with 15 entries each lookup takes at
        // most 15 comparisons.
        for (int i = 0; i < playerList.Count; i++)
        {
            if (playerList[i].id == id)
            {
                return i;
            }
        }
        // On a miss it logs the searched id and every id present, then returns -1; callers use the
        // result as a list index directly.
        print("=" + id);
        for (int i = 0; i < playerList.Count; i++)
        {
            print(playerList[i].id);
        }
        print("=====");
        return -1;
    }
    //获得随机名称，从名称库中随机
    private string GetNpcName()
    {
        // Dequeues, so no library name is given out twice.
        if (npcNames.Count>0) {
            return npcNames.Dequeue();
        }

        // With the library empty, a generated string is used. The argument runs from 2 to 7,
        // because the integer Random.Range excludes its maximum.
        return Tool.GenerateCheckCode(UnityEngine.Random.Range(2, 8));
    }
    //获得随机点
    public Vector3 GetRandomPointInMap()
    {
        // Each axis is mapsize times a value from 0.1 to 1.0, keeping spawns out of the strip
        // nearest the origin; mapsize.x = 100 gives x from 10 to 100. Y is always 0, and if
        // mapsize was never set every point is the origin.
        return (new Vector3(UnityEngine.Random.value * mapsize.x*0.9f+ mapsize.x * 0.1f, 0, UnityEngine.Random.value * mapsize.z * 0.9f + mapsize.z *0.1f));
    }

    //生长
    public void NeedGrowing(PlayerData player, float addPoint)
    {
        // player is a copy: only its score and go are read, so callers write their own updates
        // back to playerList.
        float score = player.score;       //当前总分数
        float lastscore = score - addPoint;//上一个分数
        int lv = 0;//级别
        float needScore = 0;//需求分数
        float lastNeedScore = 0;//上一级的需求分数
        int a = 5;
        while (score > needScore)
        {
            lv++;
            lastNeedScore = needScore;
            // Thresholds for levels 1 to 4 are 4, 9, 24 and 59. With score 10 the loop passes 0, 4
            // and 9, ending at lv 3 with lastNeedScore 9. A gain of 2 (from 8) then calls
            // Growing(3); a gain from 9.5 does not. A score of 0 skips the loop and leaves lv at
            // 0.
            needScore = a * (Mathf.Pow(2, lv) - lv) - 1;//从0开始

        }

        // Growing is called only on a level-up: when the score before this gain was at or below the
        // threshold of the level below the one just reached.
        if (lastscore <= lastNeedScore) {
            // Child 0 carries either an NPC component or, for the player, a hole component;
            // Growing goes to whichever one is present.
            NPC np = player.go.transform.GetChild(0).GetComponent<NPC>();
            if (np == null)
            {
                hole h = player.go.transform.GetChild(0).GetComponent<hole>();
                h.Growing(lv);
            }
            else {
                np.Growing(lv);
            }
            
        }
    }
    
    //比较筛选
    public void OrderPlayerList()
    {
        // Sorts by descending score; List.Sort is not stable, so players with equal scores may
        // swap places between calls.
        playerList.Sort((a, b) =>{
            if (a.score > b.score)
            {
                return -1;//b排a后
            }
            else if (a.score == b.score)
            {
                return 0;//ab保持原状
            }
            else
            {
                return 1;//a排在b后
            }
        });
    }

    //大小归位
    public void ResetSize(PlayerData player)
    {
        float score = player.score;       //当前总分
        int lv = 0;                       //级别
        float needScore = 0;              //需求分数
        int a = 5;
        // Uses the same thresholds as NeedGrowing but skips the level-up check, so the size is set
        // outright. Score 0 gives lv 1 through the floor below, and score 6 gives lv 2.
        while (score > needScore)
        {
            lv++;
            needScore = a * (Mathf.Pow(2, lv) - lv) - 1;
        }
        //至少是第一级
        if (lv == 0) {
            lv++;
        }
        NPC np = player.go.transform.GetChild(0).GetComponent<NPC>();
        if (np == null)
        {
            hole h = player.go.transform.GetChild(0).GetComponent<hole>();
            h.Growing(lv);
        }
        else
        {
            np.Growing(lv);
        }
    }

    //增加积分
    public float addScore(int ai, float time)
    {
        // Estimates an NPC's score gain for its AI tier over time units; tier 0 and unknown tiers
        // gain nothing. The float Random.Range includes both ends, so tier 4 over 50 units gains
        // 150 to 200.
        float re = 0;
        switch (ai)
        {
            case 0:
                break;
            case 1:
                re = UnityEngine.Random.Range(0 * time, 0.3f * time);
                break;
            case 2:
                re = UnityEngine.Random.Range(1 * time, 1.5f * time);
                break;
            case 3:
                re = UnityEngine.Random.Range(1 * time, 2 * time);
                break;
            case 4:
                re = UnityEngine.Random.Range(3 * time, 4 * time);
                break;
            case 5:
                re = UnityEngine.Random.Range(2.5f * time, 3.5f * time);
                break;
        }
        return re;
    }
    //增加击杀
    public float addKill(int ai)
    {
        // The integer Random.Range excludes its maximum, so tier 4 adds 1 or 2 kills and tier 5
        // adds 1 to 3; tiers 0 to 3 add none.
        float re = 0;
        switch (ai)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                break;
            case 4:
                re =UnityEngine.Random.Range(1,3);
                break;
            case 5:
                re =UnityEngine.Random.Range(1,4);
                break;
        }
        return re;
    }

    //发送玩家缩小消息
    public void PlayerReborn(string eater)
    {
        // A running countdown is stopped first, so a new death restarts the panel's timer instead
        // of running two timers at once.
        if (rebornUI !=null)
        {
            StopCoroutine(rebornUI);
            rebornUI = null;
        }
        rebornUI= StartCoroutine(PlayerRebornCor(eater));
    }
    //玩家重生时的响应
    IEnumerator PlayerRebornCor(string eater)
    {
        uis.Reborn.SetActive(true);
        uis.killerName.text = eater;
        // Counts from 10 down to 0 inclusive, so the panel stays up for about 11 seconds.
        int timer = 10;
        while (timer >= 0) 
        {
            uis.surplusTime.text = timer.ToString();
            yield return new WaitForSeconds(1f);
            timer--;
        }
        //时间到，全重新
        if (uis.Reborn.active)
        {
            // Both respawn buttons hide the panel, so this timeout respawn only runs when the
            // player chose neither.
            uis.Reborn.SetActive(false);
            ScoreClearForReborn();
        }
    }
    //无损状态重生
    public void NoClearForReborn()
    {
        // Score, size and combo stay as they were; only the position and the hole child change.
        useNoClearReborn = true;
        //关闭popf//懒得摆放物品了。
        uis.Reborn.SetActive(false);
        //挖洞，重生
        MainPlayer.go.transform.Find("hole").gameObject.SetActive(true);
        // The hole child that NpcEatPlayer disabled is re-enabled first; then the root moves and
        // both first children are re-centred on it.
        MainPlayer.go.transform.position = GetRandomPointInMap();
        MainPlayer.go.transform.GetChild(0).transform.localPosition = Vector3.zero;
        MainPlayer.go.transform.GetChild(1).transform.localPosition = Vector3.zero;
        //数据不更新
        StartCoroutine(WhoIsYourPaPa(MainPlayer.go.transform.Find("hole").gameObject,true));
    }

    //带着floatscore，积分清零状态重生
    public void ScoreClearForReborn()
    {
        //关闭popf//懒得摆放物品了。
        uis.Reborn.SetActive(false);
        //挖洞，重生
        MainPlayer.go.transform.Find("hole").gameObject.SetActive(true);
        MainPlayer.go.transform.position = GetRandomPointInMap();
        MainPlayer.go.transform.GetChild(0).transform.localPosition = Vector3.zero;
        MainPlayer.go.transform.GetChild(1).transform.localPosition = Vector3.zero;
        // Unlike NoClearForReborn, this zeroes score and combo and shrinks to level 1, then writes
        // the struct back before re-ranking.
        MainPlayer.score = 0;
        ResetSize(MainPlayer);
        MainPlayer.combo = 0;
        playerList[GetNpcIndex(0)] = MainPlayer;
        ShowRank();
        StartCoroutine(WhoIsYourPaPa(MainPlayer.go.transform.Find("hole").gameObject,true));
    }    

    //给出无敌事实
    IEnumerator WhoIsYourPaPa(GameObject go,bool isTips)
    {
        // The object's name is swapped for 3 ticks and then restored; with isTips the countdown 3,
        // 2, 1 appears as tips.
        string temp= go.name;
        go.name = "WhoIsYourPaPa";
        int timer = 3;
        while (timer>0)
        {
            if (isTips)
            {
                AddHoleCenterTips("无敌" + timer, 1);
            }
            timer--;
            yield return new WaitForSeconds(1);
        }
        go.name = temp;
    }
    //初始化玩家数据
    public void CreatUser()
    {
        //玩家的数据结构
        MainPlayer = new PlayerData();
        //玩家预制体读取并实例化
        string ChosedSkinkey = PlayerPrefs.GetString("ChosedSkin");
        if (ChosedSkinkey == string.Empty) {
            // A missing key comes back empty, so a first run falls back to skin 1.
            ChosedSkinkey = "1";
        }
        string ChosedSkinPath = "Games/blackHole/player/" + ChosedSkinkey;
        MainPlayer.go = Instantiate(Resources.Load(ChosedSkinPath)) as GameObject;
        MainPlayer.go.transform.position = GetRandomPointInMap();
        MainPlayer.score = 0;
        MainPlayer.name = playerNmae;
        MainPlayer.killNumber = 0;
        // The player is added before any NPC, so it gets id 0 and sits at index 0 until the first
        // sort; the id also picks sprite 0.
        MainPlayer.id = 0;
        MainPlayer.headimg = Middleware.sprites[MainPlayer.id];

        playerList.Add(MainPlayer);
    }

    //玩家主体吞噬标签
    public void PlayerdEatBuild(Transform Build, float Size, float addScore)
    {
        // The building's pull animation runs on its own; the score bookkeeping below does not wait
        // for it.
        StartCoroutine(BuildBeAte(MainPlayer.go.transform,Build));
        MainPlayer.score += addScore ;
        // Writes the updated copy back; without this, the ranking would keep the old score.
        for (int i = 0; i < playerList.Count; i++)
        {
            if (playerList[i].id == 0)
            {
                playerList[i] = MainPlayer;
                break;
            }
        }
        AddHoleCenterTips("+" + addScore.ToString(), 1);
        NeedGrowing(MainPlayer, addScore);
        ShowRank();
    }

    //玩家击败Npc
    public void PlayerdEatNPC(Transform Npc)
    {
        SoundProcess.PlayShake();
        //获取需要的数据
        NPC npc = Npc.GetComponent<NPC>();
        // Hides the victim's parent object until NpcRebornCor shows it again.
        Npc.transform.parent.gameObject.SetActive(false);
        PlayerData npData = playerList[GetNpcIndex(npc.GettId())];
        // A victim is worth 2^Lv − 1, so a level 3 NPC gives 7.
        float npcAddScore = Mathf.Pow(2, npc.Lv) - 1;

        //杀敌数统计
        MainPlayer.score += npcAddScore;
        MainPlayer.killNumber++;
        MainPlayer.combo ++;
        playerList[GetNpcIndex(0)] = MainPlayer;
        NeedGrowing(MainPlayer, npcAddScore);
        AddHoleCenterTips("+" + npcAddScore.ToString(), 1);
        ShowRank();
        NpcReborn(npc.GettId());
        killUI kui = new killUI();
        kui.A = MainPlayer.headimg;
        kui.B = npData.headimg;
        kui.world = playerNmae + "  吞噬了  " + npData.name;
        // The banner uses the combo after the increment, so a first kill shows combo 1.
        kui.combo = MainPlayer.combo;
        killQueue.Enqueue(kui);
        ShowKillUI();
    }

    //重生时的广告奖励
    IEnumerator reinforce()
    {
        // Waits one frame, then gives the player score 6 (level 2) and clears the flag so the
        // bonus applies once.
        yield return null;
        DataPool.isReinforce = false;
        MainPlayer.score = 6;
        // Index 0 is where CreatUser placed the player.
        playerList[0] = MainPlayer;
        ResetSize(MainPlayer);
    }

    //游戏开始时的AI随机确定("0个作用不大的npc,条件更多才可玩得更久")
    private void CreatAiRandom()
    {
        // Random.Range(1, 100) yields 1 to 99, giving tier 1 for 10 values, tier 2 for 15, tier 3
        // for 14, tier 4 for 30 and tier 5 for 30. Fourteen NPCs are made, which the pause
        // handler's loop over ids 1 to 14 depends on.
        int ai = 1;
        for (int a = 0; a < 14; a++)
        {
            int ranAi = UnityEngine.Random.Range(1, 100);
            if (ranAi <= 10)
            {
                ai = 1;
            }
            else if (ranAi <= 25)
            {
                ai = 2;
            }
            else if (ranAi < 40)
            {
                ai = 3;
            }
            else if (ranAi < 70)
            {
                ai = 4;
            }
            else
            {
                ai = 5;
            }
            CreatNpc(ai);
        }
    }

    //创建NPC
    public void CreatNpc(int AI)
    {
        //npc数据结构
        PlayerData nPCPlayerData = new PlayerData();
        //生成coal
        int a = UnityEngine.Random.Range(1, 7);
        // a runs from 1 to 6 (maximum excluded), picking one of the prefabs 01 to 06.
        nPCPlayerData.go = Instantiate(Resources.Load("Games/blackHole/NPC/0" + a)) as GameObject;
        nPCPlayerData.go.transform.position = GetRandomPointInMap();
        //entity 数据
        nPCPlayerData.npcScript = nPCPlayerData.go.transform.GetChild(0).gameObject.GetComponent<NPC>();
        nPCPlayerData.npcScript.AI = AI;
        nPCPlayerData.npcScript.Lv = 1;
        // The id equals the list length before adding, so ids run on from the player's 0. The NPC
        // script keeps the same id, and the eat handlers read it back through GettId.
        nPCPlayerData.npcScript.SetId(playerList.Count);
        nPCPlayerData.id = playerList.Count;
        nPCPlayerData.score = 0;
        nPCPlayerData.npcScript.gameManager = GetComponent<GameingController>();
        nPCPlayerData.name = GetNpcName();
        nPCPlayerData.killNumber = 0;
        nPCPlayerData.headimg = Middleware.sprites[nPCPlayerData.id];

        playerList.Add(nPCPlayerData);
    }

    //NPC主体吞噬标签
    public void NpcEatBuild(Transform Build, float Size, int id, float addScore)
    {
        //NPC数据更新
        int index = GetNpcIndex(id);
        // Found by id because sorting moves entries; the copy is changed and then written back.
        PlayerData temp = playerList[index];
        StartCoroutine(BuildBeAte(temp.go.transform, Build));
        temp.score = playerList[index].score + addScore;
        playerList[index] = temp;
        NeedGrowing(temp, addScore);
        ShowRank();
    }

    //NPC击败玩家
    public void NpcEatPlayer(int id)
    {
        //获取数据
        hole rep = MainPlayer.go.transform.GetChild(0).GetComponent<hole>();
        // Disabling the hole child takes the player out of play until a respawn re-enables it.
        MainPlayer.go.transform.Find("hole").gameObject.SetActive(false);

        PlayerData npData = playerList[GetNpcIndex(id)];
        // The player is worth 2^lv − 1 of the hole's level, the same as an NPC, so level 2 gives
        // 3.
        float repAddScore = Mathf.Pow(2, rep.lv) - 1;
        //杀敌数统计
        npData.score += repAddScore;
        npData.killNumber ++;
        npData.combo ++;

        playerList[GetNpcIndex(id)] = npData;
        NeedGrowing(npData, repAddScore);
        ShowRank();
        // Opens the reborn panel, naming the eater.
        PlayerReborn(npData.name);
        killUI kui = new killUI();
        kui.A = npData.headimg;
        kui.B = MainPlayer.headimg;
        kui.world = npData.name + "  吞噬了  " + playerNmae;
        kui.combo = npData.combo;
        killQueue.Enqueue(kui);
        ShowKillUI();
    }

    //npc击败Npc
    public void NpcEatNpc(Transform Npc, int id)
    {
        //获取数据
        NPC npc = Npc.GetComponent<NPC>();
        Npc.transform.parent.gameObject.SetActive(false);

        PlayerData npData = playerList[GetNpcIndex(id)];
        // Both entries are read before ShowRank reorders the list.
        PlayerData npcData = playerList[GetNpcIndex(npc.GettId())];
        float npcAddScore = Mathf.Pow(2, npc.Lv) - 1;
        //杀敌数统计
        npData.score += npcAddScore;
        npData.killNumber++;
        npData.combo ++;

        playerList[GetNpcIndex(id)] = npData;
        NeedGrowing(npData, npcAddScore);
        ShowRank();
        NpcReborn(npc.GettId());
        killUI kui = new killUI();
        kui.A = npData.headimg;
        kui.B = npcData.headimg;
        kui.world = npData.name + "  吞噬了  " + npcData.name;
        kui.combo = npData.combo;
        killQueue.Enqueue(kui);
        ShowKillUI();
    }
    //自身死亡复活
    public void NpcReborn(int RebornPlayerId)
    {
        // A copy of the entry is passed; after 10 s the coroutine reads it again and writes it back.
        StartCoroutine(NpcRebornCor(playerList[GetNpcIndex(RebornPlayerId)]));
    }

    //NPC重生时的响应
    IEnumerator NpcRebornCor(PlayerData player)
    {
        yield return new WaitForSeconds(10);
        //取当前数据，连杀清零
        player = playerList[GetNpcIndex(player.id)];
        player.combo = 0;
        player.go.SetActive(true);

        // Moves child 0 rather than the root, unlike the player's respawn.
        player.go.transform.GetChild(0).position = GetRandomPointInMap();

        // Copies the score of a random list position from Count/2 to Count−2 (maximum excluded).
        // With 15 entries that is positions 7 to 13 of the last sort, which may include this NPC
        // itself.
        player.score = playerList[UnityEngine.Random.RandomRange(playerList.Count/2,playerList.Count-1 )].score;
        ResetSize(player);
        playerList[GetNpcIndex(player.id)] = player;
        ShowRank();
        // Gives the NPC the invulnerability rename without any tips.
        StartCoroutine(WhoIsYourPaPa(player.go.transform.GetChild(0).gameObject, false));
    }

    //吞噬标签
    IEnumerator BuildBeAte(Transform eater, Transform aim)
    {
        // The eaten building is pulled toward the eater's first child.
        Transform child = eater.GetChild(0);

        Vector3 firstPos = aim.parent.position;
        Quaternion firstRotation = aim.parent.rotation;
        // The collider is off during the pull and comes back on when the tween ends, while the
        // object is hidden.
        aim.GetComponent<BoxCollider>().enabled = false;

        // Durations scale with the eater's size: scale 2 gives a 0.09 s shake and a 0.1 s pull.
        aim.parent.DOShakeRotation(0.05f*eater.localScale.x-0.01f, 30, 10, 90, true);

        float timer = 0;
        DOTween.To(() => timer, x =>
        {
            timer = x;
            // Each step covers the current fraction x of the remaining distance, so the object
            // reaches the eater's child when x hits 1.
            aim.parent.position += (child.position - aim.parent.position) * x;
        }, 1, 0.05f*eater.localScale.x).SetEase(Ease.Linear).onComplete = ()=>
        {
            aim.parent.gameObject.SetActive(false);

            //反正在后面，这里不影响。直接回位
            aim.parent.position = firstPos;
            aim.parent.rotation = firstRotation;
            aim.localRotation = new Quaternion(0, 0, 0, 0);

            aim.GetComponent<BoxCollider>().enabled = true;
        };

        // The building stays hidden for 25 s, then returns at its original spot.
        yield return new WaitForSeconds(25);
        aim.parent.gameObject.SetActive(true);
    }

    //计时器
    public int time = 0;
    public void TimeCountDown()
    {
        StartCoroutine(TimeCountDownCor());
    }

    //时间完成，游戏结束
    IEnumerator TimeCountDownCor()
    {
        // The round lasts 180 ticks of about one second each; the pause handler also subtracts
        // from time.
        time = 180;
        while (time > 0)
        {
            time--;
            // Shows minutes and seconds of the remaining time, so 179 shows 2 and 59.
            string timeString = (time / 60).ToString("0#",null) + " : " + (time % 60f).ToString("00",null);
            uis.Timer.text = timeString;
            yield return new WaitForSeconds(1);
        }

        //排序后结算：短暂切后台的补算没有排序
        ShowRank();
        // Passes Middleware the sorted list, the player's index after the sort and whether the
        // score-keeping respawn was used.
        Middleware.GameOver(playerList, GetNpcIndex(0), useNoClearReborn);

        uis.rank.gameObject.SetActive(false);
        uis.KillImage.SetActive(false);

        //本来也是关闭的，结算的时候关闭。节约资源
        uis.Exit.gameObject.GetComponent<Image>().enabled = false;
        uis.Timer.transform.parent.gameObject.SetActive(false);

        foreach (var player in playerList)
        {
            // Freezes every body's physics by making its Rigidbody kinematic.
            player.go.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic =true;
        }

        // Stops every coroutine on this component, including the banner, respawn and building
        // timers, so anything hidden at this point stays hidden.
        StopAllCoroutines();
    }
    //在Start前执行
    void Awake()
    {
        // Caps rendering at 60 frames per second.
        Application.targetFrameRate = 60;

        //限制相机大约的位置
        Camera.main.gameObject.AddComponent<MainCamera>();
    }

    //初始函数
    void Start()
    {
        //预设定地图大小配置为Cube,需关闭Cube
        GameObject cu = GameObject.Find("anchorsCube");
        // Must run before CreatUser and CreatAiRandom, which place objects through
        // GetRandomPointInMap. The cube's position becomes the map's far corner; without the cube,
        // mapsize stays zero.
        if (cu!=null)
        {
            mapsize = cu.transform.position;
            cu.SetActive(false);
        }

        //UI初始化、面板创建（UI写死到场景文件中.预制件实例化快。UI弃用框架.）
        SetUI();
        //设置UI界面交互
        SetUIEvent();
        //玩家初始化（场景初始化耗时玩家创建.场景初始化构建新栏目）
        CreatUser();
        //随机构建AI序列
        CreatAiRandom();
        //开启计时器
        TimeCountDown();
        //广告重生
        if (DataPool.isReinforce)
        {
            // The flag comes from outside this class; reinforce applies the bonus one frame later
            // and clears the flag.
            StartCoroutine(reinforce());
        }
    }

    //切换至后台时记录时间，唤醒时刷新数据。
    void OnApplicationPause(bool pause)
    {
        // Pausing records the time; resuming estimates what the NPCs did in the meantime.
        if (pause)
        {
            //记录切换至后台的时间
            dateTime = DateTime.Now;
        }
        else
        {
            //比赛未开始（启动时的这条消息）或已结束时不补算
            if (time <= 0)
            {
                return;
            }
            //恢复游戏时的时间差
            deltaTime = DateTime.Now.ToOADate() - dateTime.ToOADate();
            //扩大倍数
            deltaTime = deltaTime * 100000;

            //1s时加积分
            if (deltaTime > 1)
            {
                // ToOADate counts days, so the difference times 100000 is in units of 0.864 s, and
                // a 60 s pause gives about 69.4. Above 1 unit, each NPC with id 1 to 14 gains
                // addScore for its tier over those units, truncated to int, and is resized
                // outright.
                for (int i = 1; i < 15; i++)
                {

                    int index = GetNpcIndex(i);
                    //更换时间数据
                    PlayerData temp = playerList[index];
                    int npcAddScore = (int)(addScore(temp.go.transform.GetChild(0).GetComponent<NPC>().AI, (float)deltaTime));
                    temp.score += npcAddScore;
                    ResetSize(temp);
                    playerList[index] = temp;
                }
            }
            // Above about 30 units NPC kills rise by addKill(AI). Above 90 units this happens again.
            if (deltaTime > 30)
            {
                for (int i = 1; i < 15; i++)
                {
                    int index = GetNpcIndex(i);
                    //更换时间数据
                    PlayerData temp = playerList[index];
                    temp.killNumber += (int)(addKill(temp.go.transform.GetChild(0).GetComponent<NPC>().AI));
                    playerList[index] = temp;
                }
            }
            if (deltaTime > 90)
            {
                for (int i = 1; i < 15; i++)
                {
                    int index = GetNpcIndex(i);
                    //更换时间数据
                    PlayerData temp = playerList[index];
                    temp.killNumber += (int)(addKill(temp.go.transform.GetChild(0).GetComponent<NPC>().AI));
                    playerList[index] = temp;
                }
            }
            if (deltaTime > 25)
            {
                // After about 21.6 s away the list is re-sorted, and if the player is not first,
                // the player respawns with the score cleared.
                ShowRank();
                if (playerList[0].id != 0)
                {
                    ScoreClearForReborn();
                }
            }
            //游戏结束
            if (time < deltaTime)
            {
                // When the pause outlasts the remaining time, the round ends the same way
                // TimeCountDownCor ends it.
                ShowRank();
                Middleware.GameOver(playerList, GetNpcIndex(0), useNoClearReborn);

                uis.rank.gameObject.SetActive(false);
                uis.KillImage.SetActive(false);
                uis.Exit.gameObject.GetComponent<Image>().enabled = false;
                uis.Timer.transform.parent.gameObject.SetActive(false);

                foreach (var player in playerList)
                {
                    player.go.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = true;
                }
                StopAllCoroutines();
            }

            // Remaining time drops by the pause in units, not seconds. After a game-over this
            // leaves time at zero or below, so later resumes return early. The plain number shown
            // here is replaced by the minute format on the countdown's next tick if it still runs.
            time -= (int)deltaTime;
            uis.Timer.text = time.ToString();
        }
    }
}
