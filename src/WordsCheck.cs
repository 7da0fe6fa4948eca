/*
 * Shows timed dialogue lines in a Text element in response to game events reported through static
 * flags. Other code sets Eat_food or Complete_line to true. Each frame, Update copies the
 * inspector strings into static fields, and GameCheck consumes and clears the flags and picks a
 * line. TimeCheck shows a prompt after 15 seconds without eating, and ShowText clears the text
 * Show_time seconds after it was set.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class WordsCheck : MonoBehaviour
{
    public Text TalkWords;
    private float checktime;

    [Header("贪吃蛇第一次吃小方块")]
    public string eat;

    [Header("第一次消除一行")]
    public string firstline;

    [Header("重复消除3次出现的同样的文件后")]
    public string threetimes;

    [Header("长时间不吃小方块")]
    public string longNoEat;

    [Header("最后一个文件处理后")]
    public string win;

    [Header("任意一个文件未成功处理")]
    public string lose;

    private int eat_time;
    private int complete_line_time;
    private bool first_eat = true;
    private bool first_complete_line = true;
    [Header("文字停留时间")]
    public float Show_time = 2;
    /// <summary>
    /// Counts down in seconds between meals. Eating and the long-no-eat prompt both reset it to 15.
    /// </summary>
    private float no_eat_time = 15;
    // 读取文本
    public static string public_eat;
    public static string public_firstline;
    public static string public_threetimes;
    public static string public_longNoEat;
    public static string public_win;
    public static string public_lose;
    // 检测行为
    public static bool Eat_food;
    public static bool Complete_line;
    // 显示时间
    private bool miss_text;

    // Start is called before the first frame update
    void Start()
    {
        first_eat = true;
        first_complete_line = true;

    }

    // Update is called once per frame
    void Update()
    {
        public_eat = eat;
        public_firstline = firstline;
        public_threetimes = threetimes;
        public_longNoEat = longNoEat;
        public_win = win;
        public_lose = lose;
        GameCheck();
        PatchCheck();
        // TimeCheck runs after GameCheck, so if both set text in the same frame, the no-eat prompt
        // is the one shown.
        TimeCheck();
        if(miss_text == true)
        {
            print("开始消失");
            ShowText();
        }
        
    }

    private void GameCheck()
    {
        if(Eat_food == true)
        {
            print("吃到了");
            no_eat_time = 15;
            eat_time++;
            if(first_eat == true)
            {
                TalkWords.text = eat;
                first_eat = false;
                checktime = Show_time;
                miss_text = true;
            }
            Eat_food = false;
        }
        if(Complete_line == true)
        {
            complete_line_time++;
            // The first completion takes this branch with the count at 1. The three-times line
            // appears only when the count is exactly 3, so it shows once.
            if(first_complete_line == true)
            {
                TalkWords.text = firstline;
                checktime = Show_time;
                first_complete_line = false;
                miss_text = true;
            }
            else if(complete_line_time == 3)
            {
                TalkWords.text = threetimes;
                checktime = Show_time;
                miss_text = true;
            }
            
            Complete_line = false;
        }
    }

    public void TimeCheck()
    {
        no_eat_time -= Time.deltaTime;
        if(no_eat_time <= 0)
        {
            TalkWords.text = longNoEat;
            no_eat_time = 15;
            checktime = Show_time;
            miss_text = true;
        }
    }

    public void ShowText()
    {
        // With Show_time 2, text set in one frame is cleared on the first frame at least 2 seconds
        // later.
        checktime -= Time.deltaTime;
        if(checktime <= 0)
        {
            print("消失了");
            TalkWords.text = null;
            checktime = Show_time;
            miss_text = false;
        }
    }
}
