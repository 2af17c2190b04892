/*
 * Plays game sound through one persistent instance, AudioManager.Instance. PlayEfm cuts off and
 * reuses the single efm source. PlayEfmMult uses any idle pooled source or adds a new one, so
 * effects overlap. PlayBgm starts a coroutine over bgms that restarts itself. Each entry point
 * returns at once when its flag in GameManager.data is off.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    //声效们
    List<AudioSource> multefm = new List<AudioSource>();


    //bgm list
    public AudioClip[] bgms;

    //currentPlay
    int bgmIndex=0;
    //audio
    public AudioSource bgm;
    public AudioSource efm;

    private void Awake()
    {
        // The first copy becomes Instance and survives scene loads; any later copy destroys its
        // own GameObject.
        if (Instance==null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// 复合播放(不认音频类型，完全并发)
    /// </summary>
    public void PlayEfmMult(string name)
    {

        if (!GameManager.data.efm)
        {
            return;
        }
        //搜索未用到的
        foreach (var item in multefm)
        {
            if (item.isPlaying==false)
            {
                item.clip = Resources.Load<AudioClip>(Const.clipFloder + name);
                item.Play();
                return;
            }
        }

        //没有新建一个
        var temp = gameObject.AddComponent<AudioSource>();
        temp.loop = false;
        temp.playOnAwake = false;
        temp.clip = Resources.Load<AudioClip>(Const.clipFloder + name);
        temp.Play();
        multefm.Add(temp);
    }

    /// <summary>
    /// 播放效果
    /// </summary>
    /// <param name="name"></param>
    public void PlayEfm(string name)
    {
        if (GameManager.data.efm==false)
        {
            return;
        }
        //强制停止
        efm.Stop();
        efm.clip = Resources.Load<AudioClip>(Const.clipFloder + name);
        efm.Play();

    }

    //播放背景音乐
    public void PlayBgm()
    {
        if (GameManager.data.bgm == false)
        {
            return;
        }
        StartCoroutine("PlayNext");
    }

    IEnumerator PlayNext()
    {
        // Wraps after the last clip: with 3 clips the order is 0, 1, 2, 0.
        if (bgmIndex >= bgms.Length)
        {
            bgmIndex = 0;
        }
        bgm.clip = bgms[bgmIndex];
        bgm.Play();
        var temp = bgms[bgmIndex].length;
        bgmIndex++;

        yield return new WaitForSeconds(temp);
        // Checked again after the wait, so turning music off ends the chain once the current clip
        // finishes.
        if (GameManager.data.bgm)
        {
            StartCoroutine("PlayNext");
        }
       

    }

}
