//动画当前状态 进入 更新 离开
public enum AnimationTimeState
{
    Enter,
    Update,
    Exit
}
