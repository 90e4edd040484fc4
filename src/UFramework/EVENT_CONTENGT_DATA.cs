/*
 * Holds one record of 22 unsigned-integer and string fields and converts it to and from the
 * protobuf binary wire format, with EVENT_CONTENGT_DATA_ARRAY holding a list of such records as
 * its repeated field 1. Decoding starts at a static Parser, which makes a blank record and fills
 * it through MergeFrom(CodedInputStream); that method dispatches on each tag and assigns values
 * through the property setters. Encoding runs through WriteTo, and CalculateSize must predict
 * exactly the bytes WriteTo emits. Zero and empty values count as absent everywhere: they are not
 * written, not merged, not hashed. The array type hands each item to the record's parser through a
 * shared codec.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  #region Messages
  public sealed partial class EVENT_CONTENGT_DATA : pb::IMessage<EVENT_CONTENGT_DATA>
  {
    /// <summary>
    /// Shared parser whose factory creates a blank record; parsing then fills it through
    /// MergeFrom(CodedInputStream), so any field missing from the input keeps its 0 or empty
    /// default.
    /// </summary>
    private static readonly pb::MessageParser<EVENT_CONTENGT_DATA> _parser = new pb::MessageParser<EVENT_CONTENGT_DATA>(() => new EVENT_CONTENGT_DATA());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EVENT_CONTENGT_DATA> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Reads the first message type of the file descriptor held by EventContengtDataReflection;
      // the index ties this class to its position among that descriptor's message types.
      get { return global::UFramework.EventContengtDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member so code holding only an IMessage reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EVENT_CONTENGT_DATA() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EVENT_CONTENGT_DATA(EVENT_CONTENGT_DATA other) : this() {
      id_ = other.id_;
      eventId_ = other.eventId_;
      order_ = other.order_;
      name_ = other.name_;
      character_ = other.character_;
      background_ = other.background_;
      isShake_ = other.isShake_;
      content_ = other.content_;
      bGM_ = other.bGM_;
      voice_ = other.voice_;
      sound_ = other.sound_;
      isOptional_ = other.isOptional_;
      choice_ = other.choice_;
      content01_ = other.content01_;
      choice01_ = other.choice01_;
      content02_ = other.content02_;
      choice02_ = other.choice02_;
      content03_ = other.content03_;
      choice03_ = other.choice03_;
      insertType_ = other.insertType_;
      insert_ = other.insert_;
      appearanceMode_ = other.appearanceMode_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EVENT_CONTENGT_DATA Clone() {
      // Clone runs the copy constructor, so the result is a separate instance that Equals reports
      // as equal to the original.
      return new EVENT_CONTENGT_DATA(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Unsigned fields start at 0, and the wire format treats 0 as unset: WriteTo skips it, so a
    /// reader cannot tell an explicit 0 from a missing field.
    /// </summary>
    private uint id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "event_id" field.</summary>
    public const int EventIdFieldNumber = 2;
    private uint eventId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint EventId {
      get { return eventId_; }
      set {
        eventId_ = value;
      }
    }

    /// <summary>Field number for the "order" field.</summary>
    public const int OrderFieldNumber = 3;
    private uint order_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Order {
      get { return order_; }
      set {
        order_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 4;
    /// <summary>
    /// String fields start as "" and the setter rejects null through CheckNotNull, so code that
    /// reads Length on these fields never meets null; assign "" to clear a field.
    /// </summary>
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "character" field.</summary>
    public const int CharacterFieldNumber = 5;
    private string character_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Character {
      get { return character_; }
      set {
        character_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "background" field.</summary>
    public const int BackgroundFieldNumber = 6;
    private string background_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Background {
      get { return background_; }
      set {
        background_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "is_shake" field.</summary>
    public const int IsShakeFieldNumber = 7;
    private uint isShake_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint IsShake {
      get { return isShake_; }
      set {
        isShake_ = value;
      }
    }

    /// <summary>Field number for the "content" field.</summary>
    public const int ContentFieldNumber = 8;
    private string content_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Content {
      get { return content_; }
      set {
        content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "BGM" field.</summary>
    public const int BGMFieldNumber = 9;
    private uint bGM_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint BGM {
      get { return bGM_; }
      set {
        bGM_ = value;
      }
    }

    /// <summary>Field number for the "voice" field.</summary>
    public const int VoiceFieldNumber = 10;
    private uint voice_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Voice {
      get { return voice_; }
      set {
        voice_ = value;
      }
    }

    /// <summary>Field number for the "sound" field.</summary>
    public const int SoundFieldNumber = 11;
    private uint sound_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Sound {
      get { return sound_; }
      set {
        sound_ = value;
      }
    }

    /// <summary>Field number for the "is_optional" field.</summary>
    public const int IsOptionalFieldNumber = 12;
    private uint isOptional_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint IsOptional {
      get { return isOptional_; }
      set {
        isOptional_ = value;
      }
    }

    /// <summary>Field number for the "choice" field.</summary>
    public const int ChoiceFieldNumber = 13;
    private string choice_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Choice {
      get { return choice_; }
      set {
        choice_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "content01" field.</summary>
    public const int Content01FieldNumber = 14;
    private string content01_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Content01 {
      get { return content01_; }
      set {
        content01_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "choice01" field.</summary>
    public const int Choice01FieldNumber = 15;
    private string choice01_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Choice01 {
      get { return choice01_; }
      set {
        choice01_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "content02" field.</summary>
    public const int Content02FieldNumber = 16;
    /// <summary>
    /// From field 16 onward the tag needs two bytes, which is why WriteTo and CalculateSize handle
    /// Content02 and every later field with two-byte tags.
    /// </summary>
    private string content02_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Content02 {
      get { return content02_; }
      set {
        content02_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "choice02" field.</summary>
    public const int Choice02FieldNumber = 17;
    private string choice02_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Choice02 {
      get { return choice02_; }
      set {
        choice02_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "content03" field.</summary>
    public const int Content03FieldNumber = 18;
    private string content03_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Content03 {
      get { return content03_; }
      set {
        content03_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "choice03" field.</summary>
    public const int Choice03FieldNumber = 19;
    private string choice03_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Choice03 {
      get { return choice03_; }
      set {
        choice03_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "insert_type" field.</summary>
    public const int InsertTypeFieldNumber = 20;
    private uint insertType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint InsertType {
      get { return insertType_; }
      set {
        insertType_ = value;
      }
    }

    /// <summary>Field number for the "insert" field.</summary>
    public const int InsertFieldNumber = 21;
    private string insert_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Insert {
      get { return insert_; }
      set {
        insert_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "appearance_mode" field.</summary>
    public const int AppearanceModeFieldNumber = 22;
    private uint appearanceMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AppearanceMode {
      get { return appearanceMode_; }
      set {
        appearanceMode_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The "as" cast yields null for any other type, and the typed overload reports null as not
      // equal.
      return Equals(other as EVENT_CONTENGT_DATA);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EVENT_CONTENGT_DATA other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same instance short-circuits to true without comparing fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every field in turn; string inequality here is ordinal, so text differing only in
      // case counts as different.
      if (Id != other.Id) return false;
      if (EventId != other.EventId) return false;
      if (Order != other.Order) return false;
      if (Name != other.Name) return false;
      if (Character != other.Character) return false;
      if (Background != other.Background) return false;
      if (IsShake != other.IsShake) return false;
      if (Content != other.Content) return false;
      if (BGM != other.BGM) return false;
      if (Voice != other.Voice) return false;
      if (Sound != other.Sound) return false;
      if (IsOptional != other.IsOptional) return false;
      if (Choice != other.Choice) return false;
      if (Content01 != other.Content01) return false;
      if (Choice01 != other.Choice01) return false;
      if (Content02 != other.Content02) return false;
      if (Choice02 != other.Choice02) return false;
      if (Content03 != other.Content03) return false;
      if (Choice03 != other.Choice03) return false;
      if (InsertType != other.InsertType) return false;
      if (Insert != other.Insert) return false;
      if (AppearanceMode != other.AppearanceMode) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, the same fields WriteTo would
      // emit, so records that are Equal hash alike. Equal values can cancel: with Id = 5 and
      // EventId = 5 the uint hashes give 1 ^ 5 ^ 5 = 1, the same as an empty record, and only
      // Equals separates them.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (EventId != 0) hash ^= EventId.GetHashCode();
      if (Order != 0) hash ^= Order.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Character.Length != 0) hash ^= Character.GetHashCode();
      if (Background.Length != 0) hash ^= Background.GetHashCode();
      if (IsShake != 0) hash ^= IsShake.GetHashCode();
      if (Content.Length != 0) hash ^= Content.GetHashCode();
      if (BGM != 0) hash ^= BGM.GetHashCode();
      if (Voice != 0) hash ^= Voice.GetHashCode();
      if (Sound != 0) hash ^= Sound.GetHashCode();
      if (IsOptional != 0) hash ^= IsOptional.GetHashCode();
      if (Choice.Length != 0) hash ^= Choice.GetHashCode();
      if (Content01.Length != 0) hash ^= Content01.GetHashCode();
      if (Choice01.Length != 0) hash ^= Choice01.GetHashCode();
      if (Content02.Length != 0) hash ^= Content02.GetHashCode();
      if (Choice02.Length != 0) hash ^= Choice02.GetHashCode();
      if (Content03.Length != 0) hash ^= Content03.GetHashCode();
      if (Choice03.Length != 0) hash ^= Choice03.GetHashCode();
      if (InsertType != 0) hash ^= InsertType.GetHashCode();
      if (Insert.Length != 0) hash ^= Insert.GetHashCode();
      if (AppearanceMode != 0) hash ^= AppearanceMode.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON text form of the record for logs and debugging, not for storage.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in ascending field-number order, each as a tag followed by its value;
    /// MergeFrom dispatches by tag, so order matters for stable output rather than for decoding.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0) {
        // A tag is (field number << 3) | wire type; Id is field 1 as a varint (wire type 0), so 1
        // << 3 | 0 = 8.
        output.WriteRawTag(8);
        output.WriteUInt32(Id);
      }
      if (EventId != 0) {
        output.WriteRawTag(16);
        output.WriteUInt32(EventId);
      }
      if (Order != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(Order);
      }
      if (Name.Length != 0) {
        // Name is field 4 as length-delimited (wire type 2): 4 << 3 | 2 = 34; WriteString then
        // emits the UTF-8 byte length and the bytes.
        output.WriteRawTag(34);
        output.WriteString(Name);
      }
      if (Character.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Character);
      }
      if (Background.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Background);
      }
      if (IsShake != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(IsShake);
      }
      if (Content.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Content);
      }
      if (BGM != 0) {
        output.WriteRawTag(72);
        output.WriteUInt32(BGM);
      }
      if (Voice != 0) {
        output.WriteRawTag(80);
        output.WriteUInt32(Voice);
      }
      if (Sound != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(Sound);
      }
      if (IsOptional != 0) {
        output.WriteRawTag(96);
        output.WriteUInt32(IsOptional);
      }
      if (Choice.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(Choice);
      }
      if (Content01.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(Content01);
      }
      if (Choice01.Length != 0) {
        output.WriteRawTag(122);
        output.WriteString(Choice01);
      }
      if (Content02.Length != 0) {
        // Field 16 with wire type 2 gives 16 << 3 | 2 = 130, above 127, so the varint takes two
        // bytes: the low seven bits 2 with the continuation bit make 130, then 130 >> 7 = 1.
        output.WriteRawTag(130, 1);
        output.WriteString(Content02);
      }
      if (Choice02.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(Choice02);
      }
      if (Content03.Length != 0) {
        output.WriteRawTag(146, 1);
        output.WriteString(Content03);
      }
      if (Choice03.Length != 0) {
        output.WriteRawTag(154, 1);
        output.WriteString(Choice03);
      }
      if (InsertType != 0) {
        output.WriteRawTag(160, 1);
        output.WriteUInt32(InsertType);
      }
      if (Insert.Length != 0) {
        output.WriteRawTag(170, 1);
        output.WriteString(Insert);
      }
      if (AppearanceMode != 0) {
        // Field 22 as a varint: 22 << 3 = 176, written as 176 (low bits 48 plus continuation bit)
        // and then 1.
        output.WriteRawTag(176, 1);
        output.WriteUInt32(AppearanceMode);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must agree byte for byte with WriteTo: the same skip conditions, one tag byte for fields 1
      // to 15 and two from 16 on, or a buffer sized from this total will not match the written
      // output.
      int size = 0;
      if (Id != 0) {
        // ComputeUInt32Size gives the varint length: 1 byte for 0 to 127, 2 for 128 to 16383, up
        // to 5; Id = 300 adds 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Id);
      }
      if (EventId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(EventId);
      }
      if (Order != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Order);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so Name "abc" adds 1
        // tag + 1 length + 3 = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Character.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Character);
      }
      if (Background.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Background);
      }
      if (IsShake != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(IsShake);
      }
      if (Content.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Content);
      }
      if (BGM != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(BGM);
      }
      if (Voice != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Voice);
      }
      if (Sound != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Sound);
      }
      if (IsOptional != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(IsOptional);
      }
      if (Choice.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Choice);
      }
      if (Content01.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Content01);
      }
      if (Choice01.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Choice01);
      }
      if (Content02.Length != 0) {
        // Two tag bytes here, matching the two-byte tag Content02 gets in WriteTo.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Content02);
      }
      if (Choice02.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Choice02);
      }
      if (Content03.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Content03);
      }
      if (Choice03.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Choice03);
      }
      if (InsertType != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(InsertType);
      }
      if (Insert.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Insert);
      }
      if (AppearanceMode != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(AppearanceMode);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EVENT_CONTENGT_DATA other) {
      // Merging null leaves this record unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can set fields but never clear them:
      // other.Id = 0 leaves this Id as it was, while any nonzero value replaces it.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.EventId != 0) {
        EventId = other.EventId;
      }
      if (other.Order != 0) {
        Order = other.Order;
      }
      // An empty string in other is treated as unset and leaves this Name in place.
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Character.Length != 0) {
        Character = other.Character;
      }
      if (other.Background.Length != 0) {
        Background = other.Background;
      }
      if (other.IsShake != 0) {
        IsShake = other.IsShake;
      }
      if (other.Content.Length != 0) {
        Content = other.Content;
      }
      if (other.BGM != 0) {
        BGM = other.BGM;
      }
      if (other.Voice != 0) {
        Voice = other.Voice;
      }
      if (other.Sound != 0) {
        Sound = other.Sound;
      }
      if (other.IsOptional != 0) {
        IsOptional = other.IsOptional;
      }
      if (other.Choice.Length != 0) {
        Choice = other.Choice;
      }
      if (other.Content01.Length != 0) {
        Content01 = other.Content01;
      }
      if (other.Choice01.Length != 0) {
        Choice01 = other.Choice01;
      }
      if (other.Content02.Length != 0) {
        Content02 = other.Content02;
      }
      if (other.Choice02.Length != 0) {
        Choice02 = other.Choice02;
      }
      if (other.Content03.Length != 0) {
        Content03 = other.Content03;
      }
      if (other.Choice03.Length != 0) {
        Choice03 = other.Choice03;
      }
      if (other.InsertType != 0) {
        InsertType = other.InsertType;
      }
      if (other.Insert.Length != 0) {
        Insert = other.Insert;
      }
      if (other.AppearanceMode != 0) {
        AppearanceMode = other.AppearanceMode;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; each tag arrives as one
      // decoded number, so two-byte tags show up as single values such as 130.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag without a case, including a known field number with an unexpected wire type
            // (tag 10 would be field 1 as length-delimited), is skipped and its data discarded.
            input.SkipLastField();
            break;
          case 8: {
            // A field that appears more than once is overwritten on each read, so the last
            // occurrence in the input wins.
            Id = input.ReadUInt32();
            break;
          }
          case 16: {
            EventId = input.ReadUInt32();
            break;
          }
          case 24: {
            Order = input.ReadUInt32();
            break;
          }
          case 34: {
            // ReadString takes the length prefix and decodes that many bytes as UTF-8.
            Name = input.ReadString();
            break;
          }
          case 42: {
            Character = input.ReadString();
            break;
          }
          case 50: {
            Background = input.ReadString();
            break;
          }
          case 56: {
            IsShake = input.ReadUInt32();
            break;
          }
          case 66: {
            Content = input.ReadString();
            break;
          }
          case 72: {
            BGM = input.ReadUInt32();
            break;
          }
          case 80: {
            Voice = input.ReadUInt32();
            break;
          }
          case 88: {
            Sound = input.ReadUInt32();
            break;
          }
          case 96: {
            IsOptional = input.ReadUInt32();
            break;
          }
          case 106: {
            Choice = input.ReadString();
            break;
          }
          case 114: {
            Content01 = input.ReadString();
            break;
          }
          case 122: {
            Choice01 = input.ReadString();
            break;
          }
          // 130 is the decoded two-byte tag 130, 1 from WriteTo: field 16, Content02.
          case 130: {
            Content02 = input.ReadString();
            break;
          }
          case 138: {
            Choice02 = input.ReadString();
            break;
          }
          case 146: {
            Content03 = input.ReadString();
            break;
          }
          case 154: {
            Choice03 = input.ReadString();
            break;
          }
          // 160 = 20 << 3 | 0, the varint InsertType field.
          case 160: {
            InsertType = input.ReadUInt32();
            break;
          }
          case 170: {
            Insert = input.ReadString();
            break;
          }
          case 176: {
            // 176 = 22 << 3 | 0, AppearanceMode, the highest field number in this record.
            AppearanceMode = input.ReadUInt32();
            break;
          }
        }
      }
    }
  }

  public sealed partial class EVENT_CONTENGT_DATA_ARRAY : pb::IMessage<EVENT_CONTENGT_DATA_ARRAY>
  {
    /// <summary>
    /// Parser for the list wrapper; each parse starts from an empty list.
    /// </summary>
    private static readonly pb::MessageParser<EVENT_CONTENGT_DATA_ARRAY> _parser = new pb::MessageParser<EVENT_CONTENGT_DATA_ARRAY>(() => new EVENT_CONTENGT_DATA_ARRAY());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<EVENT_CONTENGT_DATA_ARRAY> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Second message type in the same descriptor, right after the single record.
      get { return global::UFramework.EventContengtDataReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EVENT_CONTENGT_DATA_ARRAY() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EVENT_CONTENGT_DATA_ARRAY(EVENT_CONTENGT_DATA_ARRAY other) : this() {
      // Clones the list so the copy owns a separate list; adding or removing items on one array
      // leaves the other's list unchanged.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EVENT_CONTENGT_DATA_ARRAY Clone() {
      return new EVENT_CONTENGT_DATA_ARRAY(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Codec for field 1 as length-delimited messages, tag 1 &lt;&lt; 3 | 2 = 10; each item goes
    /// out as the tag, its byte length and its own encoding, and is read back through
    /// EVENT_CONTENGT_DATA.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::UFramework.EVENT_CONTENGT_DATA> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::UFramework.EVENT_CONTENGT_DATA.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter: callers add, remove or change items in place but
    /// cannot replace the list, which starts empty and is never null.
    /// </summary>
    private readonly pbc::RepeatedField<global::UFramework.EVENT_CONTENGT_DATA> items_ = new pbc::RepeatedField<global::UFramework.EVENT_CONTENGT_DATA>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::UFramework.EVENT_CONTENGT_DATA> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as EVENT_CONTENGT_DATA_ARRAY);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(EVENT_CONTENGT_DATA_ARRAY other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares counts and then items in order, so the same records in a different
      // order make the arrays unequal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Mixes in the list's hash so that arrays with equal lists hash alike.
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Emits each item with tag 10; an empty list writes nothing at all.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Counts, for each item, the tag byte, the length prefix and the item's own CalculateSize.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(EVENT_CONTENGT_DATA_ARRAY other) {
      if (other == null) {
        return;
      }
      // Appends other's items after the existing ones instead of replacing them: merging a 3-item
      // array into a 2-item one leaves 5 items.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until the end of input; tags other than 10 are skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Each tag 10 yields one record appended to the list, so repeated occurrences build up
            // rather than overwrite as scalar fields do.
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
