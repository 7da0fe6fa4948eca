using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public GameObject game_menu;

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        game_menu.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Pause_Game()
    {
        Time.timeScale = 0;
        game_menu.SetActive(true);
    }

    public void Continue_Game()
    {
        Time.timeScale = 1;
        game_menu.SetActive(false);
    }

    public void Return_Start()
    {
        SceneManager.LoadScene(0);
    }
}
