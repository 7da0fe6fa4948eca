/*
 * On start, asks the persistent GameManager's DifferentLevel component to spawn the current
 * level's content.
 */
using UnityEngine;

public class CreateLevelContent : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("GameManager").GetComponent<DifferentLevel>().CreateContent();
    }

    void Update()
    {
        
    }
}
