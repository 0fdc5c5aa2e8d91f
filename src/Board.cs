/*
 * Gates the player's actions for a level. Start copies the operation, item-type change,
 * item-collision and always-allowed lists from LevelLoader, loading the level first if its
 * operation list is empty, then calls env.InitGame. isCanOperate consumes operateList one
 * dictionary per accepted operation, and readyChangeNotAllowOperateType advances the item-type
 * list in step. An operation mapped to false starts the failure sequence. The finish and fail
 * coroutines both swap deadWife for a wife prefab and then show a popup under UICanvas, and found
 * novel parts are collected by name for the card panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Board : MonoBehaviour
{
    #region--完成游戏的操作

    [Header("Test Level")]
    public int level;

    [Header("Init")]
    public Enviroment env;

    //操作的字典 名字，isAllow
    public List<Dictionary<string, bool>> operateList;

    //修改逻辑动态操作类型字典 名称，notAllow
    public List<Dictionary<string, Not_Allow_Operate_Type>> changeNotAllowOperateTypeList;

    // 碰撞检测逻辑的内容
    // 第一个，string 名称 第二个，string 名称
    public List<List<string>> itemHitItemList;

    #endregion

    #region--小说玩法

    [Header("Novel 玩法")]
    public GameObject novelGo;

    public List<string> hasFindNovel = new List<string>();      //有的小说部分
    GameObject deadWife;
    GameObject UIFather;
    Text titleUIText;
    #endregion

    //计数器
    public int counter ;

    public bool rightOperate = true;


    public List<string> alwaysCanOperateList;

    public void Start()
    {
        UIFather = GameObject.Find("UICanvas");
        deadWife = GameObject.Find("deadWife");
        if (LevelLoader.instance.operateList.Count == 0)
        {
            print("LevelLoader operateList is Null");
            print(string.Format(" the value levelLoader is : {0}", LevelLoader.instance.level));
            LevelLoader.instance.LoadLevel();
        }
        //不知道为什么 但是经过以下操作之后就是 OK 的
        operateList = new List<Dictionary<string, bool>>();
        // Copies the list rather than keeping LevelLoader's, so RemoveAt in isCanOperate consumes
        // this copy; the inner dictionaries are the same objects.
        LevelLoader.instance.operateList.ForEach(i =>
        {
            operateList.Add(i);
        });


        //添加 动态改变操作的列表
        changeNotAllowOperateTypeList = new List<Dictionary<string, Not_Allow_Operate_Type>>();
        LevelLoader.instance.changeNotAllowOperateTypeList.ForEach(i =>
        {
            changeNotAllowOperateTypeList.Add(i);
        });


        //添加 碰撞体
        itemHitItemList = new List<List<string>>();
        LevelLoader.instance.itemHitItemList.ForEach(i =>
        {
            itemHitItemList.Add(i);
        });

        //添加 总是可以操作的列表
        alwaysCanOperateList = new List<string>();
        LevelLoader.instance.always_can_operate_list.ForEach(i =>
        {
            alwaysCanOperateList.Add(i);
        });



        env.InitGame();
    }
    //判断是否可对某个道具进行操作
    public bool isCanOperate(string name)
    {

        // Names in the always-allowed list bypass the sequence and consume nothing.
        if (alwaysCanOperateList.Contains(name))
        {
            return true;
        }

        if (operateList.Count > 0)
        {
            // Only the front dictionary is consulted. Example: with [{door:true},{paper:false}],
            // door returns true and pops the front; paper then starts the fail sequence but still
            // returns true and pops; a name missing from the front returns false and leaves the
            // list unchanged.
            Dictionary<string, bool> operateDic = operateList[0];
            print(string.Format(" the value can Operate Dic is : {0}", operateDic));
            if (operateDic.ContainsKey(name))
            {
                if (!operateDic[name])
                {
                    StartFailFinish();
                    rightOperate = false;
                }
                operateList.RemoveAt(0);       //操作成功，那么就消耗了操作字典
                readyChangeNotAllowOperateType();
                return true;
            }
        }
        return false;
    }

    public void readyChangeNotAllowOperateType()
    {
        //这个方法也是服务上面的方法的，因为有些操作之前可能不能操作
        //但是另外的操作之后是可以操作的
        if (changeNotAllowOperateTypeList != null)
        {
            // Needs two entries because the front one is discarded and the next applied, so the
            // list never drops below one entry and the last set of types stays in force.
            if (changeNotAllowOperateTypeList.Count >= 2)
            {
                changeNotAllowOperateTypeList.RemoveAt(0);    //消耗操作要对道具进行同样的改变
                Dictionary<string, Not_Allow_Operate_Type> dic = changeNotAllowOperateTypeList[0];
                foreach (string key in dic.Keys)
                {
                    // Each key must name an active GameObject carrying an Item component.
                    GameObject.Find(key).GetComponent<Item>().notAllowOperateType = dic[key];
                }
            }
        }



    }

    //碰撞检测是否运用了正确的道具
    public bool canItemHitItem(string hit, string hitted)
    {
        // The first two lists are parallel columns of hitter and hit names; a pair matches only at
        // the same index, so with [key, hammer] and [door, glass], key on door is true and key on
        // glass is false.
        List<string> hitList = itemHitItemList[0];
        List<string> hittedList = itemHitItemList[1];
        for (int i = 0; i < hitList.Count; i++)
        {
            if (hitList[i] == hit && hittedList[i] == hitted)
            {
                return true;
            }
        }
        return false;


    }



    #region--关卡成功失败设置
    //开始完成操作
    public void StartFinish()
    {
        StartCoroutine(finishCoroutine());
    }
    //结束动画
    IEnumerator finishCoroutine()
    {
        //销毁一米老婆
        yield return new WaitForSeconds(0.5f);
        Vector3 wifePosition = deadWife.transform.position;
        deadWife.SetActive(false);
        // The wife prefab takes the hidden deadWife's world position and is parented under this
        // board.
        GameObject wifeGo = Instantiate(Resources.Load(Config.girl())) as GameObject;
        wifeGo.transform.SetParent(transform);
        wifeGo.transform.position = wifePosition;

        //这里设置进入下个页面
        print(string.Format(" the fucking level value is : {0}", level));
        yield return new WaitForSeconds(3);

        //图片章节内容
        GameObject popup = Instantiate(Resources.Load(Config.VictoryPopup())) as GameObject;
        // Passing false keeps the popup's prefab local layout relative to the canvas instead of
        // its world position.
        popup.transform.SetParent(UIFather.transform, false);
    }

    //开始 关卡失败
    public void StartFailFinish()
    {
        StartCoroutine(failFinishCoroutine());
    }
    //失败之后的协程程序 直接删除老婆，显示文字，重置到初始界面
    IEnumerator failFinishCoroutine()
    {
        //销毁一米老婆
        yield return new WaitForSeconds(0.5f);
        Vector3 wifePosition = deadWife.transform.position;
        deadWife.SetActive(false);
        GameObject wifeGo = Instantiate(Resources.Load(Config.girl())) as GameObject;
        wifeGo.transform.SetParent(transform);
        wifeGo.transform.position = wifePosition;

        //这里设置进入下个页面
        yield return new WaitForSeconds(2);

        //图片章节内容
        GameObject popup = Instantiate(Resources.Load(Config.FailPopup())) as GameObject;
        popup.transform.SetParent(UIFather.transform, false);

    }
    #endregion

    #region--小说玩法设置
    //给小说部分 完成之后通知小说UI添加小说
    public void registerNovelPart(string name)
    {
        // Duplicates are kept; checkFind only tests membership by GameObject name.
        hasFindNovel.Add(name);
    }

    //通知小说UI
    public void noticeNovelGoInfo()
    {
        print(string.Format(" the value is : {0}", hasFindNovel.Count));
        if (novelGo != null)
        {
            novelGo.GetComponentInChildren<CardManager>().checkFind(hasFindNovel);
        }
    }
    #endregion

}
