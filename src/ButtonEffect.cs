/*
 * Swaps a button Image's sprite between normal, hover and non-interactable looks. Pointer enter
 * shows the hover sprite only while the Button is interactable, and it records isEnter. Update
 * then forces the non-interactable sprite (if one is assigned), or the normal sprite when the
 * pointer is away. Disabling restores the normal sprite.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonEffect : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{

    public Sprite normalSprite;
    public Sprite overSprite;
    public Sprite NotInteractSprite;

    private bool isEnter;
    
    public void OnPointerEnter(PointerEventData eventData)
    {
        if(GetComponent<Button>().interactable)
        GetComponent<Image>().sprite = overSprite;
        isEnter = true;
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        isEnter = false;
    }
    
    public void OnDisable()
    {
        GetComponent<Image>().sprite = normalSprite;
    }

    public void Update()
    {
        if (!GetComponent<Button>().interactable)
        {
            if(NotInteractSprite!=null)
                GetComponent<Image>().sprite = NotInteractSprite;
            return;
        }
        if (!isEnter)
        {
            GetComponent<Image>().sprite = normalSprite;
        }
    }
}
