/// <summary>
/// 声音通道: one AudioSource each (AudioController), in its order.
/// </summary>
public enum AudioType
{
    bgm,
    combat,
    equip,
    item,
    talk,
    sound,
    cloth,
    enemy,
    interact,
    interactTalk,
}
