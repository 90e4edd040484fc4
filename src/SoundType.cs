/// <summary>
/// 音量类别. Table codes 1-3 as AttrFactory.GetSoundType maps them (4 is also effect); all is the
/// master volume, never a table code.
/// </summary>
public enum SoundType
{
    none = 0,
    scene = 1,
    effect = 2,
    talk = 3,
    all = 4,
}
