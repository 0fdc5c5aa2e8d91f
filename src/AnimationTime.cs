using UnityEngine;

/// <summary>
/// Plays the clip once after time seconds counted down on scaled time.
/// </summary>
public class AnimationTime : MonoBehaviour
{

    private Animation anim;

    public float time;

    public AnimationClip clip;

    bool isRun = false;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps going down after the clip starts; with timeScale 0 it never reaches zero.
        time -= Time.deltaTime;
        if (time < 0.0f && !isRun)
        {

            AnimationEvent clipEnd = new AnimationEvent();
            clipEnd.time = clip.length;
            clipEnd.functionName = "OnAnimationComplete";
            // Sets the shared clip's end event, calling OnAnimationComplete on this object.
            clip.events = new AnimationEvent[] { clipEnd };
            anim.clip = clip;
            anim.Play();
            isRun = true;
        }
    }

    void OnAnimationComplete()
    {
        Debug.LogWarning("当前时间 " + time + " 脚本被删除 " + clip.name + " 动画结束");
    }
}
