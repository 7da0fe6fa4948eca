/*
 * Plays short sound clips through one AudioSource on the same GameObject, which Start looks up.
 * Each public method pauses any clip still playing, loads its own assigned clip and starts
 * playback, so a new call cuts off the previous sound. Start must have run before any of these
 * methods is called, because they all use the source.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
    public AudioSource m_AudioSource;
    public AudioClip m_KeyDown;
    public AudioClip m_FirstLevel;
    public AudioClip m_SecondLevel;
    public AudioClip m_ThirdLevel;
    public AudioClip m_SixthLevel;

    // Use this for initialization
    void Start () {
        // Replaces any source assigned in the Inspector with the AudioSource on this GameObject,
        // so the field ends up null if the object has none.
        m_AudioSource = this.GetComponent<AudioSource>();
    }

    public void KeyDownSound()
    {
        if (m_AudioSource.isPlaying)
        {
            m_AudioSource.Pause();
        }
        m_AudioSource.clip = m_KeyDown;
        m_AudioSource.Play();
    }
    public void FirstLevelAudio()
    {
        if (m_AudioSource.isPlaying)
        {
            m_AudioSource.Pause();
        }
        m_AudioSource.clip = m_FirstLevel;
        m_AudioSource.Play();
    }
    public void SecondLevelAudio()
    {
        if (m_AudioSource.isPlaying)
        {
            m_AudioSource.Pause();
        }
        m_AudioSource.clip = m_SecondLevel;
        m_AudioSource.Play();
    }
    public void ThirdLevelAudio()
    {
        if (m_AudioSource.isPlaying)
        {
            m_AudioSource.Pause();
        }
        m_AudioSource.clip = m_ThirdLevel;
        m_AudioSource.Play();
    }

    public void SixthLevelAudio()
    {
        if (m_AudioSource.isPlaying)
        {
            m_AudioSource.Pause();
        }
        m_AudioSource.clip = m_SixthLevel;
        m_AudioSource.Play();
    }
}
