using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Applies the level's first item state when the Board starts.
/// </summary>
public class Enviroment : MonoBehaviour
{
    public void InitGame()
    {
        // Index 0 is the current state; Board applies the later ones after each step.
        Dictionary<string, Not_Allow_Operate_Type> dic = LevelLoader.instance.changeNotAllowOperateTypeList[0];
        foreach (string key in dic.Keys)
        {
            GameObject.Find(key).GetComponent<Item>().notAllowOperateType = dic[key];
        }
    }
}
