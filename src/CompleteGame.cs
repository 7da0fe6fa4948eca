/*
 * Ends a level in the play scene: WinGame and DefeatGame stop the main camera's AudioSource and
 * hide PlayZone, then a win goes on through NextLevel while a defeat shows loseObj. NextLevel
 * advances the shared DifferentLevel.levelIndex, counts a loss in DifferentLevel.lose when
 * MaskChange.win is false, and plays the fade animation. Start must run first so that Cam is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CompleteGame : MonoBehaviour
{
    public GameObject fadeObj;
    public GameObject loseObj;
    public GameObject PlayZone;
    public Text FinalWords;
    public string Anim_name = "appear"; //动画名字

    private GameObject Cam;

    // Start is called before the first frame update
    void Start()
    {
        loseObj.SetActive(false);
        fadeObj.SetActive(false);
        Cam = Camera.main.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void NextLevel()
    {
        DifferentLevel.levelIndex++;
        if(MaskChange.win==false)
        {
            DifferentLevel.lose++;
            
        }        

        fadeObj.SetActive(true);
        fadeObj.GetComponent<Animation>().Play(Anim_name);
        

    }

    public void DefeatGame()
    {
        Cam.GetComponent<AudioSource>().Stop();
        PlayZone.SetActive(false);
        loseObj.SetActive(true);

    }

    public void WinGame()
    {
        Cam.GetComponent<AudioSource>().Stop();
        
        PlayZone.SetActive(false);
        NextLevel();
        
    }

    public void DefeatGame_Replay()
    {
        // Reloads the active scene by its build index, so the level is replayed and levelIndex is
        // left unchanged.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
