/*
 * Drives the software cursor from static state. Awake loads four textures and shows the normal
 * one. Update picks the menu or battle pair from GameFacade's MIsGameing flag and whether the left
 * button is held. currentTexture remembers the last texture applied, so Cursor.SetCursor runs only
 * on a change. SetCursor loads any texture named in the Cursor folder and sets isInteract, which
 * freezes Update until ExitInteract is called.
 */
using UnityEngine;

public class CursorType : MonoBehaviour
{
    /// <summary>
    /// These are static so the static SetCursor and ExitInteract can reach them; Awake fills them,
    /// with the hotspot always at the texture's top-left (0,0).
    /// </summary>
    static Texture2D normalCursor;
    static Texture2D downCursor;

    static Texture2D normalBattleCursor;
    static Texture2D downBattleCursor;

    static Texture2D currentTexture;

    static bool isInteract = false;

    private void Awake()
    {
        normalCursor = FactoryManager.AssetFactory.LoadTexture2D("Cursor/NormalCursor");
        downCursor = FactoryManager.AssetFactory.LoadTexture2D("Cursor/ClickCursor");

        normalBattleCursor = FactoryManager.AssetFactory.LoadTexture2D("Cursor/BattleNormal");
        downBattleCursor = FactoryManager.AssetFactory.LoadTexture2D("Cursor/BattleClick");
        isInteract = false;
        currentTexture = normalCursor;
        Cursor.SetCursor(normalCursor, new Vector2(0,0), CursorMode.ForceSoftware);
    }

    private void Update()
    {
        // While an interaction cursor is shown, the per-frame switching stays off, so the next
        // frame cannot overwrite that cursor.
        if (isInteract)
        {
            return;
        }
        if (!Singleton<GameFacade>.Instance.MIsGameing)
        {
            if (Input.GetMouseButton(0))
            {
                if (currentTexture == downCursor)
                {
                    return;
                }
                currentTexture = downCursor;
                Cursor.SetCursor(currentTexture, new Vector2(0, 0), CursorMode.ForceSoftware);
            }
            else
            {
                if (currentTexture == normalCursor)
                {
                    return;
                }
                currentTexture = normalCursor;
                Cursor.SetCursor(currentTexture, new Vector2(0, 0), CursorMode.ForceSoftware);
            }
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                if (currentTexture == downBattleCursor)
                {
                    return;
                }
                currentTexture = downBattleCursor;
                Cursor.SetCursor(currentTexture, new Vector2(0, 0), CursorMode.ForceSoftware);
            }
            else
            {
                if (currentTexture == normalBattleCursor)
                {
                    return;
                }
                currentTexture = normalBattleCursor;
                Cursor.SetCursor(currentTexture, new Vector2(0, 0), CursorMode.ForceSoftware);
            }
        }
    }

    public static void SetCursor(string cursorName)
    {
        isInteract = true;
        currentTexture = FactoryManager.AssetFactory.LoadTexture2D("Cursor/"+cursorName);
        Cursor.SetCursor(currentTexture, new Vector2(0, 0), CursorMode.ForceSoftware);
    }

    public static void ExitInteract()
    {
        isInteract = false;
        // This shows the menu normal cursor even in battle. On the next frame Update sees that
        // currentTexture differs from the battle texture and switches to it.
        currentTexture = normalCursor;
        Cursor.SetCursor(currentTexture, new Vector2(0, 0), CursorMode.ForceSoftware);
    }
}
