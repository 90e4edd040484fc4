/*
 * Defines a protobuf message with eighteen singular fields (nine uint, eight string, one float),
 * together with the reflection holder that builds the file descriptor it belongs to.
 * CombatSkillEffectReflection decodes an embedded descriptor once in its static constructor and
 * registers COMBAT_SKILL_EFFECT and COMBAT_SKILL_EFFECT_ARRAY with their parsers and property
 * names. The message class serializes field by field: CalculateSize and WriteTo leave out every
 * field still at its default (0, 0F or an empty string), and MergeFrom(CodedInputStream)
 * dispatches on the tag value. Equals, GetHashCode and MergeFrom(other) walk the same fields in
 * field-number order.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

/// <summary>Holder for reflection information generated from combat_skill_effect.proto</summary>
public static class CombatSkillEffectReflection {

  #region Descriptor
  /// <summary>File descriptor for combat_skill_effect.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only in the static constructor, which the runtime runs before the first access to
  /// Descriptor, so the getter never returns it unset.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static CombatSkillEffectReflection() {
    // The descriptor bytes are kept as base64 text split into pieces and joined before decoding.
    // Reflection reads field names, numbers and types from these bytes, while WriteTo and
    // MergeFrom use hard-coded tags, so the two must stay consistent.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Chljb21iYXRfc2tpbGxfZWZmZWN0LnByb3RvEgp1RnJhbWV3b3JrIs8CChND",
          "T01CQVRfU0tJTExfRUZGRUNUEgoKAmlkGAEgASgNEgwKBG5hbWUYAiABKAkS",
          "DwoHY29udGVudBgDIAEoCRIUCgxyZWZyZXNoX2l0ZW0YBCABKA0SEgoKaXRl",
          "bV9zY2FsZRgFIAEoCRILCgNudW0YBiABKA0SEAoIaW50ZXJ2YWwYByABKA0S",
          "FAoMbm9ybWFsX3NwZWVkGAggASgNEhAKCHNwZWVkX3VwGAkgASgJEhEKCWlz",
          "X2FuaW1pZRgKIAEoDRIRCglmbHlfcGF0Y2gYCyABKAkSDwoHcHJvZ3JhbRgM",
          "IAEoCRINCgVzdGFydBgNIAEoCRILCgNlbmQYDiABKAkSDQoFYW5nbGUYDyAB",
          "KA0SDwoHYW5pbU51bRgQIAEoDRITCgthbmltU3BhY2luZxgRIAEoAhIUCgxy",
          "YW5kb21fZ3JvdXAYEiABKA0iSwoZQ09NQkFUX1NLSUxMX0VGRkVDVF9BUlJB",
          "WRIuCgVpdGVtcxgBIAMoCzIfLnVGcmFtZXdvcmsuQ09NQkFUX1NLSUxMX0VG",
          "RkVDVGIGcHJvdG8z"));
    // The empty array means this descriptor depends on no other file. The message entries are
    // listed in descriptor order, which is why COMBAT_SKILL_EFFECT.Descriptor reads
    // MessageTypes[0]. Each entry's string array names the C# properties in field-number order,
    // and the remaining null arguments leave the other kinds of entries empty.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.COMBAT_SKILL_EFFECT), global::UFramework.COMBAT_SKILL_EFFECT.Parser, new[]{ "Id", "Name", "Content", "RefreshItem", "ItemScale", "Num", "Interval", "NormalSpeed", "SpeedUp", "IsAnimie", "FlyPatch", "Program", "Start", "End", "Angle", "AnimNum", "AnimSpacing", "RandomGroup" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.COMBAT_SKILL_EFFECT_ARRAY), global::UFramework.COMBAT_SKILL_EFFECT_ARRAY.Parser, new[]{ "Items" }, null, null, null, null)
        }));
  }
  #endregion

}

#region Messages
/// <summary>
/// Each field sits in a plain backing field behind a property. A value equal to its default counts
/// as unset, so it is never written, sized, hashed or merged.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class COMBAT_SKILL_EFFECT : pb::IMessage<COMBAT_SKILL_EFFECT>, global::System.IEquatable<COMBAT_SKILL_EFFECT>, pb::IDeepCloneable<COMBAT_SKILL_EFFECT> {
  /// <summary>
  /// For each parse the parser builds a fresh instance through this factory and then merges the
  /// input into it.
  /// </summary>
  private static readonly pb::MessageParser<COMBAT_SKILL_EFFECT> _parser = new pb::MessageParser<COMBAT_SKILL_EFFECT>(() => new COMBAT_SKILL_EFFECT());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<COMBAT_SKILL_EFFECT> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 matches the position of COMBAT_SKILL_EFFECT in the type list registered in the
    // static constructor above.
    get { return global::UFramework.CombatSkillEffectReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  private uint id_;

  /// <summary>Field number for the "name" field.</summary>
  public const int NameFieldNumber = 2;
  /// <summary>
  /// String fields start as empty strings rather than null, and every way of setting them rejects
  /// null, so the Length checks in the methods below can always read them.
  /// </summary>
  private string name_ = "";

  /// <summary>Field number for the "content" field.</summary>
  public const int ContentFieldNumber = 3;
  private string content_ = "";

  /// <summary>Field number for the "refresh_item" field.</summary>
  public const int RefreshItemFieldNumber = 4;
  private uint refreshItem_;

  /// <summary>Field number for the "item_scale" field.</summary>
  public const int ItemScaleFieldNumber = 5;
  private string itemScale_ = "";

  /// <summary>Field number for the "num" field.</summary>
  public const int NumFieldNumber = 6;
  private uint num_;

  /// <summary>Field number for the "interval" field.</summary>
  public const int IntervalFieldNumber = 7;
  private uint interval_;

  /// <summary>Field number for the "normal_speed" field.</summary>
  public const int NormalSpeedFieldNumber = 8;
  private uint normalSpeed_;

  /// <summary>Field number for the "speed_up" field.</summary>
  public const int SpeedUpFieldNumber = 9;
  private string speedUp_ = "";

  /// <summary>Field number for the "is_animie" field.</summary>
  public const int IsAnimieFieldNumber = 10;
  private uint isAnimie_;

  /// <summary>Field number for the "fly_patch" field.</summary>
  public const int FlyPatchFieldNumber = 11;
  private string flyPatch_ = "";

  /// <summary>Field number for the "program" field.</summary>
  public const int ProgramFieldNumber = 12;
  private string program_ = "";

  /// <summary>Field number for the "start" field.</summary>
  public const int StartFieldNumber = 13;
  private string start_ = "";

  /// <summary>Field number for the "end" field.</summary>
  public const int EndFieldNumber = 14;
  private string end_ = "";

  /// <summary>Field number for the "angle" field.</summary>
  public const int AngleFieldNumber = 15;
  private uint angle_;

  /// <summary>Field number for the "animNum" field.</summary>
  public const int AnimNumFieldNumber = 16;
  private uint animNum_;

  /// <summary>Field number for the "animSpacing" field.</summary>
  public const int AnimSpacingFieldNumber = 17;
  /// <summary>
  /// This is the only float field. It goes on the wire as a fixed 4-byte value (wire type 5)
  /// instead of a varint; see WriteTo and CalculateSize.
  /// </summary>
  private float animSpacing_;

  /// <summary>Field number for the "random_group" field.</summary>
  public const int RandomGroupFieldNumber = 18;
  private uint randomGroup_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public COMBAT_SKILL_EFFECT() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public COMBAT_SKILL_EFFECT(COMBAT_SKILL_EFFECT other) : this() {
    // Every field is a uint, a float or a string, so assigning each one gives a full copy; strings
    // are immutable and can be shared between the two instances.
    id_ = other.id_;
    name_ = other.name_;
    content_ = other.content_;
    refreshItem_ = other.refreshItem_;
    itemScale_ = other.itemScale_;
    num_ = other.num_;
    interval_ = other.interval_;
    normalSpeed_ = other.normalSpeed_;
    speedUp_ = other.speedUp_;
    isAnimie_ = other.isAnimie_;
    flyPatch_ = other.flyPatch_;
    program_ = other.program_;
    start_ = other.start_;
    end_ = other.end_;
    angle_ = other.angle_;
    animNum_ = other.animNum_;
    animSpacing_ = other.animSpacing_;
    randomGroup_ = other.randomGroup_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public COMBAT_SKILL_EFFECT Clone() {
    return new COMBAT_SKILL_EFFECT(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Name {
    get { return name_; }
    set {
      // CheckNotNull throws on a null value, so a string field can't be cleared with null. Assign
      // an empty string to bring it back to its default.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Content {
    get { return content_; }
    set {
      content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint RefreshItem {
    get { return refreshItem_; }
    set {
      refreshItem_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string ItemScale {
    get { return itemScale_; }
    set {
      itemScale_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Num {
    get { return num_; }
    set {
      num_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Interval {
    get { return interval_; }
    set {
      interval_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint NormalSpeed {
    get { return normalSpeed_; }
    set {
      normalSpeed_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string SpeedUp {
    get { return speedUp_; }
    set {
      speedUp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint IsAnimie {
    get { return isAnimie_; }
    set {
      isAnimie_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string FlyPatch {
    get { return flyPatch_; }
    set {
      flyPatch_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Program {
    get { return program_; }
    set {
      program_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string Start {
    get { return start_; }
    set {
      start_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string End {
    get { return end_; }
    set {
      end_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint Angle {
    get { return angle_; }
    set {
      angle_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint AnimNum {
    get { return animNum_; }
    set {
      animNum_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public float AnimSpacing {
    get { return animSpacing_; }
    set {
      animSpacing_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public uint RandomGroup {
    get { return randomGroup_; }
    set {
      randomGroup_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as COMBAT_SKILL_EFFECT);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(COMBAT_SKILL_EFFECT other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Strings are compared by content, and all 18 fields must match for the messages to be equal.
    if (Id != other.Id) return false;
    if (Name != other.Name) return false;
    if (Content != other.Content) return false;
    if (RefreshItem != other.RefreshItem) return false;
    if (ItemScale != other.ItemScale) return false;
    if (Num != other.Num) return false;
    if (Interval != other.Interval) return false;
    if (NormalSpeed != other.NormalSpeed) return false;
    if (SpeedUp != other.SpeedUp) return false;
    if (IsAnimie != other.IsAnimie) return false;
    if (FlyPatch != other.FlyPatch) return false;
    if (Program != other.Program) return false;
    if (Start != other.Start) return false;
    if (End != other.End) return false;
    if (Angle != other.Angle) return false;
    if (AnimNum != other.AnimNum) return false;
    if (AnimSpacing != other.AnimSpacing) return false;
    if (RandomGroup != other.RandomGroup) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each field that differs from its default, so a new
    // instance hashes to 1. Equal messages include the same fields and get the same hash. Example:
    // with only Id = 3 set, the hash is 1 ^ 3 = 2, since a uint hashes to its own value.
    int hash = 1;
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Content.Length != 0) hash ^= Content.GetHashCode();
    if (RefreshItem != 0) hash ^= RefreshItem.GetHashCode();
    if (ItemScale.Length != 0) hash ^= ItemScale.GetHashCode();
    if (Num != 0) hash ^= Num.GetHashCode();
    if (Interval != 0) hash ^= Interval.GetHashCode();
    if (NormalSpeed != 0) hash ^= NormalSpeed.GetHashCode();
    if (SpeedUp.Length != 0) hash ^= SpeedUp.GetHashCode();
    if (IsAnimie != 0) hash ^= IsAnimie.GetHashCode();
    if (FlyPatch.Length != 0) hash ^= FlyPatch.GetHashCode();
    if (Program.Length != 0) hash ^= Program.GetHashCode();
    if (Start.Length != 0) hash ^= Start.GetHashCode();
    if (End.Length != 0) hash ^= End.GetHashCode();
    if (Angle != 0) hash ^= Angle.GetHashCode();
    if (AnimNum != 0) hash ^= AnimNum.GetHashCode();
    // -0F compares equal to 0F, so a negative zero is also left out here, just as in WriteTo,
    // CalculateSize and MergeFrom.
    if (AnimSpacing != 0F) hash ^= AnimSpacing.GetHashCode();
    if (RandomGroup != 0) hash ^= RandomGroup.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each tag is the field number shifted left by three, ORed with the wire type: Id gives 1 << 3
    // | 0 = 8 for a varint, and Name gives 2 << 3 | 2 = 18 for a length-delimited string. Fields
    // at their default are not written, so an all-default message writes zero bytes.
    if (Id != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(Id);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (Content.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Content);
    }
    if (RefreshItem != 0) {
      output.WriteRawTag(32);
      output.WriteUInt32(RefreshItem);
    }
    if (ItemScale.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(ItemScale);
    }
    if (Num != 0) {
      output.WriteRawTag(48);
      output.WriteUInt32(Num);
    }
    if (Interval != 0) {
      output.WriteRawTag(56);
      output.WriteUInt32(Interval);
    }
    if (NormalSpeed != 0) {
      output.WriteRawTag(64);
      output.WriteUInt32(NormalSpeed);
    }
    if (SpeedUp.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(SpeedUp);
    }
    if (IsAnimie != 0) {
      output.WriteRawTag(80);
      output.WriteUInt32(IsAnimie);
    }
    if (FlyPatch.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(FlyPatch);
    }
    if (Program.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(Program);
    }
    if (Start.Length != 0) {
      output.WriteRawTag(106);
      output.WriteString(Start);
    }
    if (End.Length != 0) {
      output.WriteRawTag(114);
      output.WriteString(End);
    }
    if (Angle != 0) {
      output.WriteRawTag(120);
      output.WriteUInt32(Angle);
    }
    if (AnimNum != 0) {
      // From field 16 on, the tag no longer fits in one varint byte: 16 << 3 = 128 becomes the two
      // bytes 128, 1, the low seven bits (0) with the continuation bit set, then the remaining 1.
      output.WriteRawTag(128, 1);
      output.WriteUInt32(AnimNum);
    }
    if (AnimSpacing != 0F) {
      // Field 17 with wire type 5 gives 17 << 3 | 5 = 141. Its low seven bits are 13, which
      // becomes 13 + 128 = 141 with the continuation bit, followed by 1.
      output.WriteRawTag(141, 1);
      output.WriteFloat(AnimSpacing);
    }
    if (RandomGroup != 0) {
      // Field 18 gives 18 << 3 = 144, whose low seven bits are 16; with the continuation bit that
      // is 144, followed by 1.
      output.WriteRawTag(144, 1);
      output.WriteUInt32(RandomGroup);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    // This must count exactly what WriteTo emits: one tag byte for fields 1 to 15, two for fields
    // 16 to 18, plus the value's size. Example: Id = 300 takes 1 + 2 = 3 bytes, since 300 needs
    // two varint bytes, and Name = "abc" takes 1 + (1 + 3) = 5, counting the length prefix.
    int size = 0;
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Content.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Content);
    }
    if (RefreshItem != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RefreshItem);
    }
    if (ItemScale.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ItemScale);
    }
    if (Num != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Num);
    }
    if (Interval != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Interval);
    }
    if (NormalSpeed != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NormalSpeed);
    }
    if (SpeedUp.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SpeedUp);
    }
    if (IsAnimie != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(IsAnimie);
    }
    if (FlyPatch.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(FlyPatch);
    }
    if (Program.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Program);
    }
    if (Start.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Start);
    }
    if (End.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(End);
    }
    if (Angle != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Angle);
    }
    if (AnimNum != 0) {
      size += 2 + pb::CodedOutputStream.ComputeUInt32Size(AnimNum);
    }
    if (AnimSpacing != 0F) {
      // Two tag bytes plus the float's fixed four bytes, whatever its value.
      size += 2 + 4;
    }
    if (RandomGroup != 0) {
      size += 2 + pb::CodedOutputStream.ComputeUInt32Size(RandomGroup);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(COMBAT_SKILL_EFFECT other) {
    // A null argument is ignored rather than raising an error.
    if (other == null) {
      return;
    }
    // Only values that differ from the default are copied over, so a merge can set a field but
    // never clear it. If this.Num is 5 and other.Num is 0, Num stays 5; if other.Num is 7, it
    // becomes 7.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Content.Length != 0) {
      Content = other.Content;
    }
    if (other.RefreshItem != 0) {
      RefreshItem = other.RefreshItem;
    }
    if (other.ItemScale.Length != 0) {
      ItemScale = other.ItemScale;
    }
    if (other.Num != 0) {
      Num = other.Num;
    }
    if (other.Interval != 0) {
      Interval = other.Interval;
    }
    if (other.NormalSpeed != 0) {
      NormalSpeed = other.NormalSpeed;
    }
    if (other.SpeedUp.Length != 0) {
      SpeedUp = other.SpeedUp;
    }
    if (other.IsAnimie != 0) {
      IsAnimie = other.IsAnimie;
    }
    if (other.FlyPatch.Length != 0) {
      FlyPatch = other.FlyPatch;
    }
    if (other.Program.Length != 0) {
      Program = other.Program;
    }
    if (other.Start.Length != 0) {
      Start = other.Start;
    }
    if (other.End.Length != 0) {
      End = other.End;
    }
    if (other.Angle != 0) {
      Angle = other.Angle;
    }
    if (other.AnimNum != 0) {
      AnimNum = other.AnimNum;
    }
    if (other.AnimSpacing != 0F) {
      AnimSpacing = other.AnimSpacing;
    }
    if (other.RandomGroup != 0) {
      RandomGroup = other.RandomGroup;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. The case labels are decoded tag
    // values, so field 16 is matched as 128 even though WriteTo emits the two bytes 128, 1. A
    // field that appears twice keeps its last value. Any tag not listed, including a known field
    // number with an unexpected wire type, goes to SkipLastField and is dropped.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          Id = input.ReadUInt32();
          break;
        }
        case 18: {
          // Values are assigned through the properties, so string values read from the stream also
          // pass through CheckNotNull.
          Name = input.ReadString();
          break;
        }
        case 26: {
          Content = input.ReadString();
          break;
        }
        case 32: {
          RefreshItem = input.ReadUInt32();
          break;
        }
        case 42: {
          ItemScale = input.ReadString();
          break;
        }
        case 48: {
          Num = input.ReadUInt32();
          break;
        }
        case 56: {
          Interval = input.ReadUInt32();
          break;
        }
        case 64: {
          NormalSpeed = input.ReadUInt32();
          break;
        }
        case 74: {
          SpeedUp = input.ReadString();
          break;
        }
        case 80: {
          IsAnimie = input.ReadUInt32();
          break;
        }
        case 90: {
          FlyPatch = input.ReadString();
          break;
        }
        case 98: {
          Program = input.ReadString();
          break;
        }
        case 106: {
          Start = input.ReadString();
          break;
        }
        case 114: {
          End = input.ReadString();
          break;
        }
        case 120: {
          Angle = input.ReadUInt32();
          break;
        }
        case 128: {
          AnimNum = input.ReadUInt32();
          break;
        }
        case 141: {
          AnimSpacing = input.ReadFloat();
          break;
        }
        case 144: {
          RandomGroup = input.ReadUInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
