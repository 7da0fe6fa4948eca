using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PeopleList : MonoBehaviour
{
    public GameObject List;

    // Start is called before the first frame update
    void Start()
    {
        List.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //打开面板
    public void openWindows()
    {
        List.gameObject.SetActive(true);

    }

    //关闭面板
    public void closeWindows()
    {
        List.gameObject.SetActive(false);
    }

}
