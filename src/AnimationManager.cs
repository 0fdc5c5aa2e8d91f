/*
 * Runs queued ObjectAnimation instances one at a time and chains follow-up clips through animation
 * events. Each frame, Update either pulls the next animation from the queue or drives the current
 * one with Run until its Complete flag is set, then clears it. A dequeued animation therefore
 * starts one frame after it is taken off the queue. Camera animations call back into
 * SetClipAndPlay to play on this object's Animation component. The clip events they install name
 * AnimationComplete, which picks the next clip from the event's string parameter: OpenDoor, then
 * LoopUpper, then Loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Panda;
public class AnimationManager : MonoBehaviour
{

    private Queue<ObjectAnimation> animations = new Queue<ObjectAnimation>();
    public Queue<ObjectAnimation> Animations
    {
        get
        {
            return animations;
        }
    }

    private ObjectAnimation currentAnimation;

    //动画组件
    private Animation Animation;

    //动画列表
    public AnimationClip anim2;
    public AnimationClip anim3;
    public AnimationClip anim4;

    // Use this for initialization
    void Start()
    {
        // Restores normal time, since the code box popup sets timeScale to 0 while it is open.
        Time.timeScale = 1;
        //设置实例
        Singleton<AnimationManager>.Instance = this;

        //获取动画
        Animation = GetComponent<Animation>();

    }

    // Update is called once per frame
    void Update()
    {
        if (currentAnimation == null)
        {
            if (Animations.Count > 0)
            {
                Debug.Log("提取动画");
                currentAnimation = Animations.Dequeue();
            }
        }
        else
        {
            // Complete is checked before Run, so a finished animation is dropped without being run
            // again that frame.
            if (currentAnimation.Complete)
            {
                currentAnimation = null;
            }
            else
            {
                currentAnimation.Run();
            }
        }
    }



    internal void Enqueue(ObjectAnimation animation)
    {
        Debug.Log("载入动画" + animation.animationClip.name);
        animations.Enqueue(animation);
    }

    //设置剪辑并播放
    internal void SetClipAndPlay(AnimationClip animationClip)
    {
        Animation.clip = animationClip;
        Animation.Play();
    }


    //动画结束调用方法
    public void AnimationComplete()
    {
        // Expects the clip currently assigned to this Animation to carry at least one event; the
        // first event's string parameter selects the branch.
        string funcPara = Animation.clip.events[0].stringParameter;
        Debug.Log("动画事件 参数" + funcPara);
        if (funcPara == "OpenDoor")
        {
            Debug.Log("进入开门动画");
            Animation spritesAnimation = GameObject.Find("SpritesParent").GetComponent<Animation>();

            spritesAnimation.clip = anim2;
            AnimationEvent evt = new AnimationEvent();
            evt.time = anim2.length;
            evt.stringParameter = "LoopUpper";
            evt.functionName = "AnimationComplete";
            // Sets the clip's events rather than adding, so a second run doesn't fire the event twice.
            spritesAnimation.clip.events = new AnimationEvent[] { evt };
            spritesAnimation.Play();

        }
        else if (funcPara == "LoopUpper")
        {
            Debug.Log("进入拉近动画");
            Animation cameraAnimation = Singleton<ViewFollow>.Instance.GetComponent<Animation>();
            AnimationEvent evt = new AnimationEvent();
            evt.time = anim3.length;
            evt.stringParameter = "Loop";
            evt.functionName = "AnimationComplete";
            anim3.events = new AnimationEvent[] { evt };
            cameraAnimation.clip = anim3;
            cameraAnimation.Play();
        }
        else if (funcPara == "Loop")
        {
            Debug.Log("开启刷油管动画");
            Animation spritesAnimation = GameObject.Find("SpritesParent").GetComponent<Animation>();
            spritesAnimation.clip = anim4;
            AnimationEvent evt = new AnimationEvent();
            evt.time = anim4.length;
            // No branch here matches this parameter, so the chain ends after anim4.
            evt.stringParameter = "无限刷油管结束";
            evt.functionName = "AnimationComplete";
            spritesAnimation.clip.events = new AnimationEvent[] { evt };
            spritesAnimation.Play();
        }

    }

}
