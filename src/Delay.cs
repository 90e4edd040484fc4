/*
 * Deactivates the object and its children on Start, and schedules DelayFunc to reactivate them
 * delayTime seconds later.
 */
using UnityEngine;

public class Delay : MonoBehaviour
{
    public float delayTime = 1;
    private void Start()
    {
        gameObject.SetActiveRecursively(false);
        Invoke("DelayFunc",delayTime);
        
    }

    void DelayFunc()
	{
        gameObject.SetActiveRecursively(true);
    }
}
