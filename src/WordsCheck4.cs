using UnityEngine;

public class WordsCheck4 : MonoBehaviour
{
    [Header("4个都正确拨号")]
    public string win;
    [Header("没有正确拨号")]
    public string lose;

    public static string public_win;
    public static string public_lose;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        public_win = win;
        public_lose = lose;
    }
}
