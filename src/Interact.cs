
/// <summary>
/// 当前互动。从图鉴进入的回到打开图鉴的主界面，从剧情进入的回到剧情。
/// </summary>
public class Interact
{
    private InteractionData currentData;
    /// <summary>
    /// Picks the exit in EndInteract: true returns to the main scene with showType 2, and false
    /// goes back to the story.
    /// </summary>
    private bool isFromGallery;

    public InteractionData CurrentData { get => currentData; }

    public Interact(InteractionData currentData, bool isFromGallery)
    {
        this.currentData = currentData;
        this.isFromGallery = isFromGallery;
    }

    public void EndInteract()
    {
        if (isFromGallery)
        {
            GameFacade.Instance.StartMain(2);
        }
        else
        {
            GameFacade.Instance.StartTalk();
        }
    }
}
