/*
 * Shows short dialogue lines as lines are cleared, using the static flags Complete_line,
 * oneTothree and twoTothree, which Update checks every frame. The first cleared line always shows
 * firstclear. Later clears show the one-third or two-thirds text only while that flag is set, and
 * each branch clears its own flag. ShowText erases a shown text after Show_time seconds, and
 * Update republishes win and lose through public_win and public_lose for MaskChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordsCheck2 : MonoBehaviour
{
    [Header("第一次消除")]
    public string firstclear;
    private bool first_complete_line = true;
    [Header("消除到1/3的时候")]
    public string oneTothreeclear;
    [Header("消除到2/3")]
    public string twoTothreeclear;
    [Header("消除到最后")]
    public string win;
    [Header("没消除到最后")]
    public string lose;

    public static string public_win;
    public static string public_lose;

    public static bool oneTothree = false;
    public static bool twoTothree = false;

    public static bool Complete_line = false; //是否消除了一行

    [Header("文字停留时间")]
    public float Show_time = 5; //文字出现时间

    public Text TalkWords;
    private float checktime;
    private int complete_line_time = 0; //消除的行数
    private bool miss_text = false;

    // Start is called before the first frame update
    void Start()
    {
        first_complete_line = true;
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
        if (Complete_line) //如果消除了一行
        {
            print("xiaochu");
            complete_line_time += 1;
            //第一次消除一行
            if (first_complete_line)
            {
                TalkWords.text = firstclear;
                checktime = Show_time; //倒计时
                miss_text = true;
                first_complete_line = false;
            }
            //消除到1/3
            else if (oneTothree)
            {
                TalkWords.text = oneTothreeclear;
                checktime = Show_time; //倒计时
                miss_text = true;
                oneTothree = false;
            }
            else if (twoTothree)
            {
                TalkWords.text = twoTothreeclear;
                checktime = Show_time; //倒计时
                miss_text = true;
                twoTothree = false;
            }
            // This is cleared even when no branch matched, so each line-clear event is handled
            // only once.
            Complete_line = false;
        }
        
    }


    public void ShowText()
    {
        checktime -= Time.deltaTime;

        // checktime is reset so the next text starts from the full Show_time; for example,
        // Show_time 5 at 60 frames per second hides the text after about 300 frames.
        if (checktime <= 0)
        {
            print("消失了");
            TalkWords.text = null;

            checktime = Show_time;
            miss_text = false;
        }
    }
}
