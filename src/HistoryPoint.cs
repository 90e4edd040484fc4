/*
 * Forwards pointer enter, exit and click on this object to HistoryUI along with the enemy id; Init
 * must run before any pointer event, because historyUI is null until then.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 图鉴中已见过的boss，把鼠标移入、移出和点击交给HistoryUI。
/// </summary>
public class HistoryPoint : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    private HistoryUI historyUI;
    private int enemyId;

    public void Init(HistoryUI historyUI, int enemyId)
    {
        this.historyUI = historyUI;
        this.enemyId = enemyId;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        historyUI.EnterObject(enemyId);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        historyUI.ExitObject(enemyId);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        historyUI.ClickObject(enemyId);
    }
}
