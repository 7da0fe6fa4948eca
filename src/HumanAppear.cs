using UnityEngine;

public class HumanAppear : MonoBehaviour
{
    public GameObject barbecueHuman;
    public GameObject parkHuman;
    public GameObject toysHuman;
    // Start is called before the first frame update
    void Start()
    {
        // All three figures start hidden, whatever their state in the scene.
        barbecueHuman.SetActive(false);
        parkHuman.SetActive(false);
        toysHuman.SetActive(false);
    }
}
