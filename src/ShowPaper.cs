using UnityEngine;

public class ShowPaper : MonoBehaviour
{
    public GameObject paper;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Show()
    {
        // paper needs an Animation component containing a clip named ShowPaper.
        paper.GetComponent<Animation>().Play("ShowPaper");
    } 
}
