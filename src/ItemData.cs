/*
 * Plain data for items, filled from tables. ItemAttr gives an item its hit points, resource name,
 * sound ids, effect id and list of special ids. ItemEffect gives the damage an item deals to the
 * player. BaseItem plays death and normal hit sounds only when their id is not 0, and deals no
 * player damage when EffectId is missing from CommonData.ItemEffectDic.
 */
using System;
using System.Collections.Generic;



public class ItemAttr
{
    private int id;
    private string name;
    private string content;
    private string res_name;
    private ItemType type;
    private int hp;
    private int effectId;
    private int hit_sound;
    private int dead_sound;//死亡音效
    private int hit_effect;
    /// <summary>
    /// Special ids that BaseItem checks at birth (9005), on a hit (9008) and at death (9001, 9004,
    /// 9006, 9010).
    /// </summary>
    private List<int> special;


    public ItemAttr(int id, string name, string content, string res_name, ItemType type, int hp, int effectId, int hit_sound, int dead_sound, int hit_effect, List<int> special)  
    {
        this.id = id;
        this.name = name;
        this.content = content;
        this.res_name = res_name;
        this.type = type;
        this.hp = hp;
        this.effectId = effectId;
        this.hit_sound = hit_sound;
        this.hit_effect = hit_effect;
        this.special = special;
        this.dead_sound = dead_sound;
    }

  

 

    public int Id { get => id;  }
    public string Name { get => name; }
    public string Content { get => content; }
    public string Res_name { get => res_name; }
    public ItemType Type { get => type; }
    public int Hp { get => hp; }
    public int EffectId { get => effectId; }
    public int Hit_sound { get => hit_sound; }
    public int Hit_effect { get => hit_effect; }
    public List<int> Special { get => special;  }
    public int Dead_sound { get => dead_sound; }
}


/// <summary>
/// Damage is what BaseItem.Destroy subtracts from the player when an item escapes off screen.
/// </summary>
public class ItemEffect
{
    private int id;
    private string content;
    private int damage;

    public ItemEffect(int id, string content, int damage)
    {
        this.id = id;
        this.content = content;
        this.damage = damage;
    }

    public int Id { get => id; }
    public string Content { get => content;  }
    public int Damage { get => damage;  }
}
