/*
 * Drives the transition screen between levels: it loads the next scene, returns to scene 1, or
 * writes the level's result text. Show_Text reads the static win flag and
 * DifferentLevel.levelIndex to pick the public_win or public_lose string of the matching
 * WordsCheck class, then resets win to true. CompleteGame.NextLevel counts a loss only if win is
 * already false when it runs, so a loss has to be flagged before that call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MaskChange : MonoBehaviour
{
    public static bool win = true;

    // Start is called before the first frame update
    public Text Result_Text;
    void Start()
    {
        print("go");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Destroyself()
    {
        // The scene index is levelIndex plus 2; for example, levelIndex 3 loads build scene 5.
        SceneManager.LoadScene(DifferentLevel.levelIndex+2);
    }

    public void Turn_To_Loading()
    {
        SceneManager.LoadScene(1);
    }

    public void Show_Text()
    {
        

        if (win)//如果游戏胜利
        {
            print(DifferentLevel.levelIndex+" :胜利！");
            // levelIndex values outside 1..6 match no branch, so Result_Text keeps its previous
            // text.
            if (DifferentLevel.levelIndex == 1)
            {
                Result_Text.text = WordsCheck.public_win;
            }
            else if (DifferentLevel.levelIndex == 2)
            {
                Result_Text.text = WordsCheck2.public_win;
            }
            else if (DifferentLevel.levelIndex == 3)
            {
                Result_Text.text = WordsCheck3.public_win;
            }
            else if (DifferentLevel.levelIndex == 4)
            {
                Result_Text.text = WordsCheck4.public_win;
            }
            else if (DifferentLevel.levelIndex == 5)
            {
                Result_Text.text = WordsCheck5.public_win;
            }
            else if (DifferentLevel.levelIndex == 6)
            {
                Result_Text.text = WordsCheck6.public_win;
            }
        }
        else
        {
            print(DifferentLevel.levelIndex + " :失败！");
            if (DifferentLevel.levelIndex == 1)
            {
                Result_Text.text = WordsCheck.public_lose;
            }
            else if (DifferentLevel.levelIndex == 2)
            {
                Result_Text.text = WordsCheck2.public_lose;
            }
            else if (DifferentLevel.levelIndex == 3)
            {
                Result_Text.text = WordsCheck3.public_lose;
            }
            else if (DifferentLevel.levelIndex == 4)
            {
                Result_Text.text = WordsCheck4.public_lose;
            }
            else if (DifferentLevel.levelIndex == 5)
            {
                Result_Text.text = WordsCheck5.public_lose;
            }
            else if (DifferentLevel.levelIndex == 6)
            {
                Result_Text.text = WordsCheck6.public_lose;
            }

        }
        // The flag is reset so that the next level counts as a win until something sets it to
        // false.
        win = true;
    }
}
