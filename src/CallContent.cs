using UnityEngine;

public class CallContent : MonoBehaviour
{
    public GameObject CallObj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowCall()
    {
        CallObj.SetActive(true);
    }
}
