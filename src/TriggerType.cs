//触发类型 可重复 单次
public enum TriggerType
{
    Repeat,
    Single
}
