/*
 * Shows the matching dialogue text when a static flag is raised, restarts the display countdown
 * and clears the flag, so each raising shows its text once.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class WordsCheck : MonoBehaviour
{
    //文本内容
    [Header("第一次拼对棋子")]
    public string firstpatch; //第一次判断：拼对形状，玩家开始移动
    [Header("第一次拼错棋子")]
    public string fistmiss;  //第一次判断：拼错形状，玩家移动

    //是否拼对
    public static bool complete_check = false;

    public static bool firstpatchCheck = false;
    public static bool fistmissCheck = false;

    void PatchCheck()
    {
        // If both flags are set, the success text wins and the miss flag stays set, so the next
        // call shows the miss text.
        if (firstpatchCheck)
        {
            TalkWords.text = firstpatch;
            checktime = Show_time; //倒计时
            firstpatchCheck = false;
            miss_text = true;
        }
        else if (fistmissCheck)
        {
            TalkWords.text = fistmiss;
            checktime = Show_time; //倒计时
            fistmissCheck = false;
            miss_text = true;
        }
    }
}
