/*
 * Base for animations played by AnimationManager, which calls Run once per frame. Run is a small
 * state machine: the first call installs an end event on the clip, calls OnEnter and switches to
 * Update, after which each call checks Complete and calls OnExit. CameraAnimation plays its clip
 * on the manager's Animation through SetClipAndPlay. LiftAnimation adds nothing to
 * CameraAnimation, and SceneAnimation subclasses such as OpenSkyDoor supply their own hooks.
 */
using UnityEngine;

public abstract class ObjectAnimation
{
    //动画剪辑
    public AnimationClip animationClip;
    //属性 动画是否结束
    public bool Complete;

    // 动画管理器
    protected AnimationManager animationManager;
    //构造 动画管理器
    public ObjectAnimation(AnimationManager animationManager)
    {
        this.animationManager = animationManager;
    }

    protected abstract void OnEnter();
    protected abstract void OnExit();
    protected abstract void OnUpdate();

    //动画当前状态
    protected AnimationTimeState state = AnimationTimeState.Enter;

    //执行方法 分配任务
    public void Run()
    {
        switch (state)
        {
            case AnimationTimeState.Enter:
                Enter();
                break;
            case AnimationTimeState.Update:
                Update();
                break;
        }
    }



    //进入
    private void Enter()
    {
        Debug.Log("进入动画");
        AnimationEvent evt = new AnimationEvent();
        evt.time = 12f;

        evt.stringParameter = "OpenDoor";

        evt.functionName = "AnimationComplete";

        // Sets the clip's events rather than adding, so reusing a clip doesn't pile up duplicates.
        animationClip.events = new AnimationEvent[] { evt };
        OnEnter();


        // Switching state last means OnEnter runs only once per animation.
        state = AnimationTimeState.Update;
    }

    //更新
    private void Update()
    {
        // Complete is a public field, so whatever sets it decides when OnExit runs.
        if (Complete)
        {
            Exit();

        }
    }

    //动画结束方法
    private void AnimationComplete()
    {
        Complete = true;
    }

    //离开
    private void Exit()
    {
        OnExit();
    }

}


public abstract class CameraAnimation : ObjectAnimation
{

    public CameraAnimation(AnimationManager animationManager, AnimationClip animationClip) : base(animationManager)
    {
        this.animationClip = animationClip;
    }

    protected override void OnEnter()
    {
        animationManager.SetClipAndPlay(animationClip);
    }

    protected override void OnUpdate()
    {

    }

    protected override void OnExit()
    {
        Debug.Log("离开动画");
    }
}

class LiftAnimation : CameraAnimation
{
    public LiftAnimation(AnimationManager animationManager, AnimationClip animationClip) : base(animationManager, animationClip)
    {

    }

}


public abstract class SceneAnimation : ObjectAnimation
{
    public SceneAnimation(AnimationManager animationManager, AnimationClip animationClip) : base(animationManager)
    {
        this.animationClip = animationClip;
    }
}

public class OpenSkyDoor : SceneAnimation
{
    public OpenSkyDoor(AnimationManager animationManager, AnimationClip animationClip) : base(animationManager, animationClip)
    {
    }

    protected override void OnEnter()
    {

    }

    protected override void OnExit()
    {

    }

    protected override void OnUpdate()
    {

    }
}
