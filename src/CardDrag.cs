/*
 * Lets a story card be dragged between frame slots. Pointer down shrinks the card, records whether
 * it came from a FrameDad slot, lifts it under frameFather and saves its world position; dragging
 * follows the mouse at z 0. On release, a 2D raycast at the mouse point picks a FrameDad, any card
 * already there is sent back to the dragged card's origin via exchangeCard, and the dragged card
 * snaps into the slot. CardManager.checkResult runs after every release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CardDrag : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{

    [SerializeField]
    GameObject frameFather;


    // 点击之前的位置
    Vector3 tmpLocation;
    //看看是否是原来就在抽屉里面的
    bool isFromFrame = false;
    //如果是原来在抽屉里面是哪个抽屉呢
    GameObject fromFrameGo;

    // Use this for initialization
    void Start()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        //缩放效果
        transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        if (transform.GetComponentInParent<FrameDad>() != null)
        {
            isFromFrame = true;
            fromFrameGo = transform.GetComponentInParent<FrameDad>().gameObject;
        }
        else
        {
            isFromFrame = false;
        }
        // Setting parent keeps world position, so tmpLocation below is still where the card sat
        // before the drag.
        transform.parent = frameFather.transform;    //动态寻找牌的父类
        tmpLocation = transform.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        transform.localScale = new Vector3(1, 1, 1);

        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);  //unity 屏幕坐标转化为世界坐标 
        RaycastHit2D hit = Physics2D.Raycast(new Vector3(worldPoint.x, worldPoint.y, 0), new Vector3(0, 0, 1));
        //射线检查碰撞的物体
        if (hit.collider != null)
        {
            print("~~~ catch collider");
            if (hit.collider.gameObject.GetComponent<FrameDad>() != null)  //射线煽到的是透明覆盖层
            {
                print("~~ catch frame Dad ");
                if (hit.collider.gameObject.transform.GetComponentInChildren<CardDrag>() != null)
                {
                    // Swap: the occupant goes to tmpLocation, under the old slot when the drag
                    // began in one, else under frameFather.
                    hit.collider.gameObject.transform.GetComponentInChildren<CardDrag>().exchangeCard(tmpLocation, isFromFrame, fromFrameGo);
                }
                transform.parent = hit.collider.gameObject.transform;      //添加射线获得的物体为父物体
                gameObject.transform.localPosition = Vector3.zero;
            }

        }
        frameFather.GetComponent<CardManager>().checkResult();
    }


    public void OnDrag(PointerEventData eventData)
    {
        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);  //unity 屏幕坐标转化为世界坐标 
        transform.position = new Vector3(worldPoint.x, worldPoint.y, 0);
        // Re-zeroes local z after setting the world position, since the parent may not sit at z 0.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);       //运动不算z坐标
    }


    // 小说之间的交换操作
    public void exchangeCard(Vector3 inputLocation, bool isFromFrame = false, GameObject fromFrameGo = null)
    {
        if (isFromFrame)
        {
            transform.parent = fromFrameGo.transform;
        }
        else
        {
            transform.parent = frameFather.transform;    //无fram无需热备份
        }

        transform.position = inputLocation;
    }
}
