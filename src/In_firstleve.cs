using UnityEngine;

public class In_firstleve : MonoBehaviour
{

    public GameObject HalpTarget;
    public Transform postion11;


    // Start is called before the first frame update
    void Start()
    {
        // Both timers start at Start, so the second spawn comes 30 seconds after start, 10 seconds
        // after the first; each call adds another instance.
        Invoke("show", 20);
        Invoke("show", 30);

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void show()
    {
        Instantiate(HalpTarget, postion11.position, Quaternion.identity);
    }
}
