/*
 * Writes a line count into a UI Text, and switches the main camera's AudioSource to m_Audio and
 * plays it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayTarget : MonoBehaviour {
    public Text m_Text;
    public AudioClip m_Audio;

    public void TargetTextDisplay(int lineNumber) {
        m_Text.text = lineNumber.ToString();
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
