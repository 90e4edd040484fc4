/*
 * Immutable sound-table entry. AudioController.Play loads the clip named path plus Res_name and
 * starts it after Delay seconds. Type picks which CommonData.soundAudio multiplier sets the
 * source's volume each frame.
 */
using UnityEngine;

public class SoundData
{
    private int id;
    private string content;
    private string res_name;
    /// <summary>
    /// Must be a key of CommonData.soundAudio, or Update's lookup throws.
    /// </summary>
    private SoundType type;
    private float delay;

    public SoundData(int id, string content, string res_name, SoundType type, float delay)
    {
        this.id = id;
        this.content = content;
        this.res_name = res_name;
        this.type = type;
        this.delay = delay;
    }

    public int Id
    {
        get
        {
            return id;
        }
    }

    public string Content
    {
        get
        {
            return content;
        }
    }

    public string Res_name
    {
        get
        {
            return res_name;
        }
    }

    public SoundType Type
    {
        get
        {
            return type;
        }
    }

    public float Delay
    {
        get
        {
            return delay;
        }
    }
}
