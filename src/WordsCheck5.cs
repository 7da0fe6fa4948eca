/*
 * Shows one of four dialogue lines when its static trigger flag is set, and hides it after
 * Show_time seconds. GameCheck checks the flags in order from 1 to 4 and handles only the first
 * one that is set each frame, clearing it. If a lower flag were raised every frame, later flags
 * would keep waiting. Setting miss_text starts ShowText, which counts checktime down by
 * Time.deltaTime and blanks TalkWords at zero. The win and lose strings are copied each frame into
 * public_win and public_lose for MaskChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordsCheck5 : MonoBehaviour
{
    [Header("触发器1")]
    public string trigger_1;
    [Header("触发器2")]
    public string trigger_2;
    [Header("触发器3")]
    public string trigger_3;
    [Header("触发器4")]
    public string trigger_4;
    [Header("成功连起来")]
    public string win;
    [Header("没有连起来")]
    public string lose;

    public static string public_win;
    public static string public_lose;

    public static bool trigger_1Check = false;
    public static bool trigger_2Check = false;
    public static bool trigger_3Check = false;
    public static bool trigger_4Check = false;

    [Header("文字停留时间")]
    public float Show_time = 5; //文字出现时间

    public Text TalkWords;
    private float checktime;
    private int complete_line_time = 0; //消除的行数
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
        // For example, if trigger_2Check and trigger_4Check are both set, the first frame shows
        // trigger_2 and the next frame replaces it with trigger_4, restarting the countdown.
        if (trigger_1Check)
        {
            TalkWords.text = trigger_1;
            checktime = Show_time; //倒计时
            miss_text = true;
            trigger_1Check = false;
        }
        else if (trigger_2Check)
        {
            TalkWords.text = trigger_2;
            checktime = Show_time; //倒计时
            miss_text = true;
            trigger_2Check = false;
        }
        else if (trigger_3Check)
        {
            TalkWords.text = trigger_3;
            checktime = Show_time; //倒计时
            miss_text = true;
            trigger_3Check = false;
        }
        else if (trigger_4Check)
        {
            TalkWords.text = trigger_4;
            checktime = Show_time; //倒计时
            miss_text = true;
            trigger_4Check = false;
        }
    }


    public void ShowText()
    {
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
