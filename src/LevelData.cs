/*
 * Read-only record of one level from the level table. It holds its name, content and unlock text,
 * Enemy, background, level number, camera lens id, event and interaction ids, knife and hit end
 * values, music id, and three reward lists: first clear, repeat clear and failure. Values are
 * stored as passed in and never changed.
 */
using System.Collections.Generic;




public class LevelData
{
    private int id;
    private string name;
    private string content;
    private string unlock;
    private int enemy;
    private string backGround;
    private int level;
    private int camera_lens;
    private List<string> first_reward;
    private List<string> normalReward;
    private int eventId;
    private int interactId;
    private int knifeEnd;
    private int endHit;  
    private int bgm;
    private List<string> failedReward;


    /// <summary>
    /// The failure rewards arrive as the eleventh argument, loseReward, between normalReward and
    /// eventId, although their field comes last.
    /// </summary>
    public LevelData(int id, string name, string content, string unlock, int enemy, string backGround, int level, int camera_lens, List<string> first_reward, List<string> normalReward,List<string> loseReward, int eventId, int interactId, int knifeEnd, int endHit,int bgm)
    {
        this.id = id;
        this.name = name;
        this.content = content;
        this.unlock = unlock;
        this.enemy = enemy;
        this.backGround = backGround;
        this.level = level;
        this.camera_lens = camera_lens;
        this.first_reward = first_reward;
        this.normalReward = normalReward;
        this.eventId = eventId;
        this.interactId = interactId;
        this.knifeEnd = knifeEnd;
        this.endHit = endHit;
        this.bgm = bgm;
        failedReward = loseReward;
    }

    public int Id { get => id; }
    public string Name { get => name; }
    public string Content { get => content; }
    public string Unlock { get => unlock; }
    /// <summary>
    /// 敌人期望
    /// </summary>
    public int Enemy { get => enemy; }
    public string BackGround { get => backGround; }
    public int Level { get => level; }
    /// <summary>
    /// 摄像机镜头
    /// </summary>
    public int Camera_lens { get => camera_lens; }
    /// <summary>
    /// Entries take the form "equip_&lt;id&gt;" or "exp_&lt;amount&gt;", as parsed by
    /// Level.AnalysisAward.
    /// </summary>
    public List<string> First_reward { get => first_reward; }
    public List<string> NormalReward { get => normalReward; }
    public int EventId { get => eventId; }
    public int InteractId { get => interactId; }
    public int KnifeEnd { get => knifeEnd; }
    /// <summary>
    /// 打中红点后切换音效
    /// </summary>
    public int Bgm { get => bgm;  }
    public int EndHit { get => endHit;  }
    public List<string> FailedReward { get => failedReward; }
}
