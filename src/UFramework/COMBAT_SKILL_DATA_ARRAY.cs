/*
 * Wraps a list of COMBAT_SKILL_DATA messages as a protobuf message whose only field, number 1, is
 * repeated, and moves it to and from the wire format. Parsing goes through Parser or
 * MergeFrom(CodedInputStream), which appends each tag-10 record to items_. Writing goes through
 * CalculateSize and WriteTo, which share one codec, so the reported size matches the bytes
 * written.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class COMBAT_SKILL_DATA_ARRAY : pb::IMessage<COMBAT_SKILL_DATA_ARRAY>, global::System.IEquatable<COMBAT_SKILL_DATA_ARRAY>, pb::IDeepCloneable<COMBAT_SKILL_DATA_ARRAY> {
  private static readonly pb::MessageParser<COMBAT_SKILL_DATA_ARRAY> _parser = new pb::MessageParser<COMBAT_SKILL_DATA_ARRAY>(() => new COMBAT_SKILL_DATA_ARRAY());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<COMBAT_SKILL_DATA_ARRAY> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 has to match this message's position among the message types of the CombatSkillData
    // file descriptor; a wrong index hands reflection and JSON output another message's
    // descriptor.
    get { return global::UFramework.CombatSkillDataReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), the length-delimited form used for
  /// embedded messages.
  /// </summary>
  private static readonly pb::FieldCodec<global::UFramework.COMBAT_SKILL_DATA> _repeated_items_codec
      = pb::FieldCodec.ForMessage(10, global::UFramework.COMBAT_SKILL_DATA.Parser);
  private readonly pbc::RepeatedField<global::UFramework.COMBAT_SKILL_DATA> items_ = new pbc::RepeatedField<global::UFramework.COMBAT_SKILL_DATA>();

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 1;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public COMBAT_SKILL_DATA_ARRAY() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public COMBAT_SKILL_DATA_ARRAY(COMBAT_SKILL_DATA_ARRAY other) : this() {
    // other.items_.Clone() gives the copy its own list, so adding or removing entries on the clone
    // leaves the source's list as it was.
    items_ = other.items_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public COMBAT_SKILL_DATA_ARRAY Clone() {
    return new COMBAT_SKILL_DATA_ARRAY(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::UFramework.COMBAT_SKILL_DATA> Items {
    get { return items_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as COMBAT_SKILL_DATA_ARRAY);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(COMBAT_SKILL_DATA_ARRAY other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The lists are compared entry by entry in order, so the same entries in a different order
    // make the messages unequal.
    if(!items_.Equals(other.items_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    hash ^= items_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    items_.WriteTo(output, _repeated_items_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    size += items_.CalculateSize(_repeated_items_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(COMBAT_SKILL_DATA_ARRAY other) {
    if (other == null) {
      return;
    }
    // Appends other's entries after the existing ones instead of replacing them; merging a message
    // holding 2 items into one holding 3 leaves 5.
    items_.Add(other.items_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. Every tag-10 record appends to
    // the list. Any other tag is skipped and not stored, so such fields are gone if the message is
    // written out again.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          items_.AddEntriesFrom(input, _repeated_items_codec);
          break;
        }
      }
    }
  }

}

}

#endregion
