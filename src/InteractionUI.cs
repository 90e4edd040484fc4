/*
 * Shows an interaction screen whose background sprite is loaded from the current interaction's id.
 * Escape turns on the loading screen, and one second later the interaction is ended.
 */
using UnityEngine;
using UnityEngine.UI;

public class InteractionUI : BaseUI
{
    private Image beijing;

    private float returnTime;
    private bool isOver;

    public InteractionUI(UIManager manager):base(manager)
    {

    }

    public override void Init(params object[] args)
    {
        base.Init(args);
        isOver = false;
        returnTime = 0;
        manager.SetLoadActive(false);
        returnTimer = 0;

        beijing = GameObject.Find("BeiJing").GetComponent<Image>();
        beijing.sprite = FactoryManager.AssetFactory.LoadSprite("InteractSprite/" + CommonData.interact.CurrentData.Id);
    }

    /// <summary>
    /// Exit countdown started by Escape. The clamp makes it land exactly on 0, so the equality
    /// check ends the interaction only once.
    /// </summary>
    private float returnTimer;
    public override void Update()
    {
        base.Update();
        if (returnTimer > 0)
        {
            returnTimer = Mathf.Clamp(returnTimer - Time.deltaTime, 0, 2);
            if (returnTimer == 0)
            {
                CommonData.interact.EndInteract();
            }
        }
        // The exit countdown above runs before this early return, so the interaction still ends
        // while the loading screen is up.
        if (manager.IsLoadActive())
        {
            return;
        }
        if (returnTime > 0)
        {
            returnTime -= Time.deltaTime;
            if (returnTime <= 0)
            {
                manager.SetLoadActive(true);
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // A second Escape during the countdown is ignored.
            if (returnTimer != 0)
            {
                return;
            }
            Cursor.visible = true;
            manager.SetLoadActive(true);
            returnTimer = 1;
        }
    }
}
