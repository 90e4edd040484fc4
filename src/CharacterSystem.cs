/// <summary>
/// 角色系统: loads the save into CommonData.player and makes the fight's enemy.
/// </summary>
public class CharacterSystem : BaseSystem
{
    public void LoadPlayerData()
    {
        CommonData.player = new Player(LoadAndSave.Load());
    }

    /// <summary>
    /// 战斗开始: full hp and sp, the knife in use, the drawers ready.
    /// </summary>
    public void SetCurrentPlayer()
    {
        CommonData.player.InitFight();
    }

    /// <summary>
    /// The stage's enemy; then each of its points gets its PreSkill from the camera script.
    /// </summary>
    public void SetCurrentEnemy()
    {
        CommonData.enemy = new Enemy(CommonData.EnemyAttrDic[CommonData.level.Data.Enemy]);
        CommonData.level.SetPreSkill(CommonData.enemy);
    }

    public override void Update()
    {
        base.Update();
        if (CommonData.player != null)
        {
            CommonData.player.Update();
        }
        if (CommonData.enemy != null)
        {
            CommonData.enemy.Update();
        }
    }

    public override void Release()
    {
        base.Release();
        CommonData.enemy = null;
        if (CommonData.player != null)
        {
            CommonData.player.SetMouseOperationActive(false);
        }
    }
}
