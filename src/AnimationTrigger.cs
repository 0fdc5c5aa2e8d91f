/*
 * Base for triggers that enqueue an animation through CreateAnimation, which runs only from Start
 * via CheckTrigger while canTrigger, initially true, holds. The 2D trigger callbacks only flip
 * canTrigger when the other object's name equals TriggerObjectNmae; they do not call
 * CreateAnimation themselves.
 */
using UnityEngine;

public abstract class AnimationTrigger : MonoBehaviour
{
    //类型 可重复 单次
    public TriggerType TT;
    //动画剪辑
    public AnimationClip AnimationClip;
    //触发对象
    public string TriggerObjectNmae;

    //创建动画
    protected abstract void CreateAnimation();

    protected bool canCreateAnimation = true;
    protected bool canTrigger = true;

    private void Start()
    {
        CheckTrigger();
    }

    private void CheckTrigger()
    {
        if (canTrigger)
        {
            CreateAnimation();
        }
    }
    //触发动画
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == TriggerObjectNmae)
        {
            canTrigger = true;
        }

    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == TriggerObjectNmae)
        {
            canTrigger = false;
        }
    }
}
