using UnityEngine;

public class BGMChange : MonoBehaviour
{
    public GameObject Cam;
    public AudioClip Warning; //警报声 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Cam must carry an AudioSource. Warning replaces the current clip and starts from the
    /// beginning.
    /// </summary>
    public void Change()
    {
        Cam.GetComponent<AudioSource>().clip = Warning;
        Cam.GetComponent<AudioSource>().Play();
    }
}
