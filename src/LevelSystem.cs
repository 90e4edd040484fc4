/*
 * Game system that owns the current Level in CommonData.level. SetCurrentLevel builds it from the
 * level table, Init initialises it, Update runs it while the game is running, and Release clears
 * it, so SetCurrentLevel must come before Init.
 */
using UnityEngine;

public class LevelSystem : BaseSystem
{
    /// <summary>
    /// 设置当前关卡
    /// </summary>
    /// <param name="levelId"></param>
    public void SetCurrentLevel(int levelId)
    {

        LevelData levelData = null;
        // A missing id logs an error but still creates a Level, with null data.
        if (!CommonData.LevelDataDic.TryGetValue(levelId,out levelData))
        {
            Debug.LogError("未能找到对应关卡");
        }

        CommonData.level = new Level(levelData);


    }

    public override void Init()
    {
        base.Init();
        CommonData.level.Init();
    }




    /// <summary>
    /// 刷新
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (!GameFacade.Instance.MIsGameing) return;
        if (CommonData.level != null)
        {
            CommonData.level.Update();
        }


    }

    public override void Release()
    {
        base.Release();
        CommonData.level = null;
    }
}
