using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the scenes, loads "start" and plays one short run through them with
/// a fixed frame step, handing in the user's clicks.
/// </summary>
public static class Program
{
    public const float Step = 0.05f;

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds && !Engine.quit; t += Step)
        {
            Engine.Frame(Step);
        }
    }

    // The scene loads at the end of the first frame and starts in the second.
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Run(2 * Step);
    }

    public static void Click(string button)
    {
        GameObject.Find(button).GetComponent<Button>().onClick.Invoke();
    }

    // Presses the code lock's digit buttons.
    public static void Type(string code)
    {
        foreach (char digit in code)
        {
            GameObject.Find("CodeBox").SendMessage("button" + digit);
        }
    }

    // Presses on the card, drags it onto the target and lets go, as the event system would.
    public static void Drag(string card, string target)
    {
        CardDrag drag = GameObject.Find(card).GetComponent<CardDrag>();
        PointerEventData eventData = new PointerEventData();
        Input.mousePosition = drag.transform.position;
        drag.OnPointerDown(eventData);
        Input.mousePosition = GameObject.Find(target).transform.position;
        drag.OnDrag(eventData);
        drag.OnPointerUp(eventData);
    }

    static void Main()
    {
        Scenes.Register();
        Load("start");
        Click("StartButton");
        // Three seconds to "main", then the lift, the door, the pull-in and the pipe loop.
        Run(22);

        Board board = GameObject.Find("Board").GetComponent<Board>();
        foreach (string item in new[] { "lamp", "drawer", "key" })
        {
            Debug.Log("use " + item + ": " + board.isCanOperate(item));
        }
        Debug.Log("hit key on door: " + board.canItemHitItem("key", "door"));
        Debug.Log("use door: " + board.isCanOperate("door"));

        GameObject.Find("card1").GetComponent<Item>().getNovelPart();
        GameObject.Find("card3").GetComponent<Item>().getNovelPart();
        Click("LockButton");
        Run(Step);
        Type("1984");
        Run(1);

        Click("NovelButton");
        Run(Step);
        Drag("card1", "frame1");
        Drag("card2", "frame2");
        Drag("card3", "frame3");
        Run(Step);

        TextMesh credits = GameObject.Find("Credits").GetComponent<TextMesh>();
        Run(3);
        Input.Press(0);
        Run(60);
        Debug.Log("credits: " + credits.text);
    }
}
