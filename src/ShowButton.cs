using UnityEngine;

public class ShowButton : MonoBehaviour
{
    public GameObject ReturnButton;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// This only enables ReturnButton; nothing in this class hides it again.
    /// </summary>
    public void ShowB()
    {
        print("SHow");
        ReturnButton.SetActive(true);
    }
}
