/*
 * Central list of Resources paths for popup, character and level prefabs; callers such as Board
 * pass them to Resources.Load, so each string must match a prefab under a Resources folder.
 */
using UnityEngine;
//存储配置类
public class Config : MonoBehaviour
{
    #region--弹窗资源


    public static string GetItemPopup()
    {
        return "popup/GetItemPopup";
    }

    public static string VictoryPopup()
    {
        return "popup/VictoryPopup";
    }

    public static string FailPopup()
    {
        return "popup/FailPopup";
    }

    public static string NovelPopup()
    {
        // The path differs from the method name: the novel popup loads the cardPopup prefab.
        return "popup/cardPopup";
    }

    public static string showChoose()
    {
        return "popup/showChoose";
    }

    public static string showChoose2()
    {
        return "popup/showChoose2";
    }

    public static string talkPopup()
    {
        return "popup/talkPopup";
    }

    public static string codeBoxPopup()
    {
        return "popup/CodeBoxPopup";
    }

    public static string girl()
    {
        return "people/wife";
    }

    public static string LevelGo()
    {
        return "levels/Level";
    }
    #endregion
}
