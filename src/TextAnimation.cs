/*
 * Types out a TextMesh's initial text: after runTime seconds it reveals one more character every
 * fixedTime seconds, and it quits the application 30 seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextAnimation : MonoBehaviour
{
    private TextMesh textMesh;
    private string content;
    private int index = 0;
    public float fixedTime;
    public float runTime;
    private float time = 0;

    IEnumerator thirtySecondsQuit()
    {
        yield return new WaitForSeconds(30); // waits 30 seconds

        print("quit");
        Application.Quit();
    }

    //启动
    void Start()
    {
        textMesh = GetComponent<TextMesh>();
        content = textMesh.text;
        textMesh.text = string.Empty;
        StartCoroutine(thirtySecondsQuit()); // 开启
    }
    //每一帧
    void Update()
    {
        if (runTime > 0)
        {
            runTime -= Time.deltaTime;
            return;
        }
        if (time < fixedTime)
        {
            time += Time.deltaTime;
            return;
        }
        // Example with abc: successive ticks show empty, a, ab, then abc, because index reaches
        // the length and the full text is used from then on.
        string tmpStr = textMesh.text;
        if (index < content.Length)
        {
            tmpStr = content.Substring(0, index);
            index++;
        }
        else
        {
            tmpStr = content;
        }
        textMesh.text = tmpStr;
        time = 0;
    }
}
