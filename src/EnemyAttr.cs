/*
 * Holds one enemy table row, set once by its constructor and read only through getters. Enemy
 * finds its scene object by Res_name and builds a ClothPoint for each cloth row whose Broke_id is
 * in Hit_point_group; ClothPoint reads the sound and effect ids when a point is hit or broken.
 */
using System.Collections.Generic;

/// <summary>
/// Read-only enemy row. Res_name is the enemy's scene object; Hit_point_group lists the Broke_id of
/// its cloth points.
/// </summary>
public class EnemyAttr
{
    private int id;
    private string name;
    private string content;
    private string res_name;
    /// <summary>
    /// Kept as the same list object the constructor received, so later changes to the caller's list
    /// show through Hit_point_group.
    /// </summary>
    private List<int> hit_point_group;
    private int dead_sound;
    private int hit_sound;
    private int broke_sound;
    private int hit_effect;
    private int broke_effect;

    public EnemyAttr(int id, string name, string content, string res_name, List<int> hit_point_group, int dead_sound, int hit_sound, int broke_sound, int hit_effect, int broke_effect)
    {
        this.id = id;
        this.name = name;
        this.content = content;
        this.res_name = res_name;
        this.hit_point_group = hit_point_group;
        this.dead_sound = dead_sound;
        this.hit_sound = hit_sound;
        this.broke_sound = broke_sound;
        this.hit_effect = hit_effect;
        this.broke_effect = broke_effect;
    }

    public int Id { get => id; }
    public string Name { get => name; }
    public string Content { get => content; }
    public string Res_name { get => res_name; }
    public List<int> Hit_point_group { get => hit_point_group; }
    public int Dead_sound { get => dead_sound; }
    public int Hit_sound { get => hit_sound; }
    public int Broke_sound { get => broke_sound; }
    public int Hit_effect { get => hit_effect; }
    public int Broke_effect { get => broke_effect; }
}
