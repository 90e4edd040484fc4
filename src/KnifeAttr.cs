/*
 * Holds one knife table row, set once by its constructor. BaseKnife uses the three sp values for
 * its meter, Player picks the drawer by Type and sets the line prefab from Blade_name, and
 * KnifeEvent damages an item by Attack only when Target holds that item's type.
 */
using System.Collections.Generic;

/// <summary>
/// Read-only knife row. Target lists the item types it hits; Blade_name names its effect prefab and
/// line.
/// </summary>
public class KnifeAttr
{
    private int id;
    private string name;
    private string content;
    private KnifeType type;
    private int attack;
    private int blade_sp;
    private int reply_sp;
    /// <summary>
    /// Each stroke subtracts this from the current sp, clamped at 0; with Blade_sp 100 and
    /// Consume_sp 30, three strokes leave 10, and IsCanUse then turns false.
    /// </summary>
    private int consume_sp;
    private List<ItemType> target;
    private List<int> effect;
    private string blade_name;
    private int blade_sound;

    public KnifeAttr(int id, string name, string content, KnifeType type, int attack, int blade_sp, int reply_sp, int consume_sp, List<ItemType> target, List<int> effect, string blade_name, int blade_sound)
    {
        this.id = id;
        this.name = name;
        this.content = content;
        this.type = type;
        this.attack = attack;
        this.blade_sp = blade_sp;
        this.reply_sp = reply_sp;
        this.consume_sp = consume_sp;
        this.target = target;
        this.effect = effect;
        this.blade_name = blade_name;
        this.blade_sound = blade_sound;
    }

    public int Id { get => id; }
    public string Name { get => name; }
    public string Content { get => content; }
    public KnifeType Type { get => type; }
    public int Attack { get => attack; }
    /// <summary>
    /// 刀气上限
    /// </summary>
    public int Blade_sp { get => blade_sp; }
    /// <summary>
    /// 每秒刀气恢复
    /// </summary>
    public int Reply_sp { get => reply_sp; }
    public int Consume_sp { get => consume_sp; }
    public List<ItemType> Target { get => target; }
    public List<int> Effect { get => effect; }
    public string Blade_name { get => blade_name; }
    public int Blade_sound { get => blade_sound; }
}
