/*
 * Start screen: the button plays startAnimation, waits three seconds and loads the main scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
//开始页面
public class GameStart : MonoBehaviour
{
    public Button startButton;
    public Animation startAnimation;
    // Use this for initialization
    void Start()
    {
        startButton.onClick.AddListener(reallyStart);
    }
    //动画设置
    void reallyStart()
    {
        StartCoroutine(startCoroutine());
    }

    IEnumerator startCoroutine()
    {
        startAnimation.Play();
        // Scaled time, so the wait stalls if timeScale is 0; a second click starts another
        // coroutine.
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("main");
    }

}
