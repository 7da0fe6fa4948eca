/*
 * Chooses the ending shown in the final scene. Start reads the loss count from DifferentLevel and
 * sets happyEnd true only when that count is zero. On the first Update, GameTag and GameContent
 * turn on the matching tag and content objects and play the content's Show animation. ReturnZero
 * resets the level and loss counters, then loads build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndManager : MonoBehaviour
{
    public static bool happyEnd = true;
    private int defeat_times;
    public GameObject BadTag;
    public GameObject HappyTag;
    public GameObject BadContent;
    public GameObject HappyContent;

    public GameObject happy;
    public GameObject bad;
    private bool stop;
    // Start is called before the first frame update
    void Start()
    {
        happy.SetActive(false);
        bad.SetActive(false);
        defeat_times = DifferentLevel.lose;
        print(defeat_times);
        // happyEnd is static, so this assignment overwrites whatever an earlier scene left in it.
        if(defeat_times != 0) happyEnd = false;
        else happyEnd = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(stop == false)
        {
            GameTag();
            GameContent();
            // stop makes the display run once, on the first frame after Start.
            stop = true;
        }
    }

    private void GameTag()
    {
        if(happyEnd == true)
        {
            HappyTag.SetActive(true);
            BadTag.SetActive(false);
        }
        else
        {
            HappyTag.SetActive(false);
            BadTag.SetActive(true);
        }
    }

    private void GameContent()
    {
        if(happyEnd == true)
        {
            happy.SetActive(true);
            bad.SetActive(false);
            HappyContent.SetActive(true);
            HappyContent.GetComponent<Animation>().Play("Show");
        }
        else
        {
            happy.SetActive(false);
            bad.SetActive(true);
            BadContent.SetActive(true);
            BadContent.GetComponent<Animation>().Play("Show");
        }
    }

    public void ReturnZero()
    {
        DifferentLevel.levelIndex = 0;
        DifferentLevel.lose = 0;
        SceneManager.LoadScene(0);
    }



}
