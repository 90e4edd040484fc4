/*
 * Plays configured sounds through a fixed set of named AudioSources and keeps their volumes in
 * step with per-category settings. The constructor seeds every category multiplier at 1. Init must
 * run next to map each AudioType to a child of the "Audio" object; PlayAudio and StopAudio look
 * sources up there. Play records which SoundData each source last played, and Update rescales
 * those sources every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class AudioController: BaseSystem
{
    Dictionary<AudioType, AudioSource> sourceDic;
    /// <summary>
    /// Last SoundData per source, so Update knows which category multiplier applies.
    /// </summary>
    Dictionary<AudioSource, SoundData> playSound;
    public AudioController() {
        CommonData.soundAudio = new Dictionary<SoundType, float>();
        CommonData.soundAudio.Add(SoundType.scene, 1);
        CommonData.soundAudio.Add(SoundType.effect, 1);
        CommonData.soundAudio.Add(SoundType.talk, 1);
        CommonData.soundAudio.Add(SoundType.all, 1);
        playSound = new Dictionary<AudioSource, SoundData>();
    }

    public override void Init()
    {
        base.Init();
        Transform root = GameObject.Find("Audio").transform;

        sourceDic = new Dictionary<AudioType, AudioSource>();
        sourceDic.Add(AudioType.bgm,    root.Find("BGM").GetComponent<AudioSource>());
        sourceDic.Add(AudioType.combat, root.Find("CombatAudio").GetComponent<AudioSource>());
        sourceDic.Add(AudioType.equip,  root.Find("EquipAudio").GetComponent<AudioSource>());
        sourceDic.Add(AudioType.item,   root.Find("ItemAudio").GetComponent<AudioSource>());
        sourceDic.Add(AudioType.talk,   root.Find("TalkAudio").GetComponent<AudioSource>());
        sourceDic.Add(AudioType.sound,  root.Find("SoundAudio").GetComponent<AudioSource>());
        sourceDic.Add(AudioType.cloth,  root.Find("ClothAudio").GetComponent<AudioSource>());
        sourceDic.Add(AudioType.enemy,  root.Find("EnemyAudio").GetComponent<AudioSource>());
        sourceDic.Add(AudioType.interact, root.Find("Interact").GetComponent<AudioSource>());
        sourceDic.Add(AudioType.interactTalk, root.Find("InteractTalk").GetComponent<AudioSource>());
    }

    public void AddAudioUI(int scene) {

        // Groups a scene's UI sound entries by Path + ControlName, the string passed to
        // GameObject.Find, so each control gets one component holding all its entries.
        Dictionary<string, List<SoundAttr>> controDic = new Dictionary<string, List<SoundAttr>>();

        foreach (var item in CommonData.SoundUIDic.Values)
        {
            if (item.Scene == scene) {
                string objectPath = item.Path + item.ControlName;
                if (!controDic.ContainsKey(objectPath))
                {
                    List<SoundAttr> tempList = new List<SoundAttr>();
                    tempList.Add(item);
                    controDic.Add(objectPath, tempList);
                }
                else {
                    controDic[objectPath].Add(item);
                }
            }
        }

        foreach (var item in controDic)
        {
            GameObject controlGo = GameObject.Find(item.Key);
            if (controlGo == null) {
                Debug.LogError("Ui物体 " + item.Key + " 没有找到");
                // A missing control is logged and skipped; the other controls still get their
                // components.
                continue;
            }
            controlGo.AddComponent<UIAudios>().Init(this,item.Value);
        }
    }

    /// <summary>
    /// Unknown sound ids and unmapped types return without touching any source.
    /// </summary>
    public void PlayAudio(AudioType type, int soundId,string path) {
        if (!CommonData.SoundDic.ContainsKey(soundId)) {
            return;
        }
        SoundData soundData = CommonData.SoundDic[soundId];
        if (!sourceDic.ContainsKey(type)) { return; }
        AudioSource source = sourceDic[type];
        Play(source, soundData,path);
    }

    public void Play(AudioSource source, SoundData data,string path="") {
        // The source is stopped before loading, so a clip that fails to load leaves it silent
        // rather than replaying the old clip.
        source.Stop();
        AudioClip clip = FactoryManager.AssetFactory.LoadAudioClip(path + data.Res_name);
        if(clip==null){
            return;
        }
        source.clip = clip;
        // Delay is in seconds, as PlayDelayed expects.
        source.PlayDelayed(data.Delay);
        if (!playSound.ContainsKey(source))
        {
            playSound.Add(source, data);
        }
        else {
            playSound[source] = data;
        }
    }

    public override void Update()
    {
        foreach (var item in playSound.Keys)
        {
            // Unity's overloaded null check skips sources whose objects were destroyed. Example:
            // effect at 0.5 and all at 0.8 give volume 0.4.
            if (item != null) {
                item.volume = CommonData.soundAudio[playSound[item].Type] * CommonData.soundAudio[SoundType.all];
            }
        }
    }

    public void StopAudio(AudioType type) { 
        if (sourceDic.ContainsKey(type)) {
            sourceDic[type].Stop();
        }
    }
}
