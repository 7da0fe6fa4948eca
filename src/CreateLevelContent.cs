using UnityEngine;

public class CreateLevelContent : MonoBehaviour
{
    void Start()
    {
        GameObject gameManager = GameObject.Find("GameManager");
        DifferentLevel levelManager = gameManager.GetComponent<DifferentLevel>();
        levelManager.CreateContent();
    }

    void Update()
    {
        
    }
}
