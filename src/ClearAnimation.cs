/*
 * Activates the text object at the given index of m_Texts and switches the main camera's music to
 * m_Audio.
 */
using UnityEngine;

public class ClearAnimation : MonoBehaviour
{
    public GameObject[] m_Texts;
    public AudioClip m_Audio;
    public void Animate(int line) {
        m_Texts[line].SetActive(true);
    }

    public void ChangeMusic() {
        // 找到主相机上挂的 AudioSource
        AudioSource audioSource = Camera.main.GetComponent<AudioSource>();
        audioSource.Pause();
        // 更换音乐文件
        audioSource.clip = m_Audio;
        audioSource.Play();
    }
}
