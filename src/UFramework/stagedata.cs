/*
 * Defines a stage record and a list of stage records as protocol buffer messages, and moves them
 * between objects and the protobuf binary format. STAGEDATA_ARRAY holds the list. To write it,
 * each item's WriteTo runs behind a length prefix worked out by that item's CalculateSize. To read
 * it, a codec built on STAGEDATA.Parser creates each item and fills it through
 * MergeFrom(CodedInputStream). Fields left at 0 or the empty string count as unset: they are not
 * written or hashed, and merging never copies them over a value already present. Both types find
 * their descriptor by position in StagedataReflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

#region Messages
/// <summary>
/// One stage record with sixteen scalar fields: nine unsigned integers that default to 0 and seven
/// strings that default to empty, each keyed by the number in its FieldNumber constant.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class STAGEDATA : pb::IMessage<STAGEDATA> {
  /// <summary>
  /// Shared parser whose factory gives a fresh, all-default instance for each parse; the item codec
  /// in STAGEDATA_ARRAY uses it to build every list entry it reads.
  /// </summary>
  private static readonly pb::MessageParser<STAGEDATA> _parser = new pb::MessageParser<STAGEDATA>(() => new STAGEDATA());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<STAGEDATA> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Position 0 in the file descriptor's message list, with STAGEDATA_ARRAY at position 1, so
    // these indices must follow the order of the messages there.
    get { return global::UFramework.StagedataReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public STAGEDATA() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public STAGEDATA(STAGEDATA other) : this() {
    // Copies field by field. The strings can be shared because .NET strings are immutable, and the
    // other fields are value types, so copy and source change independently.
    id_ = other.id_;
    name_ = other.name_;
    content_ = other.content_;
    unlock_ = other.unlock_;
    enemy_ = other.enemy_;
    event_ = other.event_;
    background_ = other.background_;
    level_ = other.level_;
    cameraLens_ = other.cameraLens_;
    firstReward_ = other.firstReward_;
    normalReward_ = other.normalReward_;
    failedReward_ = other.failedReward_;
    interact_ = other.interact_;
    endEquip_ = other.endEquip_;
    endHit_ = other.endHit_;
    bGM_ = other.bGM_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public STAGEDATA Clone() {
    // Delegates to the copy constructor, so setting fields on the clone leaves this instance
    // untouched.
    return new STAGEDATA(this);
  }

  /// <summary>Field number for the "Id" field.</summary>
  public const int IdFieldNumber = 1;
  private uint id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "Name" field.</summary>
  public const int NameFieldNumber = 2;
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, so the string fields are never null and
      // the Length checks in GetHashCode, WriteTo, CalculateSize and MergeFrom are safe to make;
      // clear a string by assigning the empty string.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Content" field.</summary>
  public const int ContentFieldNumber = 3;
  private string content_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Content {
    get { return content_; }
    set {
      content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Unlock" field.</summary>
  public const int UnlockFieldNumber = 4;
  private string unlock_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Unlock {
    get { return unlock_; }
    set {
      unlock_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Enemy" field.</summary>
  public const int EnemyFieldNumber = 5;
  private uint enemy_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint Enemy {
    get { return enemy_; }
    set {
      enemy_ = value;
    }
  }

  /// <summary>Field number for the "Event" field.</summary>
  public const int EventFieldNumber = 6;
  private uint event_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint Event {
    get { return event_; }
    set {
      event_ = value;
    }
  }

  /// <summary>Field number for the "Background" field.</summary>
  public const int BackgroundFieldNumber = 7;
  private string background_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Background {
    get { return background_; }
    set {
      background_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Level" field.</summary>
  public const int LevelFieldNumber = 8;
  private uint level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>Field number for the "CameraLens" field.</summary>
  public const int CameraLensFieldNumber = 9;
  private uint cameraLens_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint CameraLens {
    get { return cameraLens_; }
    set {
      cameraLens_ = value;
    }
  }

  /// <summary>Field number for the "FirstReward" field.</summary>
  public const int FirstRewardFieldNumber = 10;
  private string firstReward_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string FirstReward {
    get { return firstReward_; }
    set {
      firstReward_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "NormalReward" field.</summary>
  public const int NormalRewardFieldNumber = 11;
  private string normalReward_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string NormalReward {
    get { return normalReward_; }
    set {
      normalReward_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "FailedReward" field.</summary>
  public const int FailedRewardFieldNumber = 12;
  private string failedReward_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string FailedReward {
    get { return failedReward_; }
    set {
      failedReward_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "Interact" field.</summary>
  public const int InteractFieldNumber = 13;
  private uint interact_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint Interact {
    get { return interact_; }
    set {
      interact_ = value;
    }
  }

  /// <summary>Field number for the "EndEquip" field.</summary>
  public const int EndEquipFieldNumber = 14;
  private uint endEquip_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint EndEquip {
    get { return endEquip_; }
    set {
      endEquip_ = value;
    }
  }

  /// <summary>Field number for the "EndHit" field.</summary>
  public const int EndHitFieldNumber = 15;
  private uint endHit_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint EndHit {
    get { return endHit_; }
    set {
      endHit_ = value;
    }
  }

  /// <summary>Field number for the "BGM" field.</summary>
  public const int BGMFieldNumber = 16;
  /// <summary>
  /// Field 16 is the only field whose tag takes two bytes on the wire; WriteTo, CalculateSize and
  /// MergeFrom handle it specially.
  /// </summary>
  private uint bGM_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public uint BGM {
    get { return bGM_; }
    set {
      bGM_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as-cast turns any argument that is not a STAGEDATA into null, which the typed overload
    // reports as unequal.
    return Equals(other as STAGEDATA);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(STAGEDATA other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Every field is compared by value; string != compares contents, so distinct string objects
    // with the same text still match.
    if (Id != other.Id) return false;
    if (Name != other.Name) return false;
    if (Content != other.Content) return false;
    if (Unlock != other.Unlock) return false;
    if (Enemy != other.Enemy) return false;
    if (Event != other.Event) return false;
    if (Background != other.Background) return false;
    if (Level != other.Level) return false;
    if (CameraLens != other.CameraLens) return false;
    if (FirstReward != other.FirstReward) return false;
    if (NormalReward != other.NormalReward) return false;
    if (FailedReward != other.FailedReward) return false;
    if (Interact != other.Interact) return false;
    if (EndEquip != other.EndEquip) return false;
    if (EndHit != other.EndHit) return false;
    if (BGM != other.BGM) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each non-default field; equal instances skip the same
    // fields, so the hash stays consistent with Equals.
    int hash = 1;
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (Content.Length != 0) hash ^= Content.GetHashCode();
    if (Unlock.Length != 0) hash ^= Unlock.GetHashCode();
    if (Enemy != 0) hash ^= Enemy.GetHashCode();
    if (Event != 0) hash ^= Event.GetHashCode();
    if (Background.Length != 0) hash ^= Background.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (CameraLens != 0) hash ^= CameraLens.GetHashCode();
    if (FirstReward.Length != 0) hash ^= FirstReward.GetHashCode();
    if (NormalReward.Length != 0) hash ^= NormalReward.GetHashCode();
    if (FailedReward.Length != 0) hash ^= FailedReward.GetHashCode();
    if (Interact != 0) hash ^= Interact.GetHashCode();
    if (EndEquip != 0) hash ^= EndEquip.GetHashCode();
    if (EndHit != 0) hash ^= EndHit.GetHashCode();
    if (BGM != 0) hash ^= BGM.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the fields as JSON text for logs and debugging; this is not the binary form that
    // WriteTo produces.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields go out in field-number order, and a field at its default is omitted, so an
    // all-default record writes zero bytes. Each tag is (field number << 3) | wire type: Id is
    // field 1 with varint type 0, giving 8.
    if (Id != 0) {
      output.WriteRawTag(8);
      output.WriteUInt32(Id);
    }
    if (Name.Length != 0) {
      // Strings use wire type 2 (length-delimited): field 2 gives (2 << 3) | 2 = 18, then a varint
      // byte count, then the UTF-8 bytes.
      output.WriteRawTag(18);
      output.WriteString(Name);
    }
    if (Content.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Content);
    }
    if (Unlock.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(Unlock);
    }
    if (Enemy != 0) {
      output.WriteRawTag(40);
      output.WriteUInt32(Enemy);
    }
    if (Event != 0) {
      output.WriteRawTag(48);
      output.WriteUInt32(Event);
    }
    if (Background.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(Background);
    }
    if (Level != 0) {
      output.WriteRawTag(64);
      output.WriteUInt32(Level);
    }
    if (CameraLens != 0) {
      output.WriteRawTag(72);
      output.WriteUInt32(CameraLens);
    }
    if (FirstReward.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(FirstReward);
    }
    if (NormalReward.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(NormalReward);
    }
    if (FailedReward.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(FailedReward);
    }
    if (Interact != 0) {
      output.WriteRawTag(104);
      output.WriteUInt32(Interact);
    }
    if (EndEquip != 0) {
      output.WriteRawTag(112);
      output.WriteUInt32(EndEquip);
    }
    if (EndHit != 0) {
      output.WriteRawTag(120);
      output.WriteUInt32(EndHit);
    }
    if (BGM != 0) {
      // Field 16 gives tag 16 << 3 = 128, which needs two varint bytes, 0x80 then 0x01, written
      // here as 128 and 1.
      output.WriteRawTag(128, 1);
      output.WriteUInt32(BGM);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must match WriteTo field by field, because the list codec writes this total as the length
    // prefix in front of each item. Fields 1 to 15 have one-byte tags, hence the 1 added to each.
    int size = 0;
    if (Id != 0) {
      // Example: Id = 300 needs a two-byte varint, so this adds 1 + 2 = 3.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
    }
    if (Name.Length != 0) {
      // ComputeStringSize counts the length prefix as well as the UTF-8 bytes: Name = "abc" adds 1
      // + (1 + 3) = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Content.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Content);
    }
    if (Unlock.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Unlock);
    }
    if (Enemy != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Enemy);
    }
    if (Event != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Event);
    }
    if (Background.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Background);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Level);
    }
    if (CameraLens != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(CameraLens);
    }
    if (FirstReward.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(FirstReward);
    }
    if (NormalReward.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(NormalReward);
    }
    if (FailedReward.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(FailedReward);
    }
    if (Interact != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Interact);
    }
    if (EndEquip != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EndEquip);
    }
    if (EndHit != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EndHit);
    }
    if (BGM != 0) {
      // Two tag bytes, matching the 128, 1 that WriteTo emits for field 16.
      size += 2 + pb::CodedOutputStream.ComputeUInt32Size(BGM);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(STAGEDATA other) {
    // A null source is a no-op rather than an error.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can set fields but never reset one to 0 or the
    // empty string; assign the property directly to clear it.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.Content.Length != 0) {
      Content = other.Content;
    }
    if (other.Unlock.Length != 0) {
      Unlock = other.Unlock;
    }
    if (other.Enemy != 0) {
      Enemy = other.Enemy;
    }
    if (other.Event != 0) {
      Event = other.Event;
    }
    if (other.Background.Length != 0) {
      Background = other.Background;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    if (other.CameraLens != 0) {
      CameraLens = other.CameraLens;
    }
    if (other.FirstReward.Length != 0) {
      FirstReward = other.FirstReward;
    }
    if (other.NormalReward.Length != 0) {
      NormalReward = other.NormalReward;
    }
    if (other.FailedReward.Length != 0) {
      FailedReward = other.FailedReward;
    }
    if (other.Interact != 0) {
      Interact = other.Interact;
    }
    if (other.EndEquip != 0) {
      EndEquip = other.EndEquip;
    }
    if (other.EndHit != 0) {
      EndHit = other.EndHit;
    }
    if (other.BGM != 0) {
      BGM = other.BGM;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears more
    // than once keeps its last value, and fields absent from the stream keep what this instance
    // already held.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags, including a known field number sent with another wire type, are
          // skipped and not stored, so writing the message again drops them.
          input.SkipLastField();
          break;
        case 8: {
          Id = input.ReadUInt32();
          break;
        }
        case 18: {
          Name = input.ReadString();
          break;
        }
        case 26: {
          Content = input.ReadString();
          break;
        }
        case 34: {
          Unlock = input.ReadString();
          break;
        }
        case 40: {
          Enemy = input.ReadUInt32();
          break;
        }
        case 48: {
          Event = input.ReadUInt32();
          break;
        }
        case 58: {
          Background = input.ReadString();
          break;
        }
        case 64: {
          Level = input.ReadUInt32();
          break;
        }
        case 72: {
          CameraLens = input.ReadUInt32();
          break;
        }
        case 82: {
          FirstReward = input.ReadString();
          break;
        }
        case 90: {
          NormalReward = input.ReadString();
          break;
        }
        case 98: {
          FailedReward = input.ReadString();
          break;
        }
        case 104: {
          Interact = input.ReadUInt32();
          break;
        }
        case 112: {
          EndEquip = input.ReadUInt32();
          break;
        }
        case 120: {
          EndHit = input.ReadUInt32();
          break;
        }
        // ReadTag decodes the varint, so the two-byte tag of field 16 arrives here as the single
        // number 128.
        case 128: {
          BGM = input.ReadUInt32();
          break;
        }
      }
    }
  }
}

/// <summary>
///表数据数组
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class STAGEDATA_ARRAY : pb::IMessage<STAGEDATA_ARRAY> {
  /// <summary>
  /// Wraps a whole table as repeated field 1 of STAGEDATA items; an empty list writes nothing at
  /// all.
  /// </summary>
  private static readonly pb::MessageParser<STAGEDATA_ARRAY> _parser = new pb::MessageParser<STAGEDATA_ARRAY>(() => new STAGEDATA_ARRAY());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<STAGEDATA_ARRAY> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Second message type in the same descriptor, right after STAGEDATA.
    get { return global::UFramework.StagedataReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public STAGEDATA_ARRAY() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public STAGEDATA_ARRAY(STAGEDATA_ARRAY other) : this() {
    // Takes its own list from items_.Clone(), so adding or removing entries on the copy leaves the
    // source list as it was.
    items_ = other.items_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public STAGEDATA_ARRAY Clone() {
    return new STAGEDATA_ARRAY(this);
  }

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 with wire type 2. Each item goes out as its own length-prefixed message, and
  /// STAGEDATA.Parser builds each one on reading.
  /// </summary>
  private static readonly pb::FieldCodec<global::UFramework.STAGEDATA> _repeated_items_codec
      = pb::FieldCodec.ForMessage(10, global::UFramework.STAGEDATA.Parser);
  /// <summary>
  /// Readonly and exposed only through a getter, so callers edit this list in place and cannot
  /// replace it.
  /// </summary>
  private readonly pbc::RepeatedField<global::UFramework.STAGEDATA> items_ = new pbc::RepeatedField<global::UFramework.STAGEDATA>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::UFramework.STAGEDATA> Items {
    get { return items_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as STAGEDATA_ARRAY);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(STAGEDATA_ARRAY other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // True only when both lists hold the same number of items and the items match in order under
    // STAGEDATA.Equals.
    if(!items_.Equals(other.items_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Mixes the list's hash into the starting value 1, so equal lists give equal hashes.
    hash ^= items_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writes one tag-10 record per item, in list order.
    items_.WriteTo(output, _repeated_items_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Per item this is one tag byte, a varint length and that item's own CalculateSize. An item of
    // 5 bytes adds 1 + 1 + 5 = 7.
    size += items_.CalculateSize(_repeated_items_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(STAGEDATA_ARRAY other) {
    if (other == null) {
      return;
    }
    // Appends the other list's items after the current ones without removing duplicates, so
    // merging the same source twice doubles its entries.
    items_.Add(other.items_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // Each tag-10 record adds another item, so several concatenated encodings of the table build
    // one combined list rather than replacing each other.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          // Reads the length-prefixed message that follows this tag with the item codec and
          // appends it to the list.
          items_.AddEntriesFrom(input, _repeated_items_codec);
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
