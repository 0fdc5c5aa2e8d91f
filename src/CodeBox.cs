/*
 * Four-digit keypad popup for an item. Start pauses the game by setting timeScale to 0, but Update
 * still runs at timeScale 0. Once four digits are in, Update opens the box and calls
 * myItem.getNovelPart when the code is in passWordList, or clears the entry otherwise. The button
 * methods append a digit to pwin and an asterisk to codeText, and the star objects mirror the
 * digit count. Closing restores timeScale.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using System;

public class CodeBox : MonoBehaviour
{

    #region--操作界面

    [Header("UI")]
    public Button close;
    public Text codeText;

    public List<GameObject> starGoList = new List<GameObject>();

    public Item myItem;

    #endregion

    #region--逻辑处理

    string pw = "1234";   //定义判断密码字符串    
    //是否正确
    public List<string> passWordList = new List<string>(){
        "1984",
        "9148",
        "4819",
        "8419",
        "9841",
        "9481"
    };
    string pwin;   //存输入的是什么
    int i = 0;      //计数器
    public bool isWin = false;   //密码是否正确
    #endregion

    void Start()
    {
        Time.timeScale = 0f;
        close.onClick.AddListener(destroySelf);
    }

    void destroySelf()
    {
        AudioManager.instance.OpenPassWordAudio();
        Time.timeScale = 1;
        gameObject.SetActive(false);
        Destroy(gameObject, 0.2f);
    }

    void Update()
    {
        // Checked once per frame, so i can pass 4 when two buttons register in the same frame; the
        // else-if resets that case.
        if (i == 4)    //还要判断密码是否正确
        {
            if (passWordList.Contains(pwin))
            {
                //这个 if 决定你操作成功后，要跳什么场景或画面
                isWin = true;
                codeText.text = "Open";
                // destroySelf deactivates this object, so Update does not run again on the
                // accepted code.
                destroySelf();
                myItem.getNovelPart();
                Debug.Log("Open");
            }
            else
            {
                // A wrong code such as 1234, which is not in passWordList, clears the entry for
                // another try.
                pwin = string.Empty;
                codeText.text = string.Empty;
                i = 0;
            }
        }
        else if (i > 4)
        {
            pwin = string.Empty;
            i = 0;
            codeText.text = string.Empty;
        }

        starGoList.ForEach(x =>
            x.SetActive(false)
        );
        // i is at most 4 here after the resets above, so starGoList needs at least four entries.
        for (int count = 0; count < i; count++)
        {
            starGoList[count].SetActive(true);
        }
    }

    public void button0()
    {
        pwin += '0';
        i++;
        codeText.text += '*';
    }

    public void button1()
    {
        pwin += '1';
        i++;
        codeText.text += '*';
    }

    public void button2()
    {
        pwin += '2';
        i++;
        codeText.text += '*';
    }

    public void button3()
    {
        pwin += '3';
        i++;
        codeText.text += '*';
    }

    public void button4()
    {
        pwin += '4';
        i++;
        codeText.text += '*';
    }

    public void button5()
    {
        pwin += '5';
        i++;
        codeText.text += '*';
    }

    public void button6()
    {
        pwin += '6';
        i++;
        codeText.text += '*';
    }

    public void button7()
    {
        pwin += '7';
        i++;
        codeText.text += '*';
    }

    public void button8()
    {
        pwin += '8';
        i++;
        codeText.text += '*';
    }

    public void button9()
    {
        pwin += '9';
        i++;
        codeText.text += '*';
    }

}
