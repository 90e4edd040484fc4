/// <summary>
/// 鼠标操作: the left button this frame (GameFacade.MouseOperation).
/// </summary>
public enum MouseOperationType
{
    None,
    Down,
    Over,
    Up,
}
