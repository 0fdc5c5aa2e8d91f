//道具不允许的操作类型：无，不可操作 (isCanOperate)，不可碰撞 (canItemHitItem)
public enum Not_Allow_Operate_Type
{
    None,
    Operate,
    Hit
}
