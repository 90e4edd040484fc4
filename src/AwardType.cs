/// <summary>
/// 奖励类型: the "type" part of a level reward "type_value" (Level.AnalysisAward).
/// </summary>
public enum AwardType
{
    equip,
    exp,
}
