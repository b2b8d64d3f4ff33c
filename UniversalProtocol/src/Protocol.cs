/*
 * Defines two Protocol Buffers message classes: a PowerShell execution-environment configuration
 * with scalar settings and repeated lists, and a cache entry made of five strings. In each class,
 * InternalWriteTo writes only non-default fields as tag-prefixed values in ascending field-number
 * order, and CalculateSize mirrors it to predict the exact byte count. InternalMergeFrom reads
 * tags until end of input and sends each one to the matching property or repeated list. Tags it
 * does not recognise go into _unknownFields. That set is written back out, compared in Equals and
 * merged, so fields this schema does not define survive a parse-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Represents the PowerShell execution environment
/// </summary>
public sealed partial class executionEnvironment : pb::IMessage<executionEnvironment>
    , pb::IBufferMessage
{
  /// <summary>
  /// A single shared parser per class; each parse starts from an empty instance built by this
  /// factory and merges the input bytes into it.
  /// </summary>
  private static readonly pb::MessageParser<executionEnvironment> _parser = new pb::MessageParser<executionEnvironment>(() => new executionEnvironment());
  /// <summary>
  /// Stays null until a parse or merge meets an unrecognised tag; every method that uses it checks
  /// for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  public const int StartupScriptFieldNumber = 1;
  /// <summary>
  /// 18 is field 2 shifted left three bits with wire type 2 (length-delimited), so each variable is
  /// written as its own tagged nested message; this must agree with VariablesFieldNumber and with
  /// case 18 in InternalMergeFrom.
  /// </summary>
  private static readonly pb::FieldCodec<variable> _repeated_variables_codec
      = pb::FieldCodec.ForMessage(18, variable.Parser);
  public const int VariablesFieldNumber = 2;
  private static readonly pb::FieldCodec<string> _repeated_modules_codec
      = pb::FieldCodec.ForString(26);
  public const int ModulesFieldNumber = 3;
  /// <summary>
  /// Boolean fields use varint wire type 0, so field 4 becomes tag 32 (4 &lt;&lt; 3 | 0); fields 9,
  /// 10, 11 and 12 become 72, 80, 88 and 96 the same way.
  /// </summary>
  public const int PersistentRunspaceFieldNumber = 4;
  private bool persistentRunspace_;
  private static readonly pb::FieldCodec<string> _repeated_psModulePath_codec
      = pb::FieldCodec.ForString(42);
  public const int PsModulePathFieldNumber = 5;
  public const int ScriptContentFieldNumber = 6;
  private static readonly pb::FieldCodec<string> _repeated_startupScripts_codec
      = pb::FieldCodec.ForString(58);
  public const int StartupScriptsFieldNumber = 7;
  public const int NameFieldNumber = 8;
  public const int RunspaceRecyclingFieldNumber = 9;
  private bool runspaceRecycling_;
  public const int HighPerformanceFieldNumber = 10;
  private bool highPerformance_;
  public const int MaxRunspacesFieldNumber = 11;
  /// <summary>
  /// The int default is 0, and 0 is never written to the wire, so an unset value and an explicit 0
  /// look the same to a reader.
  /// </summary>
  private int maxRunspaces_;
  public const int EnableDebuggerFieldNumber = 12;
  private bool enableDebugger_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<executionEnvironment> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position 9 in the message types of CommonReflection's file
    // descriptor, so that position must stay matched to this message.
    get { return global::CommonReflection.Descriptor.MessageTypes[9]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// String fields start as "" rather than null, and their setters reject null, so the Length
  /// checks in hashing, writing and sizing never meet a null string.
  /// </summary>
  private string startupScript_ = "";
  private readonly pbc::RepeatedField<variable> variables_ = new pbc::RepeatedField<variable>();
  private readonly pbc::RepeatedField<string> modules_ = new pbc::RepeatedField<string>();
  private readonly pbc::RepeatedField<string> psModulePath_ = new pbc::RepeatedField<string>();
  private string scriptContent_ = "";
  private readonly pbc::RepeatedField<string> startupScripts_ = new pbc::RepeatedField<string>();
  private string name_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public executionEnvironment() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public executionEnvironment(executionEnvironment other) : this() {
    startupScript_ = other.startupScript_;
    // The repeated lists are cloned instead of assigned, so adding to or removing from the copy's
    // lists leaves the source message's lists untouched.
    variables_ = other.variables_.Clone();
    modules_ = other.modules_.Clone();
    persistentRunspace_ = other.persistentRunspace_;
    psModulePath_ = other.psModulePath_.Clone();
    scriptContent_ = other.scriptContent_;
    startupScripts_ = other.startupScripts_.Clone();
    name_ = other.name_;
    runspaceRecycling_ = other.runspaceRecycling_;
    highPerformance_ = other.highPerformance_;
    maxRunspaces_ = other.maxRunspaces_;
    enableDebugger_ = other.enableDebugger_;
    // Unknown fields are cloned too, so a copy still carries data from tags this schema does not
    // know and writes it back out.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public executionEnvironment Clone() {
    return new executionEnvironment(this);
  }

  /// <summary>
  /// The path to the PowerShell script that initializes this environment
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string StartupScript {
    get { return startupScript_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, which keeps the never-null rule for
      // string fields; clear a field by assigning "".
      startupScript_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Variables are injected into the execution pipeline
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<variable> Variables {
    // There is no setter, so callers fill or clear this list in place; the list instance lives for
    // the whole life of the message.
    get { return variables_; }
  }

  /// <summary>
  /// Modules are loaded into the execution pipeline
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> Modules {
    get { return modules_; }
  }

  /// <summary>
  /// Determines if the runspace should remain running (true) or be disposed of after script execution (false)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool PersistentRunspace {
    get { return persistentRunspace_; }
    set {
      persistentRunspace_ = value;
    }
  }

  /// <summary>
  /// PSModule paths are appendend to the existing PSModule paths
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> PsModulePath {
    get { return psModulePath_; }
  }

  /// <summary>
  /// This field is set only in the response sent from the client
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ScriptContent {
    get { return scriptContent_; }
    set {
      scriptContent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Scripts are dot sourced after the PowerShell modules are loaded
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<string> StartupScripts {
    get { return startupScripts_; }
  }

  /// <summary>
  /// The human-readable identifier for this environment
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// If true, runspaces are reused to avoid initial start-up costs
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool RunspaceRecycling {
    get { return runspaceRecycling_; }
    set {
      runspaceRecycling_ = value;
    }
  }

  /// <summary>
  /// If true, no working directory is specified for script execution
  /// (This should be set to true in cases where PowerShell will be used concurrently from different environments)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HighPerformance {
    get { return highPerformance_; }
    set {
      highPerformance_ = value;
    }
  }

  /// <summary>
  /// Changing the value of the runspace will result in the creation of a new RunspacePool with the new set of runspaces
  /// this enables script execution to be controlled by the client and limited to one or more runspaces per environment.
  /// A default value of 1 (only one runspace will be started) will be used if no value is specified
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MaxRunspaces {
    get { return maxRunspaces_; }
    set {
      // No range check is made; a negative value is stored and serialized as is, while 0 is
      // treated as unset and left out of the output.
      maxRunspaces_ = value;
    }
  }

  /// <summary>
  /// Modifies the runspace options which allows the execution of interactive debugging scenarios
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool EnableDebugger {
    get { return enableDebugger_; }
    set {
      enableDebugger_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as executionEnvironment);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(executionEnvironment other) {
    // A null argument, or one that is not an executionEnvironment (Equals(object) turns it into
    // null via as), is never equal.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Every field is compared, and repeated lists must match element by element in the same order,
    // so the same modules listed in a different order make the messages unequal.
    if (StartupScript != other.StartupScript) return false;
    if(!variables_.Equals(other.variables_)) return false;
    if(!modules_.Equals(other.modules_)) return false;
    if (PersistentRunspace != other.PersistentRunspace) return false;
    if(!psModulePath_.Equals(other.psModulePath_)) return false;
    if (ScriptContent != other.ScriptContent) return false;
    if(!startupScripts_.Equals(other.startupScripts_)) return false;
    if (Name != other.Name) return false;
    if (RunspaceRecycling != other.RunspaceRecycling) return false;
    if (HighPerformance != other.HighPerformance) return false;
    if (MaxRunspaces != other.MaxRunspaces) return false;
    if (EnableDebugger != other.EnableDebugger) return false;
    // Unknown fields count toward equality, so two messages with identical known fields but
    // different unrecognised data are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Default-valued scalars are left out of the XOR, so a message with every field unset keeps
    // the starting hash of 1.
    if (StartupScript.Length != 0) hash ^= StartupScript.GetHashCode();
    hash ^= variables_.GetHashCode();
    hash ^= modules_.GetHashCode();
    if (PersistentRunspace != false) hash ^= PersistentRunspace.GetHashCode();
    hash ^= psModulePath_.GetHashCode();
    if (ScriptContent.Length != 0) hash ^= ScriptContent.GetHashCode();
    hash ^= startupScripts_.GetHashCode();
    if (Name.Length != 0) hash ^= Name.GetHashCode();
    if (RunspaceRecycling != false) hash ^= RunspaceRecycling.GetHashCode();
    if (HighPerformance != false) hash ^= HighPerformance.GetHashCode();
    if (MaxRunspaces != 0) hash ^= MaxRunspaces.GetHashCode();
    if (EnableDebugger != false) hash ^= EnableDebugger.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage routes into InternalWriteTo below, so both serialization paths produce the
    // same bytes.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Proto3 rules leave out default values: an empty StartupScript writes nothing. "a.ps1" writes
    // tag byte 10, a length byte 5, then the five UTF-8 bytes.
    if (StartupScript.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(StartupScript);
    }
    // Each list element is written with its own tag through the matching codec, so an empty list
    // adds no bytes.
    variables_.WriteTo(ref output, _repeated_variables_codec);
    modules_.WriteTo(ref output, _repeated_modules_codec);
    if (PersistentRunspace != false) {
      output.WriteRawTag(32);
      output.WriteBool(PersistentRunspace);
    }
    psModulePath_.WriteTo(ref output, _repeated_psModulePath_codec);
    if (ScriptContent.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(ScriptContent);
    }
    startupScripts_.WriteTo(ref output, _repeated_startupScripts_codec);
    if (Name.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(Name);
    }
    if (RunspaceRecycling != false) {
      output.WriteRawTag(72);
      output.WriteBool(RunspaceRecycling);
    }
    if (HighPerformance != false) {
      output.WriteRawTag(80);
      output.WriteBool(HighPerformance);
    }
    if (MaxRunspaces != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(MaxRunspaces);
    }
    if (EnableDebugger != false) {
      output.WriteRawTag(96);
      output.WriteBool(EnableDebugger);
    }
    // Unrecognised fields kept from parsing are written last, after all known fields.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // This count must match InternalWriteTo field for field; any field added to one method has to
    // be added to the other, or length prefixes computed from this size will be wrong.
    int size = 0;
    if (StartupScript.Length != 0) {
      // One byte for the tag plus the length-prefixed UTF-8 string. For "a.ps1": 1 + (1 length
      // byte + 5 bytes) = 7.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(StartupScript);
    }
    size += variables_.CalculateSize(_repeated_variables_codec);
    size += modules_.CalculateSize(_repeated_modules_codec);
    if (PersistentRunspace != false) {
      // A true bool costs one tag byte plus one varint byte holding 1.
      size += 1 + 1;
    }
    size += psModulePath_.CalculateSize(_repeated_psModulePath_codec);
    if (ScriptContent.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ScriptContent);
    }
    size += startupScripts_.CalculateSize(_repeated_startupScripts_codec);
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (RunspaceRecycling != false) {
      size += 1 + 1;
    }
    if (HighPerformance != false) {
      size += 1 + 1;
    }
    if (MaxRunspaces != 0) {
      // ComputeInt32Size sign-extends negative values, so MaxRunspaces = 4 costs 1 + 1 = 2 bytes
      // while -1 costs 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxRunspaces);
    }
    if (EnableDebugger != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(executionEnvironment other) {
    // Merging from null does nothing, with no exception.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite this message, so a merge can never reset a field back to
    // "", false or 0.
    if (other.StartupScript.Length != 0) {
      StartupScript = other.StartupScript;
    }
    // Repeated lists are appended, not replaced. Merging twice from the same source duplicates
    // every module, path and script.
    variables_.Add(other.variables_);
    modules_.Add(other.modules_);
    if (other.PersistentRunspace != false) {
      PersistentRunspace = other.PersistentRunspace;
    }
    psModulePath_.Add(other.psModulePath_);
    if (other.ScriptContent.Length != 0) {
      ScriptContent = other.ScriptContent;
    }
    startupScripts_.Add(other.startupScripts_);
    if (other.Name.Length != 0) {
      Name = other.Name;
    }
    if (other.RunspaceRecycling != false) {
      RunspaceRecycling = other.RunspaceRecycling;
    }
    if (other.HighPerformance != false) {
      HighPerformance = other.HighPerformance;
    }
    if (other.MaxRunspaces != 0) {
      MaxRunspaces = other.MaxRunspaces;
    }
    if (other.EnableDebugger != false) {
      EnableDebugger = other.EnableDebugger;
    }
    // Unknown fields from both messages are combined, with this message's set created if it was
    // null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; fields may arrive in any
    // order.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed below is kept as an unknown field instead of being dropped, so
          // newer senders' data is preserved.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If the same scalar tag appears more than once, each read overwrites the last, so the
          // final occurrence wins.
          StartupScript = input.ReadString();
          break;
        }
        case 18: {
          // Each occurrence of tag 18 appends one parsed variable, so parsing into a non-empty
          // message adds to the existing list.
          variables_.AddEntriesFrom(ref input, _repeated_variables_codec);
          break;
        }
        case 26: {
          modules_.AddEntriesFrom(ref input, _repeated_modules_codec);
          break;
        }
        case 32: {
          PersistentRunspace = input.ReadBool();
          break;
        }
        case 42: {
          psModulePath_.AddEntriesFrom(ref input, _repeated_psModulePath_codec);
          break;
        }
        case 50: {
          ScriptContent = input.ReadString();
          break;
        }
        case 58: {
          startupScripts_.AddEntriesFrom(ref input, _repeated_startupScripts_codec);
          break;
        }
        case 66: {
          Name = input.ReadString();
          break;
        }
        case 72: {
          RunspaceRecycling = input.ReadBool();
          break;
        }
        case 80: {
          HighPerformance = input.ReadBool();
          break;
        }
        case 88: {
          // Reads the varint as a signed 32-bit value, matching the WriteInt32 encoding used when
          // writing.
          MaxRunspaces = input.ReadInt32();
          break;
        }
        case 96: {
          EnableDebugger = input.ReadBool();
          break;
        }
      }
    }
  }
}

public sealed partial class cacheItem : pb::IMessage<cacheItem>
    , pb::IBufferMessage
{
  /// <summary>
  /// The cache entry carries key, value and three expiration settings, all as plain strings;
  /// nothing here parses or checks their format, and the parser works the same way as
  /// executionEnvironment's.
  /// </summary>
  private static readonly pb::MessageParser<cacheItem> _parser = new pb::MessageParser<cacheItem>(() => new cacheItem());
  private pb::UnknownFieldSet _unknownFields;

  public const int KeyFieldNumber = 1;
  public const int ValueFieldNumber = 2;
  public const int AbsoluteExpirationFieldNumber = 3;
  public const int AbsoluteExpirationRelativeToNowFieldNumber = 4;
  public const int SlidingExpirationFieldNumber = 5;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<cacheItem> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Looked up at position 10 of the same message types list used by executionEnvironment.
    get { return global::CommonReflection.Descriptor.MessageTypes[10]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// All five fields default to "", and an empty string is treated as unset when writing, sizing,
  /// hashing and merging.
  /// </summary>
  private string key_ = "";
  private string value_ = "";
  private string absoluteExpiration_ = "";
  private string absoluteExpirationRelativeToNow_ = "";
  private string slidingExpiration_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public cacheItem() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public cacheItem(cacheItem other) : this() {
    key_ = other.key_;
    value_ = other.value_;
    absoluteExpiration_ = other.absoluteExpiration_;
    absoluteExpirationRelativeToNow_ = other.absoluteExpirationRelativeToNow_;
    slidingExpiration_ = other.slidingExpiration_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public cacheItem Clone() {
    return new cacheItem(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Key {
    get { return key_; }
    set {
      // Null is rejected with ArgumentNullException here and in the other four setters.
      key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Value {
    get { return value_; }
    set {
      value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AbsoluteExpiration {
    get { return absoluteExpiration_; }
    set {
      absoluteExpiration_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AbsoluteExpirationRelativeToNow {
    get { return absoluteExpirationRelativeToNow_; }
    set {
      absoluteExpirationRelativeToNow_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string SlidingExpiration {
    get { return slidingExpiration_; }
    set {
      slidingExpiration_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as cacheItem);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(cacheItem other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // C# string != is an ordinal, case-sensitive comparison, so "Key" and "key" count as
    // different.
    if (Key != other.Key) return false;
    if (Value != other.Value) return false;
    if (AbsoluteExpiration != other.AbsoluteExpiration) return false;
    if (AbsoluteExpirationRelativeToNow != other.AbsoluteExpirationRelativeToNow) return false;
    if (SlidingExpiration != other.SlidingExpiration) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Empty strings are skipped, so a cacheItem with every field empty and no unknown fields
    // hashes to 1.
    if (Key.Length != 0) hash ^= Key.GetHashCode();
    if (Value.Length != 0) hash ^= Value.GetHashCode();
    if (AbsoluteExpiration.Length != 0) hash ^= AbsoluteExpiration.GetHashCode();
    if (AbsoluteExpirationRelativeToNow.Length != 0) hash ^= AbsoluteExpirationRelativeToNow.GetHashCode();
    if (SlidingExpiration.Length != 0) hash ^= SlidingExpiration.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // All five fields are length-delimited strings with tags 10, 18, 26, 34 and 42, i.e. field
    // numbers 1 to 5 shifted left three bits with wire type 2.
    if (Key.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(Key);
    }
    if (Value.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Value);
    }
    if (AbsoluteExpiration.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(AbsoluteExpiration);
    }
    if (AbsoluteExpirationRelativeToNow.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(AbsoluteExpirationRelativeToNow);
    }
    if (SlidingExpiration.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(SlidingExpiration);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Key.Length != 0) {
      // For Key = "k1": 1 tag byte + 1 length byte + 2 bytes = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
    }
    if (Value.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
    }
    if (AbsoluteExpiration.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AbsoluteExpiration);
    }
    if (AbsoluteExpirationRelativeToNow.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AbsoluteExpirationRelativeToNow);
    }
    if (SlidingExpiration.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SlidingExpiration);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(cacheItem other) {
    if (other == null) {
      return;
    }
    // As in executionEnvironment, an empty source field leaves the target's value in place, so a
    // merge cannot clear a key or value.
    if (other.Key.Length != 0) {
      Key = other.Key;
    }
    if (other.Value.Length != 0) {
      Value = other.Value;
    }
    if (other.AbsoluteExpiration.Length != 0) {
      AbsoluteExpiration = other.AbsoluteExpiration;
    }
    if (other.AbsoluteExpirationRelativeToNow.Length != 0) {
      AbsoluteExpirationRelativeToNow = other.AbsoluteExpirationRelativeToNow;
    }
    if (other.SlidingExpiration.Length != 0) {
      SlidingExpiration = other.SlidingExpiration;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Loops until ReadTag returns 0 at the end of the input, handling fields in whatever order
    // they arrive.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unknown tags are kept so that data from fields this schema does not define round-trips
          // unchanged.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // A repeated Key tag overwrites the earlier value, so the last occurrence in the input
          // wins.
          Key = input.ReadString();
          break;
        }
        case 18: {
          Value = input.ReadString();
          break;
        }
        case 26: {
          AbsoluteExpiration = input.ReadString();
          break;
        }
        case 34: {
          AbsoluteExpirationRelativeToNow = input.ReadString();
          break;
        }
        case 42: {
          SlidingExpiration = input.ReadString();
          break;
        }
      }
    }
  }

}
#endregion
#endregion Designer generated code
