/*
 * Plays and stops sound clips. Awake publishes this component as the static Instance. playAudio
 * loops a clip loaded from Resources on an AudioSource that it adds once and then reuses. The
 * other methods pick clips from FuChuAudio by index and play or stop them on FCAudio.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreateSounds : MonoBehaviour
{
    public AudioClip[] FuChuAudio;
    public AudioSource FCAudio;
    public static CreateSounds Instance;

    //生成AudioSouce
    private AudioSource _audioSource;

    void Awake()
    {
        Instance = this;
    }


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each frame, copies FCAudio's current clip onto the first AudioSource on this object.
        GetComponent<AudioSource>().clip = FCAudio.clip;

    }

    //使音效开启的两种方式
    public void playAudio()
    {
        if (_audioSource == null)
        {
            _audioSource = gameObject.AddComponent<AudioSource>();
        }
        AudioClip clip = Resources.Load<AudioClip>("arrowDown");
        _audioSource.loop = true;
        _audioSource.clip = clip;
        _audioSource.Play();
    }

    public void StopplayAll()
    {
        // Stop acts on FCAudio itself, so this ends with FCAudio stopped and the last array clip
        // assigned; an empty array does nothing.
        for (int i = 0; i < FuChuAudio.Length; i++)
        {
            FCAudio.clip = FuChuAudio[i];
            FCAudio.Stop();
        }
    }

    public void StopplayOne(int i)
    {
        // i must lie in 0..FuChuAudio.Length-1, or the array access throws.
        FCAudio.clip = FuChuAudio[i];
        FCAudio.Stop();
    }

    public void playLoop(int i)
    {
        FCAudio.clip = FuChuAudio[i];
        FCAudio.loop = true;
        FCAudio.Play();
    }


}
