using UnityEngine;

/// <summary>
/// Logs scaled time since start each frame, and marks the moment of a left click.
/// </summary>
public class TimeTime : MonoBehaviour
{
    private float time = 0;
    // Use this for initialization
    void Start()
    {
        // Restores time in case an earlier scene left it paused.
        Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        Debug.Log(time);
        if (Input.GetMouseButtonDown(0))
        {
            Debug.LogWarning("注意此处 时间 " + time);
        }
    }
}
