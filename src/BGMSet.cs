/*
 * Plays background music by id. Init stores the AudioController, and PlayBgm looks the id up in
 * CommonData.SoundDic and passes the SoundData to that controller together with this object's
 * AudioSource.
 */
using DG.Tweening;
using UnityEngine;


public class BGMSet : MonoBehaviour
{
    public AudioController controller;

    public int mainMenuAudio;//主界面音乐
    public int stageMenuAudio;//关卡界面音乐
    public int historyAudio;
    public void Init(AudioController controller)
    {
        this.controller = controller;
    }

    public void PlayBgm(int audioId)
    {
        // Calls made before Init do nothing, because no controller is stored yet.
        if (controller == null) return;
        if(CommonData.SoundDic.ContainsKey(audioId))
        {
            SoundData soundData = CommonData.SoundDic[audioId];
            controller.Play(GetComponent<AudioSource>(), soundData, "");
        }
        else
        {
            Debug.Log("bgm 不存在");
            return;
        }
    }

}
