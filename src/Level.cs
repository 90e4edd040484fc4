/*
 * Runs one level and settles its result. Level wraps a LevelData, and Init must be called before
 * Update to create its camera and skill controllers. Update releases the skills whenever the game
 * is not running or the enemy has started drawing. Result picks the first-clear, normal or failure
 * reward list, applies it to the player, checks achievements, saves, and shows the result screen.
 */
using DG.Tweening;
using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A reward kind paired with an amount.
/// </summary>
public struct Award
{
    public AwardType type;
    public int num;

    public Award(AwardType type, int num)
    {
        this.type = type;
        this.num = num;
    }
}

public class Level
{

    private LevelData data;

    private CameraController cameraController;

    private SkillController skillController;

    public LevelData Data { get => data; }

    public Level(LevelData data)
    {
        this.data = data;
    }

    public void Init()
    {
        cameraController = new CameraController();
        skillController = new SkillController();
    }

    public void Update()
    {
        // While stopped, or while the enemy draws, skills are released every frame and neither
        // controller updates.
        if(!GameFacade.Instance.MIsGameing || CommonData.enemy != null && CommonData.enemy.IsStartDraw)
        {
            skillController.Release();
            return;
        }
        if (cameraController!=null)
        cameraController.Update();
        if (skillController != null)
        skillController.Update();
    }

    public List<int> GetCurrentCamData()
    {
        return cameraController.GetCurrentCamData();
    }

    public bool IsCameraMoveDown()
    {
        return cameraController.IsCurrentCameraDown;
    }

    public bool NextCameraIndex()
    {
        return cameraController.NextIndex();
    }

    public void SetPreSkill(Enemy enemy)
    {
        cameraController.SetPreSkill(enemy);
    }

    public void SetSkill(Dictionary<int,float> skillDic,Dictionary<int,int> skillClothPoint)
    {
        skillController.SetDic(skillDic, skillClothPoint);
    }

    public void Result(bool isWin)
    {
       
      
        List<int> awardKnifeList;
        if (isWin)
        {
            if (CommonData.player.AccessLevel(data.Id))//第一次通关
            {
                awardKnifeList = AnalysisAward(data.First_reward);
            }
            else
            {
                awardKnifeList = AnalysisAward(data.NormalReward);
            }

            CommonData.player.AddEnemyMessage();
        }
        else
        {
            awardKnifeList = AnalysisAward(data.FailedReward);
        }
        // Order matters: rewards and achievements change player data before LoadAndSave.Save, and
        // the result screen receives the knife ids earned.
        Achievement(isWin);
        LoadAndSave.Save();
        GameFacade.Instance.ShowResult(isWin, awardKnifeList);
    }

    public void Achievement(bool isWin)
    {
        if (isWin)
        {
            Debug.Log("通关数量 ： " + CommonData.player.Data.accessLevelIds.Count+ "关卡数量：" + CommonData.LevelDataDic.Count);
            // Grants complete_all once the number of cleared levels reaches the number of entries
            // in the level table.
            if (CommonData.player.Data.accessLevelIds.Count >= CommonData.LevelDataDic.Count)
            {
                GameFacade.Instance.Achievement("complete_all");
            }

            // Levels 6000, 6002 and 6005 each grant a clear achievement, plus a second one when
            // the enemy's DestroyNum reaches its Points count.
            if(data.Id == 6000)
            {
                GameFacade.Instance.Achievement("lock_one");
                if(CommonData.enemy.DestroyNum >= CommonData.enemy.Points.Count)
                {
                    GameFacade.Instance.Achievement("broke_once");
                }
            }else if(data.Id == 6002)
            {
                GameFacade.Instance.Achievement("lock_third");
                if (CommonData.enemy.DestroyNum >= CommonData.enemy.Points.Count)
                {
                    GameFacade.Instance.Achievement("broke_third");
                }
            }else if (data.Id == 6005)
            {
                GameFacade.Instance.Achievement("lock_six");
                if (CommonData.enemy.DestroyNum >= CommonData.enemy.Points.Count)
                {
                    GameFacade.Instance.Achievement("broke_six");
                }

            }


        }
        else
        {
            GameFacade.Instance.Achievement("die");
        }
    }

    /// <summary>
    /// 关卡结算 
    /// </summary>
    public List<int> AnalysisAward(List<string> awards)
    {
        // Each entry is a kind and a number joined by an underscore. "equip_1001" adds knife 1001
        // and returns it, and "exp_50" adds 50 experience. Other kinds are ignored. An entry with
        // no underscore or a non-numeric part throws.
        List<int> awardKnifeList = new List<int>();
        foreach (var item in awards)
        {
            string[] parts = item.Split('_');
            if (parts[0] == "equip")//添加飞刀
            {

                int knifeId = Convert.ToInt32(parts[1]);
                CommonData.player.AddKnife(knifeId, true);
                awardKnifeList.Add(knifeId);
            }
            else if (parts[0] == "exp")//奖励经验
            {
                CommonData.player.UpExp(Convert.ToInt32(parts[1]));
            }
        }

        // Only knife ids are returned, for the result screen; experience is applied but not
        // listed.
        return awardKnifeList;
    }
}
