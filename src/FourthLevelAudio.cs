/*
 * Switches the main camera's AudioSource to the finish clip or the fail clip and plays it. Both
 * methods need Camera.main to exist and to carry an AudioSource.
 */
using UnityEngine;

public class FourthLevelAudio : MonoBehaviour {
    public AudioClip m_FinishAudio;
    public AudioClip m_FailAudio;

    public void ChangeFinishMusic() {
        // 找到主相机上挂的 AudioSource
        AudioSource audioSource = Camera.main.GetComponent<AudioSource>();
        audioSource.Pause();
        // 更换音乐文件
        audioSource.clip = m_FinishAudio;
        audioSource.Play();
    }
    public void ChangeFailMusic() {
        // 找到主相机上挂的 AudioSource
        AudioSource audioSource = Camera.main.GetComponent<AudioSource>();
        audioSource.Pause();
        // 更换音乐文件
        audioSource.clip = m_FailAudio;
        audioSource.Play();
    }

}
