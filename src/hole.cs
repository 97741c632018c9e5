/*
 * The player hole's level; Growing stores it and scales the parent uniformly.
 */
using UnityEngine;

//玩家黑洞
public class hole : MonoBehaviour
{
    public int lv = 1;//级别，至少是第一级

    //生长：预制体根物体按级别缩放
    public void Growing(int lv)
    {
        this.lv = lv;
        transform.parent.localScale = new Vector3(lv, lv, lv);
    }
}
