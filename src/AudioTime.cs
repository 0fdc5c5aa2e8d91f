using UnityEngine;

/// <summary>
/// Plays AC once after time seconds of scaled time.
/// </summary>
public class AudioTime : MonoBehaviour
{
    public AudioClip AC;
    public float time;
    bool isRun = false;
     private AudioSource AS = null;


    // Use this for initialization
    void Start()
    {
        AS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

        time -= Time.deltaTime;
        // isRun makes the sound play once, even though time keeps falling below zero.
        if (time < 0.0f && !isRun)
        {
            AS.clip = AC;
            AS.Play();
            isRun = true;

        }
    }
}
