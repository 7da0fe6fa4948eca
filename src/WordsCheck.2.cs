using UnityEngine;
using UnityEngine.UI;

public class WordsCheck : MonoBehaviour
{
    //文本内容
    [Header("第一次拼对棋子")]
    public string firstpatch; //第一次判断：拼对形状，玩家开始移动
    [Header("第一次拼错棋子")]
    public string fistmiss;  //第一次判断：拼错形状，玩家移动
    [Header("拼对全部图形")]
    public string win; //游戏胜利
    [Header("拼错全部图形")]
    public string lose; //拼错，游戏输了

    public static string public_win;
    public static string public_lose;

    //是否拼对
    public static bool complete_check = false;

    public static bool firstpatchCheck = false;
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
