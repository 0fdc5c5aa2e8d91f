/*
 * Runs the novel card-ordering panel. Awake marks every name in totalCard as not found and hides
 * all card parts, and checkFind shows the parts whose names Board has recorded. checkResult reads
 * one card name per FrameDad in frameDadList order and, when the names match correctOrder, sets
 * isFinish and loads GameScene_4. The back button hides the panel and unfreezes the player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CardManager : MonoBehaviour
{
    private bool isCorrect = false;

    // 这是 card 上的顺序
    public List<string> correctOrder = new List<string>() { "card1", "card2", "card3" };

    public List<string> totalCard = new List<string>() { "card1", "card2", "card3" };

    public GameObject winGo;

    public Dictionary<string, bool> isFindDic = new Dictionary<string, bool>();

    public bool isFinish = false;

    Board myBoard;

    //存储所有卡片部分，做是否发现逻辑
    [Header("所有的 card part")]
    public List<GameObject> cardPartList = new List<GameObject>();

    //没找到的话，就是认为孔卡片里没有东西
    [Header("按顺序的frameDad")]
    public List<FrameDad> frameDadList = new List<FrameDad>();

    //以上的 list，是为了按顺序检测每个 frame 是否有随机的 card.
    // 如果 frame 没有 card, 则 card 就会意外的出现在最下面，并且不会被检测到。

    //UI操作

    [Header("UI")]
    public Button backButton;

    private void Awake()
    {
        totalCard.ForEach(i =>
        {
            // Indexer assignment, so a repeated name in totalCard just overwrites instead of
            // throwing.
            isFindDic[i] = false;
        });

        foreach (GameObject go in cardPartList)
        {
            go.SetActive(false);
        }
    }

    void Start()
    {
        backButton.onClick.AddListener(backClick);
    }

    //返回按钮
    public void backClick()
    {
        gameObject.SetActive(false);
        if (isFinish)
        {
            print("success");
        }
        // Requires a GameObject named Player with a PlayerMovement component.
        GameObject.Find("Player").GetComponent<PlayerMovement>().playerFreeze = false;
    }


    //初始化 查找
    public void checkFind(List<string> hasFindCard)
    {
        print("check find");
        foreach (GameObject go in cardPartList)
        {
            if (hasFindCard.Contains(go.name))
            {
                go.SetActive(true);
            }
        }
    }

    // 检查是否按顺序排好了
    public void checkResult()
    {
        print("check result");
        List<string> tmpOrder = new List<string>();
        foreach (FrameDad fd in frameDadList)
        {
            if (fd.gameObject.GetComponentInChildren<CardDrag>() == null)
            {
                // Any empty frame ends the check silently, so order is judged only once every
                // frame holds a card.
                return;
            }
            else
            {

                tmpOrder.Add(fd.gameObject.GetComponentInChildren<CardDrag>().gameObject.name);
                print(fd.gameObject.GetComponentInChildren<CardDrag>().gameObject.name);
            }
        }

        print("everything exist");
        for (int i = 0; i < correctOrder.Count; i++)
        {
            // Example: frames holding card2, card1, card3 differ at index 0, so winGo is hidden
            // and no scene loads.
            if (tmpOrder.Count < i || tmpOrder[i] != correctOrder[i])
            {
                print("???");
                print(string.Format(" the value is : {0}", tmpOrder[i]));
                winGo.SetActive(false);
                return;
            }

        }
        isFinish = true;
        // Loaded by name, so GameScene_4 must be in the build settings.
        SceneManager.LoadScene("GameScene_4");
    }
}
