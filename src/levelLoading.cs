using UnityEngine;
using UnityEngine.SceneManagement;

public class levelLoading : MonoBehaviour
{
    public int scene_num;
    public GameObject Mask;

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        Mask = GameObject.Find("Mask");

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Go_To_Game()
    {
        GameObject.Find("GameManager").GetComponent<AudioController>().KeyDownSound();
        Mask.GetComponent<Animation>().Play("fade");
        Destroy(gameObject.transform.parent.gameObject);

    }


}
