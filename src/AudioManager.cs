/*
 * Keeps one persistent audio player: the first instance becomes the static instance and survives
 * scene loads, and later copies destroy their GameObject. One-shot effects go through efxSource,
 * while waterSource is started and stopped for a continuous sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{

    //添加一个音效的source
    //添加一个水源的source
    public AudioSource efxSource;
    public AudioSource waterSource;

    public static AudioManager instance = null;

    #region--道具音效部分

    //开门音效
    public AudioClip openDoor;
    //走动音效
    public AudioClip walk;
    //捡纸
    public AudioClip pickPaper;

    //密码正确
    public AudioClip passwordCorrect;

    #endregion
    [Header("Check")]

    public bool playingWalk = false;
    /// <summary>
    /// Cool-down for walkAudio: after a step sound, calls within the next 1.2 seconds are ignored,
    /// so a call every frame yields about one step per 1.2 seconds.
    /// </summary>
    private float delay = 1.2f;


    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    #region--单音乐播放
    public void PlaySingleSound(AudioClip clip)
    {
        efxSource.PlayOneShot(clip);
    }

    public void OpenDoorAudio()
    {
        PlaySingleSound(openDoor);
    }

    public void OpenPassWordAudio()
    {
        PlaySingleSound(passwordCorrect);
    }
    #endregion
    #region--走动音乐
    public void walkAudio()
    {
        if (!playingWalk)
        {
            playingWalk = true;
            PlaySingleSound(walk);
            StartCoroutine(ResetWalkAudio());
        }
    }
    #endregion


    #region--拾起文件音效
    public void pickPaperAudio()
    {
        PlaySingleSound(pickPaper);
    }
    #endregion

    #region--水源音效
    public void playWaterSource()
    {
        waterSource.Play();
    }

    public void stopWaterSource()
    {
        waterSource.Stop();
    }
    #endregion

    #region--Co
    IEnumerator ResetWalkAudio()
    {
        yield return new WaitForSeconds(delay);
        // Clearing the flag here is what lets walkAudio play again; WaitForSeconds uses scaled
        // time, so the cool-down stalls while timeScale is 0.
        playingWalk = false;
    }
    #endregion


}
