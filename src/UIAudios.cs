/*
 * Plays UI sounds for this object through a shared AudioController. Init must run first: it adds
 * its own non-looping AudioSource, notes whether a Button is present, and maps each UISoundType to
 * the SoundData that CommonData.SoundDic holds for its ResId. Pointer enter and click play the
 * Enter or Click sound only on an interactable Button. PlayAudio does nothing before Init or for
 * an unmapped type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIAudios : MonoBehaviour, IPointerEnterHandler,IPointerClickHandler
{
    private AudioSource source;
    public Dictionary<UISoundType, SoundData> clipDic;
    private AudioController controller;
    private bool isButton = false;
    public void Init(AudioController controller,List<SoundAttr> attrs)
    {
        source = gameObject.AddComponent<AudioSource>();
        source.playOnAwake = false;
        source.loop = false;
        IsButton();
        this.controller = controller;
        clipDic = new Dictionary<UISoundType, SoundData>();
        foreach(var a in attrs)
        {
            // When several attrs share a type, the first one whose ResId resolves to data wins.
            // Later attrs of that type are skipped, as are ResIds that are missing or map to null.
            if (!clipDic.ContainsKey(a.Type))
            {
                if (CommonData.SoundDic.ContainsKey(a.ResId))
                {
                    var data = CommonData.SoundDic[a.ResId];
                    if (data != null)
                    {
                        clipDic.Add(a.Type, data);
                        
                    }
                }
            }
        }
    }

    public void IsButton()
    {
        if(GetComponent<Button>()==null)
        {
            isButton = false;
            return;
        }
        isButton = true;
    }

    public void PlayAudio(UISoundType type)
    {
        if(clipDic == null)
        {
            return;
        }
        if (!clipDic.ContainsKey(type))
        {
            return;
        }
        controller.Play(source, clipDic[type], "");
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (isButton)
        {
            if(GetComponent<Button>().interactable)
            PlayAudio(UISoundType.Enter);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(isButton)
        {
            if (GetComponent<Button>().interactable)
                PlayAudio(UISoundType.Click);
        }
    }
}
