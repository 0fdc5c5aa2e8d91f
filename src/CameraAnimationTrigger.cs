/*
 * Enqueues a LiftAnimation for its clip on the AnimationManager found on the ViewFollow object;
 * with TriggerType.Single, canCreateAnimation is cleared so later calls enqueue nothing.
 */
using UnityEngine;

public class CameraAnimationTrigger : AnimationTrigger
{


    protected override void CreateAnimation()
    {
        Debug.Log("创建摄影机动画");
        if (canCreateAnimation)
        {
            Debug.Log("获取动画管理器");
            AnimationManager am = Singleton<ViewFollow>.Instance.transform.GetComponent<AnimationManager>();
            
            Debug.Log("载入抬起动画");
            am.Enqueue(new LiftAnimation(am, AnimationClip));

            if (TT == TriggerType.Single)
            {
                canCreateAnimation = false;
            }
        }
    }
}
