using UnityEngine;

public class PlaySounds : MonoBehaviour
{   
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayMusic()
    {
        GameObject.Find("GameManager").GetComponent<AudioController>().KeyDownSound();
    }

}
