/*
 * Controls game speed: Start restores normal time, and DoSlowmotion lowers timeScale to
 * slowdownFactor.
 */
using UnityEngine;

public class TimeManager1 : MonoBehaviour
{
    public float slowdownFactor = 0.05f;

    void Start()
    {
        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.05f;
    }

    void Update()
    {
        Debug.Log("TimeScale_VAlue" + Time.timeScale);
    }

    public void DoSlowmotion()
    {
        Time.timeScale = slowdownFactor;
        Debug.Log("slowmotion is callled");
        // With the default factor, the fixed physics step becomes 0.05 × 0.005 = 0.00025 seconds.
        Time.fixedDeltaTime = Time.timeScale * .005f;
    }
}
