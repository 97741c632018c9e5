/*
 * A component on an NPC's body object that holds its AI level, level, controller and id; Growing
 * stores the level and scales the parent uniformly, so level 3 gives (3, 3, 3).
 */
using UnityEngine;

//NPC黑洞
public class NPC : MonoBehaviour
{
    public int AI;//AI等级1~5
    public int Lv;//级别
    public GameingController gameManager;//游戏控制器
    private int id;//玩家id

    public void SetId(int id)
    {
        this.id = id;
    }

    public int GettId()
    {
        return id;
    }

    //生长：预制体根物体按级别缩放
    public void Growing(int lv)
    {
        Lv = lv;
        transform.parent.localScale = new Vector3(lv, lv, lv);
    }
}
