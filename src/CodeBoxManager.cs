using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Code lock with a target code; the button loop in Start has no body, so no button is connected.
/// </summary>
public class CodeBoxManager : MonoBehaviour
{
    public List<Button> numberButton;
    public Text showUIText;


    public string targetCode = "1234";
    public string tmpCode = string.Empty;
    // Use this for initialization
    void Start()
    {
        // Loop body is empty, so buttons have no handlers from here.
        for (int i = 0; i < numberButton.Count; i++)
        {
            
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
