/*
 * Shows the firstclear or fistmiss text when its static flag is set, and blanks it after Show_time
 * seconds. Each frame, Update republishes win and lose into public_win and public_lose for
 * MaskChange, then runs GameCheck. In GameCheck, firstclearCheck takes priority over
 * fistmissCheck, and each handled flag is cleared so its text appears once per raise.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordsCheck6 : MonoBehaviour
{
    //文本内容
    [Header("一个数字拼对")]
    public string firstclear;
    [Header("第一次出现错误")]
    public string fistmiss;
    [Header("全拼对")]
    public string win; //游戏胜利
    [Header("第二次出现错误")]
    public string lose; //拼错，游戏输了

    public static string public_win;
    public static string public_lose;

    //是否拼对
    public static bool complete_check = false;

    public static bool firstclearCheck = false;
    public static bool fistmissCheck = false;

    [Header("文字停留时间")]
    public float Show_time = 2; //文字出现时间

    public Text TalkWords;
    private float checktime;
    private bool miss_text = false;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        public_win = win;
        public_lose = lose;
        GameCheck();
        //text消失
        if (miss_text)
        {
            print("开始消失");
            ShowText();
        }
    }

    void GameCheck()
    {
        if (firstclearCheck)
        {
            TalkWords.text = firstclear;
            checktime = Show_time; //倒计时
            firstclearCheck = false;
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


    public void ShowText()
    {
        // checktime is set to Show_time both when a text appears and when it hides, so each text
        // stays up for the full Show_time, which is 2 seconds by default.
        checktime -= Time.deltaTime;

        if (checktime <= 0)
        {
            print("消失了");
            TalkWords.text = null;

            checktime = Show_time;
            miss_text = false;
        }
    }
}
