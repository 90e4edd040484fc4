/*
 * Loads each game data table once and caches it as an int-keyed dictionary in the shared
 * CommonData fields. CreateCommonData runs one builder per table. Each builder returns null at
 * once if its CommonData field is already set. Otherwise it asks ExcelMessage for the parsed
 * table, turns every row into a game object keyed by the row Id, stores the dictionary in
 * CommonData and returns it. Comma-separated cells are split by Division (numbers) or DivisionStr
 * (text), and small integer type codes become enums through the Get…Type helpers, where unknown
 * codes fall back to a none value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Holds no state of its own; everything it builds is written to CommonData, so FactoryManager can
/// share one instance.
/// </summary>
public class AttrFactory
{
    /// <summary>
    /// 初始化数据
    /// </summary>
    public void CreateCommonData()
    {
        // The return values are discarded because results are read back through CommonData. A
        // table whose field is already set is skipped, so calling this method again only fills
        // tables that are still missing. If a builder throws (missing file, repeated Id, bad
        // cell), the remaining calls never run. Tables built before the throw stay cached.
        CreateEnemyDic();
        CreatePlayerDic();
        CreateClothDic();
        CreateLevelDic();
        CreateItemDic();
        CreateItemEffectDic();
        CreateKnifeDic();
        CreateKnifeEffectDic();
        CreateEffectDic();
        CreateUISoundDic();
        CreateSoundDic();
        CreateCamDic();
        CreateSkillDataDic();
        CreateSkillEffectDataDic();
        CreateSkillRandomDic();
        CreateTalkEventDic();
        CreateTalkDataDic();
        CreateInteractionDic();
        CreateInteractFactionDic();
        CreateInteractEventDic();
        CreateSpecialEffect();
        CreateEndData();
        CreateEndEvent();
    }
    /// <summary>
    /// Builds the monster table. HitPointGroup is a numeric list, e.g. "101,102" gives [101, 102].
    /// When the cache exists it returns null, not the cached dictionary, so the return value cannot
    /// be used to read the cache.
    /// </summary>
    private Dictionary<int, EnemyAttr> CreateEnemyDic()
    {
        // This null check is the only guard against building twice. The field is assigned only
        // after the loop finishes, so an exception while reading rows leaves it null and a later
        // call retries the whole table.
        if (CommonData.EnemyAttrDic != null)
            return null;
        Dictionary<int, EnemyAttr> EnemyAttrDic = new Dictionary<int, EnemyAttr>();
        UFramework.MONSTER_BASE_DATA_ARRAY monsterArray = ExcelMessage.GetMonsterArray();
        for (int i = 0; i < monsterArray.Items.Count; i++)
        {
            UFramework.MONSTER_BASE_DATA items = monsterArray.Items[i]; 
            // Dictionary.Add throws ArgumentException when two rows share an Id, which aborts the
            // whole table rather than keeping either row.
            EnemyAttrDic.Add((int)items.Id, new EnemyAttr((int)items.Id, items.Name, items.Content, items.ResName, Division(items.HitPointGroup), (int)items.DeadSound, (int)items.HitSound, (int)items.BrokeSound, (int)items.HitEffect, (int)items.BrokeEffect));
        }
        CommonData.EnemyAttrDic = EnemyAttrDic;
        return EnemyAttrDic;
    }
    /// <summary>
    /// Builds one entry per Id with level, experience, damage and HP. Every numeric column is cast
    /// to int.
    /// </summary>
    private Dictionary<int, PlayerAttr> CreatePlayerDic()
    {
        if (CommonData.PlayerAttrDic != null)
            return null;
        Dictionary<int, PlayerAttr> PlayerAttrDic = new Dictionary<int, PlayerAttr>();
        UFramework.PLAYERDATA_ARRAY playerdataArray = ExcelMessage.GetPlayerDataArray();
        for (int i = 0; i < playerdataArray.Items.Count; i++)
        {
            UFramework.PLAYERDATA items = playerdataArray.Items[i];
            PlayerAttrDic.Add((int)items.Id, new PlayerAttr((int)items.Id, (int)items.Level,(int)items.Exp,(int)items.Damage,(int)items.HP));
        }
        CommonData.PlayerAttrDic = PlayerAttrDic;
        return PlayerAttrDic;
    }
    /// <summary>
    /// Builds the hit-point entries from the monster hit-point table, one per Id.
    /// </summary>
    private Dictionary<int, ClothAttr> CreateClothDic()
    {
        if (CommonData.ClothAttrDic != null)
            return null;
        Dictionary<int, ClothAttr> ClothAttrDic = new Dictionary<int, ClothAttr>();
        UFramework.MONSTER_HIT_POINT_ARRAY clothArray = ExcelMessage.GetClothArray();
        for (int i = 0; i < clothArray.Items.Count; i++)
        {
            UFramework.MONSTER_HIT_POINT items = clothArray.Items[i]; 
            // HitpointPre and HitpointParent stay null, not empty lists, when their cell is empty.
            // ClothAttr receives null in that case.
            List<int> hitpointpre = null;
            List<string> hitpointparent = null;
            if (items.HitpointPre.Length != 0)
            {
                hitpointpre = Division(items.HitpointPre);
            }
            if (items.HitpointParent.Length != 0)
            {
                hitpointparent = DivisionStr(items.HitpointParent);
            }
            // Type 1 maps to normal, 2 to wake and any other code to none. Lock is true only when
            // the column equals exactly 1. Subset and Obscured are always split, so an empty cell
            // there arrives as a list holding one empty string.
            ClothAttrDic.Add((int)items.Id, new ClothAttr((int)items.Id, (int)items.BrokeId,items.Content,GetClothType((int)items.Type),items.Hitpoint,(int)items.HP, hitpointparent ,hitpointpre , DivisionStr(items.Subset), DivisionStr(items.Obscured), items.Lock == 1));
        }
        CommonData.ClothAttrDic = ClothAttrDic;
        return ClothAttrDic;
    }
    /// <summary>
    /// Builds stage entries keyed by Id. The unlock condition and background are passed on as raw
    /// text.
    /// </summary>
    private Dictionary<int, LevelData> CreateLevelDic()
    {
        if (CommonData.LevelDataDic != null)
            return null;
        Dictionary<int, LevelData> LevelDataDic = new Dictionary<int, LevelData>();
        UFramework.STAGEDATA_ARRAY levelArray = ExcelMessage.GetLevelArray();
        for (int i = 0; i < levelArray.Items.Count; i++)
        {
            UFramework.STAGEDATA items = levelArray.Items[i];
            // The three reward columns are split as text, so each reward entry reaches LevelData
            // unparsed. An empty reward cell yields [""], not an empty list.
            LevelDataDic.Add((int)items.Id, new LevelData((int)items.Id, items.Name, items.Content, items.Unlock, (int)items.Enemy, items.Background, (int)items.Level, (int)items.CameraLens, DivisionStr(items.FirstReward), DivisionStr(items.NormalReward), DivisionStr(items.FailedReward), (int)items.Event, (int)items.Interact, (int)items.EndEquip,(int)items.EndHit, (int)items.BGM));
        }
        CommonData.LevelDataDic = LevelDataDic;
        return LevelDataDic;
    }
    /// <summary>
    /// Builds the breakable-item table keyed by Id.
    /// </summary>
    private Dictionary<int, ItemAttr> CreateItemDic()
    {
        if (CommonData.ItemDataDic != null)
            return null;
        Dictionary<int, ItemAttr> ItemDic = new Dictionary<int, ItemAttr>();
        UFramework.ITEM_BASE_DATA_ARRAY itemArray = ExcelMessage.GetItemArray();
        for (int i = 0; i < itemArray.Items.Count; i++)
        {
            UFramework.ITEM_BASE_DATA items = itemArray.Items[i];
            // Type 1 gives Hinder, 2 gives Damage and any other code gives None. Special becomes
            // an int list, empty when its cell is empty.
            ItemDic.Add((int)items.Id, new ItemAttr((int)items.Id, items.Name, items.Content, items.ResName,GetItemType((int)items.Type), (int)items.HP,(int)items.Effect,(int)items.HitSound,(int)items.DeadSound,(int)items.Effect,Division(items.Special)));
        }
        CommonData.ItemDataDic = ItemDic;
        return ItemDic;
    }
    /// <summary>
    /// Maps each item effect Id to its content text and damage value.
    /// </summary>
    private Dictionary<int, ItemEffect> CreateItemEffectDic()
    {
        if (CommonData.ItemEffectDic != null)
            return null;
        Dictionary<int, ItemEffect> ItemEffectDic = new Dictionary<int, ItemEffect>();
        UFramework.ITEM_EFFECT_DATA_ARRAY itemEffectArray = ExcelMessage.GetItemEffectArray();
        for (int i = 0; i < itemEffectArray.Items.Count; i++)
        {
            UFramework.ITEM_EFFECT_DATA items = itemEffectArray.Items[i];
            ItemEffectDic.Add((int)items.Id, new ItemEffect((int)items.Id,items.Content,(int)items.Damage));
        }
        CommonData.ItemEffectDic = ItemEffectDic;
        return ItemEffectDic;
    }
    /// <summary>
    /// Builds the blade table keyed by Id.
    /// </summary>
    private Dictionary<int, KnifeAttr> CreateKnifeDic()
    {
        if (CommonData.KnifeAttrDic != null)
            return null;
        Dictionary<int, KnifeAttr> KnifeAttrDic = new Dictionary<int, KnifeAttr>();
        UFramework.EQUIP_BASE_DATA_ARRAY knifeArray = ExcelMessage.GetKnifeArray();
        for (int i = 0; i < knifeArray.Items.Count; i++)
        {
            UFramework.EQUIP_BASE_DATA items = knifeArray.Items[i];
            // Target holds item type codes, e.g. "1,2" becomes [Hinder, Damage]. An unknown code
            // becomes None, and an empty cell gives an empty list.
            List<ItemType> target = new List<ItemType>();
            List<int> tars = Division(items.Target);
            foreach (var tar in tars)
            {
                target.Add(GetItemType(tar));
            }
            // Type codes 1 to 4 give Slide, Drag, Click and SlideConstLength; any other code gives
            // None. Effect stays a list of raw int Ids.
            KnifeAttrDic.Add((int)items.Id, new KnifeAttr((int)items.Id,items.Name, items.Content, GetKnifeType((int)items.Type), (int)items.Attack, (int)items.BladeSp, (int)items.ReplySp, (int)items.ConsumeSp, target, Division(items.Effect),items.BladeName, (int)items.BladeSound));
        }
        CommonData.KnifeAttrDic = KnifeAttrDic;
        return KnifeAttrDic;
    }
    /// <summary>
    /// Maps each blade effect Id to its content text and a single number.
    /// </summary>
    private Dictionary<int, KnifeEffect> CreateKnifeEffectDic()
    {
        if (CommonData.KnifeEffectDic != null)
            return null;
        Dictionary<int, KnifeEffect> KnifeEffectDic = new Dictionary<int, KnifeEffect>();
        UFramework.EQUIP_EFFECT_DATA_ARRAY knifeEffectArray = ExcelMessage.GetKnifeEffectArray();
        for (int i = 0; i < knifeEffectArray.Items.Count; i++)
        {
            UFramework.EQUIP_EFFECT_DATA items = knifeEffectArray.Items[i];
            KnifeEffectDic.Add((int)items.Id, new KnifeEffect((int)items.Id,items.Content,(int)items.Number));
        }
        CommonData.KnifeEffectDic = KnifeEffectDic;
        return KnifeEffectDic;
    }
    /// <summary>
    /// Maps each effect Id to its name, content and resource name.
    /// </summary>
    private Dictionary<int, EffectData> CreateEffectDic()
    {
        if (CommonData.EffectDic != null)
            return null;
        Dictionary<int, EffectData> EffectDic = new Dictionary<int, EffectData>();
        UFramework.EFFECTDATA_ARRAY effectArray = ExcelMessage.GetEffectArray();
        for (int i = 0; i < effectArray.Items.Count; i++)
        {
            UFramework.EFFECTDATA items = effectArray.Items[i];
            EffectDic.Add((int)items.Id, new EffectData((int)items.Id,items.Name,items.Content, items.ResName));
        }
        CommonData.EffectDic = EffectDic;
        return EffectDic;
    }
    /// <summary>
    /// Builds the general sound table keyed by Id.
    /// </summary>
    private Dictionary<int, SoundData> CreateSoundDic()
    {
        if (CommonData.SoundDic != null)
            return null;
        Dictionary<int, SoundData> SoundDic = new Dictionary<int, SoundData>();
        UFramework.SOUNDDATA_ARRAY soundArray = ExcelMessage.GetSoundArray();
        for (int i = 0; i < soundArray.Items.Count; i++)
        {
            UFramework.SOUNDDATA items = soundArray.Items[i];
            // Type codes 2 and 4 both map to SoundType.effect through GetSoundType. Delay is
            // converted to float.
            SoundDic.Add((int)items.Id, new SoundData((int)items.Id, items.Content, items.ResName, GetSoundType((int)items.Type), Convert.ToSingle(items.Delay)));
        }
        CommonData.SoundDic = SoundDic;
        return SoundDic;
    }
    /// <summary>
    /// Public, like the builders after it, and it behaves the same when called outside
    /// CreateCommonData: it builds once and returns null afterwards.
    /// </summary>
    public Dictionary<int, SoundAttr> CreateUISoundDic()
    {
        if (CommonData.SoundUIDic != null)
            return null;
        Dictionary<int, SoundAttr> SoundUIDic = new Dictionary<int, SoundAttr>();
        UFramework.SOUND_UI_DATA_ARRAY soundArray = ExcelMessage.GetUISoundArray();
        for (int i = 0; i < soundArray.Items.Count; i++)
        {
            UFramework.SOUND_UI_DATA items = soundArray.Items[i];
            // Type codes 1 to 6 map to the UISoundType values through GetUISoundType. Scene and
            // ResId are cast to int, and Path and Control are passed as raw strings.
            SoundUIDic.Add((int)items.Id, new SoundAttr((int)items.Id, items.Content, (int)items.ResId, (int)items.Scene, items.Path, items.Control, GetUISoundType((int)items.Type), Convert.ToSingle(items.Delay)));
        }
        CommonData.SoundUIDic = SoundUIDic;
        return SoundUIDic;
    }
    /// <summary>
    /// 相机数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, CamData> CreateCamDic()
    {
        // Builds the camera table keyed by Id. Each row also builds two lookup dictionaries from
        // parallel comma lists.
        if (CommonData.CamDic != null)
            return null;
        Dictionary<int, CamData> CamDic = new Dictionary<int, CamData>();
        UFramework.CAMDATA_ARRAY camArray = ExcelMessage.GetCameraArray();
        for (int i = 0; i < camArray.Items.Count; i++)
        {
            UFramework.CAMDATA items = camArray.Items[i];

            // showPoint pairs ShowPoint[j] with PointWaveItem[j], and speedDic pairs WaveItem[j]
            // with Skilltime[j]. For example, ShowPoint "1,3" with PointWaveItem "10,30" gives
            // {1:10, 3:30}.
            Dictionary<int, int> showPoint = new Dictionary<int, int>();
            Dictionary<int, float> speedDic = new Dictionary<int, float>();
            List<int> showPointInt = Division(items.ShowPoint);
            List<int> showPointIntValue = Division(items.PointWaveItem);
            List<int> showWaveInt = Division(items.WaveItem);
            List<int> showWaveIntValue = Division(items.Skilltime);
            // The key list sets the count. Each value list needs at least as many entries as its
            // key list, or indexing throws ArgumentOutOfRangeException. Extra values are ignored,
            // and a repeated key makes Add throw.
            for (int j = 0; j < showPointInt.Count; j++)
            {
                showPoint.Add(showPointInt[j], showPointIntValue[j]);
            }
            for (int j = 0; j < showWaveInt.Count; j++)
            {
                // The int value is widened to float to fit speedDic.
                speedDic.Add(showWaveInt[j], showWaveIntValue[j]);
            }
            CamDic.Add((int)items.Id, new CamData((int)items.Id, (int)items.Group, items.Name, (int)items.CamOrder, items.Time, (int)items.IsLoop, items.XPosition, items.YPosition, items.Scale, items.NormalSpeed, showPoint, speedDic));
        }
        CommonData.CamDic = CamDic;
        return CamDic;
    }
    /// <summary>
    /// 技能基础
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, SkillData> CreateSkillDataDic()
    {
        // Builds the skill table keyed by Id.
        if (CommonData.SkillDic != null)
            return null;
        Dictionary<int, SkillData> SkillDic = new Dictionary<int, SkillData>();
        UFramework.COMBAT_SKILL_DATA_ARRAY skilldataArray = ExcelMessage.GetSkillArray();
        for (int i = 0; i < skilldataArray.Items.Count; i++)
        {
            UFramework.COMBAT_SKILL_DATA items = skilldataArray.Items[i];
            // Group and Spicial are numeric lists and give empty lists for empty cells.
            SkillDic.Add((int)items.Id, new SkillData((int)items.Id, items.Name, items.Content, Division(items.Group), Division(items.Spicial), (int)items.Sound));
        }
        CommonData.SkillDic = SkillDic;
        return SkillDic;
    }
    /// <summary>
    /// 技能效果
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, SkillEffectData> CreateSkillEffectDataDic()
    {
        // Builds the skill effect table keyed by Id.
        if (CommonData.SkillEffectDic != null)
            return null;
        Dictionary<int, SkillEffectData> SkillEffectDic = new Dictionary<int, SkillEffectData>();
        UFramework.COMBAT_SKILL_EFFECT_ARRAY skillEffectArray = ExcelMessage.GetSkillEffectArray();
        for (int i = 0; i < skillEffectArray.Items.Count; i++)
        {
            UFramework.COMBAT_SKILL_EFFECT items = skillEffectArray.Items[i];
            // Start and End must each hold at least two numbers, read as the first and second
            // coordinate. For example, Start "100,-50" passes 100 and -50. Fewer entries throw
            // ArgumentOutOfRangeException, and extra ones are ignored. IsAnimie is true only for
            // 1, and Program becomes an int list.
            SkillEffectDic.Add((int)items.Id, new SkillEffectData((int)items.Id, items.Name,items.Content, (int)items.RefreshItem,(int)items.Num,(int)items.Interval,items.NormalSpeed, Convert.ToSingle(items.SpeedUp), items.IsAnimie == 1, items.FlyPatch, Division(items.Program), Division(items.Start)[0], Division(items.Start)[1], Division(items.End)[0], Division(items.End)[1], Convert.ToSingle(items.Angle), (int)items.AnimNum, items.AnimSpacing, Convert.ToSingle( items.ItemScale),(int)items.RandomGroup));
        }
        CommonData.SkillEffectDic = SkillEffectDic;
        return SkillEffectDic;
    }
    /// <summary>
    /// 技能随机区域
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, SkillRandom> CreateSkillRandomDic()
    {
        // Builds the random-area table. Unlike the other tables, its key column is ID.
        if (CommonData.SkillRandomDic != null)
            return null;
        Dictionary<int, SkillRandom> SkillRandomDic = new Dictionary<int, SkillRandom>();
        UFramework.COMBAT_SKILL_RANDOM_ARRAY skillrandomArray = ExcelMessage.GetSkillRandom();
        for (int i = 0; i < skillrandomArray.Items.Count; i++)
        {
            UFramework.COMBAT_SKILL_RANDOM items = skillrandomArray.Items[i];
            // Start and End each become a Vector2 from their first two integers, e.g. "0,5" gives
            // (0, 5). A cell with fewer than two numbers throws.
            SkillRandomDic.Add((int)items.ID, new SkillRandom((int)items.ID, new Vector2(Division(items.Start)[0], Division(items.Start)[1]), new Vector2(Division(items.End)[0], Division(items.End)[1]), (int)items.GroupId));
        }
        CommonData.SkillRandomDic = SkillRandomDic;
        return SkillRandomDic;
    }
    /// <summary>
    /// 对话数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, TalkData> CreateTalkDataDic()
    {
        // Builds the event base table keyed by Id.
        if (CommonData.TalkDic != null)
            return null;
        Dictionary<int, TalkData> TalkDataDic = new Dictionary<int, TalkData>();
        UFramework.EVENT_BASE_DATA_ARRAY eventBaseArray = ExcelMessage.GetEventBaseArray();
        for (int i = 0; i < eventBaseArray.Items.Count; i++)
        {
            UFramework.EVENT_BASE_DATA items = eventBaseArray.Items[i];
            // Condition is passed on as the raw cell text, with no splitting.
            TalkDataDic.Add((int)items.Id, new TalkData((int)items.Id, items.Remark, (int)items.EventId, (int)items.Type, items.Condition));
        }
        CommonData.TalkDic = TalkDataDic;
        return TalkDataDic;
    }
    /// <summary>
    /// 创建对话数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, TalkEvent> CreateTalkEventDic()
    {
        // Builds the dialogue line table keyed by Id. Each row carries its parent EventId and its
        // Order.
        if (CommonData.TalkEventDic != null)
            return null;
        Dictionary<int, TalkEvent> TalkEventDic = new Dictionary<int, TalkEvent>();
        UFramework.EVENT_CONTENGT_DATA_ARRAY TalkArray = ExcelMessage.GetEventContentArray();
        for (int i = 0; i < TalkArray.Items.Count; i++)
        {
            UFramework.EVENT_CONTENGT_DATA items = TalkArray.Items[i];
            // IsShake and IsOptional are true only when the column equals 1. The extra
            // content/choice pairs and Insert are passed as raw strings.
            TalkEventDic.Add((int)items.Id, new TalkEvent((int)items.Id, (int)items.EventId, (int)items.Order, items.Name, items.Character, items.Background, items.IsShake == 1, items.Content, (int)items.BGM, (int)items.Voice, (int)items.Sound, items.IsOptional == 1, items.Choice, items.Content01, items.Choice01, items.Content02, items.Choice02, (int)items.InsertType,items.Insert, (int)items.AppearanceMode));
        }
        CommonData.TalkEventDic = TalkEventDic;
        return TalkEventDic;
    }
    /// <summary>
    /// 创建互动数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, InteractionData> CreateInteractionDic()
    {
        // Builds the interaction table keyed by Id.
        if (CommonData.InteractionDic != null)
            return null;
        Dictionary<int, InteractionData> InteractionDic = new Dictionary<int, InteractionData>();
        UFramework.INTERACTION_DATA_ARRAY InteractionArray = ExcelMessage.GetInteractionDataArray();
        for (int i = 0; i < InteractionArray.Items.Count; i++)
        {
            UFramework.INTERACTION_DATA items = InteractionArray.Items[i];
            // MinCam and MaxCam are converted to float. The remaining numeric columns are cast to
            // int.
            InteractionDic.Add((int)items.Id, new InteractionData((int)items.Id, items.Remark, (int)items.InteractGroup, (int)items.EventEnd,(int)items.MaxValue, Convert.ToSingle(items.MinCam),Convert.ToSingle(items.MaxCam),(int)items.BGM));
        }
        CommonData.InteractionDic = InteractionDic;
        return InteractionDic;
    }
    /// <summary>
    /// 创建功能数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, InteractFaction> CreateInteractFactionDic()
    {
        // Builds the interaction function table keyed by Id.
        if (CommonData.InteractFactionDic != null)
            return null;
        Dictionary<int, InteractFaction> InteractFactionDic = new Dictionary<int, InteractFaction>();
        UFramework.INTERACTION_FUNCTION_ARRAY InteractionFunctionArray = ExcelMessage.GetInteractionFunctionDataArray();
        for (int i = 0; i < InteractionFunctionArray.Items.Count; i++)
        {
            UFramework.INTERACTION_FUNCTION items = InteractionFunctionArray.Items[i];
            // Interact and InteractIcon are passed as raw strings. Group, UnlockValue, Event,
            // Sound and RewardValue are cast to int.
            InteractFactionDic.Add((int)items.Id, new InteractFaction((int)items.Id, items.Remark, (int)items.Group,items.Interact,(int)items.UnlockValue,items.InteractIcon, (int)items.Event,(int)items.Sound ,(int)items.RewardValue));
        }
        CommonData.InteractFactionDic = InteractFactionDic;
        return InteractFactionDic;
    }
    /// <summary>
    /// 创建互动事件数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, InteractionEvent> CreateInteractEventDic()
    {
        // Builds the interaction event lines keyed by Id. Each row carries its parent EventId and
        // its Order.
        if (CommonData.InteractionEventDic != null)
            return null;
        Dictionary<int, InteractionEvent> InteractionEventDic = new Dictionary<int, InteractionEvent>();
        UFramework.INTERACTION_EVENT_ARRAY InteractionEventArray = ExcelMessage.GetInteractionEventArray();
        for (int i = 0; i < InteractionEventArray.Items.Count; i++)
        {
            UFramework.INTERACTION_EVENT items = InteractionEventArray.Items[i];
            InteractionEventDic.Add((int)items.Id, new InteractionEvent((int)items.Id, (int)items.EventId, (int)items.Order, items.Content, (int)items.Voice, items.Choice));
        }
        CommonData.InteractionEventDic = InteractionEventDic;
        return InteractionEventDic;
    }
    /// <summary>
    /// 创建特殊小事件
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, SpecialEffect> CreateSpecialEffect()
    {
        // Builds the special-effect table keyed by Id.
        if (CommonData.SpecialDic != null)
            return null;
        Dictionary<int, SpecialEffect> SpecialDic = new Dictionary<int, SpecialEffect>();
        UFramework.SPECIALDATA_ARRAY SpecialArray = ExcelMessage.GetSpecialArray();
        for (int i = 0; i < SpecialArray.Items.Count; i++)
        {
            UFramework.SPECIALDATA items = SpecialArray.Items[i];
            // Time is converted to float and Num becomes an int list, empty when its cell is
            // empty.
            SpecialDic.Add((int)items.Id, new SpecialEffect((int)items.Id, items.Content, Convert.ToSingle(items.Time),Division(items.Num)));
        }
        CommonData.SpecialDic = SpecialDic;
        return SpecialDic;
    }
    /// <summary>
    /// 创建结局数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, EndData> CreateEndData()
    {
        // Builds the ending table keyed by Id.
        if (CommonData.EndDataDic != null)
            return null;
        Dictionary<int, EndData> EndDataDic = new Dictionary<int, EndData>();
        UFramework.END_DATA_ARRAY EndDataArray = ExcelMessage.GetEndDataArray();
        for (int i = 0; i < EndDataArray.Items.Count; i++)
        {
            UFramework.END_DATA items = EndDataArray.Items[i];
            // unlock maps an id to a required value. It stays empty when Unlock1 is empty.
            Dictionary<int, int> unlock = new Dictionary<int, int>();
            if (items.Unlock1.Length > 0 && items.Unlock1!= "")
            {
                // Unlock1 holds comma-separated id_value pairs, e.g. "3_1,5_2" becomes {3:1, 5:2}.
                // A pair without an underscore makes strArray[1] throw. A non-integer part makes
                // Convert.ToInt32 throw, and a repeated id makes Add throw.
                List<string> unlockPairs = DivisionStr(items.Unlock1);
                foreach (var item in unlockPairs)
                {
                    string[] strArray = item.Split('_');
                    int id = Convert.ToInt32(strArray[0]);
                    int value = Convert.ToInt32(strArray[1]);
                    unlock.Add(id, value);
                }
            }
           
            // Unlock2 is a plain numeric list, empty when its cell is empty.
            EndDataDic.Add((int)items.Id, new EndData((int)items.Id, unlock, Division(items.Unlock2), items.Pic, (int)items.EndEvent));
        }
        CommonData.EndDataDic = EndDataDic;
        return EndDataDic;
    }
    /// <summary>
    /// 创建结局剧情数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, EndEvent> CreateEndEvent()
    {
        // Builds the ending story lines keyed by Id. Each row carries its parent EventId and its
        // Order.
        if (CommonData.EndEventDic != null)
            return null;
        Dictionary<int, EndEvent> EndEventDic = new Dictionary<int, EndEvent>();
        UFramework.END_EVENT_ARRAY EndEventArray = ExcelMessage.GetEndEventArray();
        for (int i = 0; i < EndEventArray.Items.Count; i++)
        {
            UFramework.END_EVENT items = EndEventArray.Items[i];
            // Name, Content and Choice are passed on as raw text.
            EndEventDic.Add((int)items.Id, new EndEvent((int)items.Id, (int)items.EventId, (int)items.Order, items.Name, items.Content, (int)items.Voice, items.Choice));
        }
        CommonData.EndEventDic = EndEventDic;
        return EndEventDic;
    }
    /// <summary>
    /// 将字段拆分成数字
    /// </summary>
    /// <param name="str">要拆分的字符串</param>
    /// <returns></returns>
    private List<int> Division(string str)
    {
        string[] arr = str.Split(',');
        List<int> intArry = new List<int>();
        if (str == null || str.Length == 0)
            return intArry;
        foreach (string items in arr)
        {
            intArry.Add((int)Convert.ToDouble(items));
        }
        return intArry;
    }
    /// <summary>
    /// 将字段拆分成字符串
    /// </summary>
    /// <param name="str">要拆分的字符串</param>
    /// <returns></returns>
    private List<string> DivisionStr(string str)
    {
        // Pieces are kept exactly as split, with no trimming or filtering. "a, b" gives ["a", "
        // b"], and an empty string gives [""], so callers always get at least one element.
        string[] arr = str.Split(',');
        List<string> strList = new List<string>();
        foreach (string items in arr)
        {
            strList.Add(items);
        }
        return strList;
    }
    /// <summary>
    /// 获取衣服类型
    /// </summary>
    /// <param name="index">编号</param>
    /// <returns></returns>
    private ClothType GetClothType(int index)
    {
        // Any code other than 1 or 2, including 0, gives none.
        switch (index)
        {
            case 1:
                return ClothType.normal;
            case 2:
                return ClothType.wake;
            default:
                return ClothType.none;
        }
    }
    /// <summary>
    /// 获取道具类型
    /// </summary>
    /// <param name="index">编号</param>
    /// <returns></returns>
    private ItemType GetItemType(int index)
    {
        // Used for item rows and for each blade target. Codes other than 1 and 2 give None.
        switch (index)
        {
            case 1:
                return ItemType.Hinder;
            case 2:
                return ItemType.Damage;
            default:
                return ItemType.None;
        }
    }
    /// <summary>
    /// 获取刀片类型
    /// </summary>
    /// <param name="index">编号</param>
    /// <returns></returns>
    private KnifeType GetKnifeType(int index)
    {
        // Codes outside 1 to 4 give None.
        switch (index)
        {
            case 1:
                return KnifeType.Slide;
            case 2:
                return KnifeType.Drag;
            case 3:
                return KnifeType.Click;
            case 4:
                return KnifeType.SlideConstLength;
            default:
                return KnifeType.None;
        }
    }
    /// <summary>
    /// Codes 2 and 4 both give effect, so the two cannot be told apart once loaded. Codes outside 1
    /// to 4 give none.
    /// </summary>
    private SoundType GetSoundType(int index)
    {
        switch (index)
        {
            case 1:
                return SoundType.scene;
            case 2:
                return SoundType.effect;
            case 3:
                return SoundType.talk;
            case 4:
                return SoundType.effect;
            default:
                return SoundType.none;
        }
    }
    /// <summary>
    /// Codes 1 to 6 map in order to Click, Enter, AnimStart, AnimEnd, EffectStart and EffectEnd.
    /// Any other code gives None.
    /// </summary>
    private UISoundType GetUISoundType(int index)
    {
        switch (index)
        {
            case 1:
                return UISoundType.Click;
            case 2:
                return UISoundType.Enter;
            case 3:
                return UISoundType.AnimStart;
            case 4:
                return UISoundType.AnimEnd;
            case 5:
                return UISoundType.EffectStart;
            case 6:
                return UISoundType.EffectEnd;
            default:
                return UISoundType.None;
        }
    }
}
