/*
 * Steps through story events for TalkUI: StartEvent picks an event's first line, ReceviceEvent
 * runs each line's command, and each line change plays that line's bgm, voice and sound. Init must
 * run before the first event, since StartEvent fades the BlackBack image it looks up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 剧情控制：选出当前事件(CommonData.talkData)和当前对话(CommonData.talkEvent)，TalkUI负责显示。
/// 战斗或互动之后要继续的事件保存在pendingEvent中，跨场景保留到下次JumpEvent。
/// </summary>
public class TalkController
{
    private int pendingEvent;
    private Image blackBack;

    public void Init()
    {
        blackBack = GameObject.Find("BlackBack").GetComponent<Image>();
    }

    /// <summary>
    /// 开始等待中的事件，没有则开始当前关卡的事件
    /// </summary>
    public void JumpEvent()
    {
        // A pending id of 0 means none, so event id 0 cannot be resumed this way.
        int eventId = pendingEvent != 0 ? pendingEvent : CommonData.level.Data.EventId;
        pendingEvent = 0;
        StartEvent(eventId);
    }

    /// <summary>
    /// 对话指令：0 O 本事件的第num句，1 J 跳到事件num，2 B 战斗后继续事件num，
    /// 3 I 互动num结束后继续其EventEnd事件，4 E 剧情结束
    /// </summary>
    public void ReceviceEvent(int type, int num)
    {
        switch (type)
        {
            case 0:
                // First throws when no line of the current event has this Order; lines are matched
                // by EventId, not by the TalkData id.
                SetTalkEvent(CommonData.TalkEventDic.Values.First(e => e.EventId == CommonData.talkData.EventId && e.Order == num));
                break;
            case 1:
                StartEvent(num);
                break;
            case 2:
                pendingEvent = num;
                GameFacade.Instance.StartFight();
                break;
            case 3:
                // The interaction's EventEnd is stored before StartInteraction runs, so the next
                // JumpEvent resumes there; an unknown num throws from the dictionary index.
                pendingEvent = CommonData.InteractionDic[num].EventEnd;
                GameFacade.Instance.StartInteraction(num, CommonData.level.Data.Enemy, false);
                break;
            case 4:
                GameFacade.Instance.GameEnd(true);
                break;
        }
    }

    public void Release()
    {
        pendingEvent = 0;
        CommonData.talkData = null;
        CommonData.talkEvent = null;
    }

    /// <summary>
    /// 新事件从Order最小的一句开始。黑幕先盖满再淡出，TalkUI等淡出后才显示对话。
    /// </summary>
    private void StartEvent(int eventId)
    {
        CommonData.talkData = CommonData.TalkDic[eventId];
        // Lines are found by the event's EventId and the lowest Order is taken, e.g. orders 3, 1,
        // 2 start at 1; an event with no lines throws.
        SetTalkEvent(CommonData.TalkEventDic.Values.Where(e => e.EventId == CommonData.talkData.EventId).OrderBy(e => e.Order).First());
        blackBack.color = new Color(0, 0, 0, 1);
        blackBack.DOColor(new Color(0, 0, 0, 0), 1f);
    }

    private void SetTalkEvent(TalkEvent talkEvent)
    {
        CommonData.talkEvent = talkEvent;
        GameFacade.Instance.PlayAudio(AudioType.bgm, talkEvent.Bgm);
        GameFacade.Instance.PlayAudio(AudioType.talk, talkEvent.Voice);
        GameFacade.Instance.PlayAudio(AudioType.sound, talkEvent.Sound);
    }
}
