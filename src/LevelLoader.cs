using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Holds the level's rules across scenes; LoadLevel reads them from Resources "levels/Level" + level.
/// </summary>
public class LevelLoader : MonoBehaviour
{
    public static LevelLoader instance = null;

    public int level = 1;

    //操作的字典 名字，isAllow
    public List<Dictionary<string, bool>> operateList = new List<Dictionary<string, bool>>();

    //修改逻辑动态操作类型字典 名称，notAllow
    public List<Dictionary<string, Not_Allow_Operate_Type>> changeNotAllowOperateTypeList = new List<Dictionary<string, Not_Allow_Operate_Type>>();

    // 碰撞检测逻辑的内容
    public List<List<string>> itemHitItemList = new List<List<string>>();

    public List<string> always_can_operate_list = new List<string>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    //读取关卡 JSON
    public void LoadLevel()
    {
        TextAsset levelText = Resources.Load<TextAsset>(Config.LevelGo() + level);
        JsonConvert.PopulateObject(levelText.text, this);
    }
}
