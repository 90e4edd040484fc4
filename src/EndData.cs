/*
 * Read-only record of one ending: its id, the LockChoice map, the LockLevel list, a picture name
 * and the EndEvent id it uses. The map and the list are kept exactly as passed in.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndData
{
    private int id;
    private Dictionary<int, int> lockChoice;
    private List<int> lockLevel;
    private string pic;
    private int endEvent;

    public EndData(int id,Dictionary<int, int> lockChoice,List<int> lockLevel,string pic,int endEvent)
    {
        this.id = id;
        this.lockChoice = lockChoice;
        this.lockLevel = lockLevel;
        this.pic = pic;
        this.endEvent = endEvent;
    }

    public int Id => id;
    public Dictionary<int, int> LockChoice => lockChoice;
    public List<int> LockLevel => lockLevel;
    public int EndEvent => endEvent;
    public string Pic => pic;
}
