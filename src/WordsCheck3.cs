/*
 * Shows a dialogue line when one of three static trigger flags is set, then clears it after
 * Show_time seconds. Each frame GameCheck handles at most one flag, in the order first, second,
 * third. Flags raised together are therefore shown over successive frames, with each new text
 * replacing the last and restarting the countdown. Update also republishes win and lose through
 * public_win and public_lose for MaskChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordsCheck3 : MonoBehaviour
{
    [Header("触发器1")]
    public string firstclear;
    [Header("触发器2")]
    public string secondclear;
    [Header("触发器3")]
    public string thirdclear;
    [Header("全部填充")]
    public string win;
    [Header("被剔除的方块个数达到20")]
    public string lose;

    public static string public_win;
    public static string public_lose;

    public static bool complete_check = false;

    public static bool firstClearCheck = false;
    public static bool secondClearCheck = false;
    public static bool thirdClearCheck = false;

    [Header("文字停留时间")]
    public float Show_time = 2; //文字出现时间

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
        if (firstClearCheck)
        {
            TalkWords.text = firstclear;
            checktime = Show_time; //倒计时
            firstClearCheck = false;
            miss_text = true;
        }
        else if (secondClearCheck)
        {
            TalkWords.text = secondclear;
            checktime = Show_time; //倒计时
            secondClearCheck = false;
            miss_text = true;
        }
        else if (thirdClearCheck)
        {
            TalkWords.text = thirdclear;
            checktime = Show_time; //倒计时
            thirdClearCheck = false;
            miss_text = true;
        }
    }


    public void ShowText()
    {
        // Time.deltaTime is scaled, so the countdown stalls while Time.timeScale is 0. With
        // Show_time 2, the text vanishes after about two seconds of play.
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
