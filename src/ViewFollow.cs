using Panda;
using UnityEngine;

/// <summary>
/// Registers itself in Awake so Start calls elsewhere find the camera through
/// Singleton&lt;ViewFollow&gt;.
/// </summary>
public class ViewFollow : MonoBehaviour
{

    void Awake()
    {
        Singleton<ViewFollow>.Instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
