using UnityEngine;

/// <summary>
/// An item of the level; a paper item is named after the card it yields.
/// </summary>
public class Item : MonoBehaviour
{
    //当前不允许的操作类型
    public Not_Allow_Operate_Type notAllowOperateType;

    //找到小说部分 通知Board
    public void getNovelPart()
    {
        GameObject.Find("Board").GetComponent<Board>().registerNovelPart(name);
    }
}
