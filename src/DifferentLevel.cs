/*
 * Holds level progress in static fields shared across scenes and spawns the current level. Awake
 * keeps the first instance alive across scene loads and destroys any later duplicate.
 * CreateContent instantiates the prefab at mission_list[levelIndex], or loads build scene 8 once
 * levelIndex reaches 6. With test_mod on, Update overwrites levelIndex with level_test_num every
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DifferentLevel : MonoBehaviour
{
    public static DifferentLevel instance;

    //关卡编号
    public static int levelIndex = 0;

    //失败的关卡数量
    public static int lose = 0;

    //放置现在的关卡
    public List<GameObject> mission_list = new List<GameObject>();

    //调试模式
    [Header("关卡编号：0-5")]
    public int level_test_num;
    [Header("调试模式开关")]
    public bool test_mod;

    private void Awake()
    {
        DontDestroy();
    }



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        print("当前关卡: " + levelIndex);
        print("失败次数：" + lose);

        if (test_mod)
        {
            levelIndex = level_test_num;

        }
    }

    private void DontDestroy()
    {
        if (instance == null)
        {
            instance = this;//实例化该对象
            DontDestroyOnLoad(instance);    //防止创建新的GameManager
        }
        else
        {
            if (instance != this)
            {
                Destroy(this.gameObject);//保证游戏中有且仅有一个该对象的实例
            }
        }
    }

    public void CreateContent()
    {
        if (levelIndex == 6)
        {
            SceneManager.LoadScene(8);

        }
        else
        {
            print(levelIndex);
            // For levelIndex values 0 through 5, mission_list must hold at least levelIndex+1
            // entries.
            Instantiate(mission_list[levelIndex]);
        }
    }


}
