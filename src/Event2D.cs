/*
 * Reports through IsEnterByKnife whether a 2D trigger collider tagged Knife, such as a drawn swipe
 * line, overlaps this object. Every stay callback sets the flag, and an exit clears it.
 */
using UnityEngine;

public class Event2D : MonoBehaviour
{
    private bool isEnterByKnife;
    public bool IsEnterByKnife
    {
        get { return isEnterByKnife; }
    }
    public void Start()
    {
        isEnterByKnife = false;
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Knife")
        {
            isEnterByKnife = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Knife")
        {
            isEnterByKnife = false;
        }
    }
}
