/*
 * Protocol-buffer messages for follower, charm and role-refresh records, each written against the
 * Onemore.Protobuf stream types with the same shape: presence tracking per field, a cached byte
 * size, a writer, and readers for top-level and length-prefixed input. To encode, call
 * CalculateSize on the outermost message first. It recurses into nested messages and lists and
 * caches each _size and packed length, and WriteTo then emits tags and values in field-number
 * order using those cached numbers. To decode, ReadOneField dispatches on the field number in each
 * tag, and nested messages read their own length prefix through InternalReadFrom. FollowerRecord
 * holds FollowerMonsterPB items, which hold FollowerMonsterAttr items, plus one
 * FollowerListenerRec; CharmRecord holds CharmShowHistory items and a CharmShowOutLook;
 * RoleRefresh holds a list of RoleRefreshInfo.
 */
namespace TALNEVEX {
  /// <summary>
  /// Message with fields 1 to 8. Scalars are present when their flag is set, the two lists when
  /// they are non-empty, and listener when it is non-null.
  /// </summary>
  public sealed class FollowerRecord : Onemore.Protobuf.IMessage {
    /// <summary>
    /// Backing value for field 1, meaningful only while _lastdayuptimeSpecified is true.
    /// </summary>
    private uint _lastdayuptime;
    private bool _lastdayuptimeSpecified;
    /// <summary>
    /// Assigning through this setter also marks the field present, so even an assigned zero is
    /// written and counted in the size.
    /// </summary>
    public uint lastdayuptime {
      get { return _lastdayuptime; }
      set { _lastdayuptime = value; _lastdayuptimeSpecified = true; }
    }
    /// <summary>
    /// Setting false leaves the stored number in place but stops WriteTo and CalculateSize from
    /// emitting or counting it.
    /// </summary>
    public bool lastdayuptimeSpecified {
      get { return _lastdayuptimeSpecified; }
      set { _lastdayuptimeSpecified = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter, so callers add or remove in place;
    /// reading appends to it rather than replacing it.
    /// </summary>
    private System.Collections.Generic.List<FollowerMonsterPB> _monster =
      new System.Collections.Generic.List<FollowerMonsterPB>();
    public System.Collections.Generic.List<FollowerMonsterPB> monster {
      get { return _monster; }
    }
    /// <summary>
    /// Presence follows the element count, so an empty list produces no bytes at all for field 2.
    /// </summary>
    public bool monsterSpecified {
      get { return _monster.Count > 0; }
    }
    private uint _carry_monster;
    private bool _carry_monsterSpecified;
    public uint carry_monster {
      get { return _carry_monster; }
      set { _carry_monster = value; _carry_monsterSpecified = true; }
    }
    public bool carry_monsterSpecified {
      get { return _carry_monsterSpecified; }
      set { _carry_monsterSpecified = value; }
    }
    private uint _carry_combo_skill;
    private bool _carry_combo_skillSpecified;
    public uint carry_combo_skill {
      get { return _carry_combo_skill; }
      set { _carry_combo_skill = value; _carry_combo_skillSpecified = true; }
    }
    public bool carry_combo_skillSpecified {
      get { return _carry_combo_skillSpecified; }
      set { _carry_combo_skillSpecified = value; }
    }
    /// <summary>
    /// Field 5 values, always written packed under one tag and one length prefix.
    /// </summary>
    private System.Collections.Generic.List<uint> _master_item_give_level =
      new System.Collections.Generic.List<uint>();
    public System.Collections.Generic.List<uint> master_item_give_level {
      get { return _master_item_give_level; }
    }
    public bool master_item_give_levelSpecified {
      get { return _master_item_give_level.Count > 0; }
    }
    /// <summary>
    /// Byte total of the packed varints for field 5, without the tag or length prefix. Only
    /// CalculateSize sets it, and WriteTo uses it as the length prefix, so it must be computed
    /// before writing.
    /// </summary>
    private int _master_item_give_level__packed_size;
    /// <summary>
    /// Field 6 submessage; a null reference means absent, and assigning null removes it from the
    /// output.
    /// </summary>
    private FollowerListenerRec _listener;
    public FollowerListenerRec listener {
      get { return _listener; }
      set { _listener = value; }
    }
    public bool listenerSpecified {
      get { return _listener != null; }
    }
    private uint _carry_monster_star;
    private bool _carry_monster_starSpecified;
    public uint carry_monster_star {
      get { return _carry_monster_star; }
      set { _carry_monster_star = value; _carry_monster_starSpecified = true; }
    }
    public bool carry_monster_starSpecified {
      get { return _carry_monster_starSpecified; }
      set { _carry_monster_starSpecified = value; }
    }
    private uint _carry_combo_star;
    private bool _carry_combo_starSpecified;
    public uint carry_combo_star {
      get { return _carry_combo_star; }
      set { _carry_combo_star = value; _carry_combo_starSpecified = true; }
    }
    public bool carry_combo_starSpecified {
      get { return _carry_combo_starSpecified; }
      set { _carry_combo_starSpecified = value; }
    }
    /// <summary>
    /// Cached encoded size from the last CalculateSize; GetSize returns it without recomputing.
    /// </summary>
    private int _size;

    /// <summary>
    /// Emits present fields in field-number order. Sizes and the packed length come from the last
    /// CalculateSize, so after changing fields call CalculateSize on the outermost message before
    /// writing.
    /// </summary>
    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // A zero cache triggers one recalculation; a nonzero cache is reused as it stands, so values
      // changed after an earlier calculation are not re-measured here.
      if (_size == 0)
        CalculateSize();
      if (lastdayuptimeSpecified) {
        // Tag 8 is field 1 shifted left three bits with wire type 0 (varint).
        _output.WriteTag(8u);
        _output.WriteUInt32(_lastdayuptime);
      }
      if (monsterSpecified) {
        // Each element gets its own tag and length prefix, so repeated submessages are not packed.
        for (int i = 0; i < _monster.Count; ++i) {
          // Tag 18 is field 2 with wire type 2 (length-delimited).
          _output.WriteTag(18u);
          // The child's GetSize returns the value cached by the CalculateSize call that this
          // message's CalculateSize made.
          _output.WriteLength(_monster[i].GetSize());
          _monster[i].WriteTo(_output);
        }
      }
      if (carry_monsterSpecified) {
        _output.WriteTag(24u);
        _output.WriteUInt32(_carry_monster);
      }
      if (carry_combo_skillSpecified) {
        _output.WriteTag(32u);
        _output.WriteUInt32(_carry_combo_skill);
      }
      if (master_item_give_levelSpecified) {
        // Tag 42 is field 5 with wire type 2; every value goes under this single tag as one packed
        // run.
        _output.WriteTag(42u);
        _output.WriteLength(_master_item_give_level__packed_size);
        for (int i = 0; i < _master_item_give_level.Count; ++i) {
          _output.WriteUInt32(_master_item_give_level[i]);
        }
      }
      if (listenerSpecified) {
        // Tag 50 is field 6 with wire type 2; the listener's cached size becomes its length
        // prefix.
        _output.WriteTag(50u);
        _output.WriteLength(_listener.GetSize());
        _listener.WriteTo(_output);
      }
      if (carry_monster_starSpecified) {
        // Tags 56 and 64 below are fields 7 and 8 with wire type 0.
        _output.WriteTag(56u);
        _output.WriteUInt32(_carry_monster_star);
      }
      if (carry_combo_starSpecified) {
        _output.WriteTag(64u);
        _output.WriteUInt32(_carry_combo_star);
      }
    }

    /// <summary>
    /// Reads fields until ReadTag returns 0. Values merge into the current state: lists grow and
    /// scalars are overwritten, so reuse a fresh instance for a clean decode.
    /// </summary>
    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint _tag;
      while ((_tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, _tag);
      }
    }

    /// <summary>
    /// Reads a nested copy of this message whose bytes are preceded by a length prefix, as written
    /// by a parent's WriteTo.
    /// </summary>
    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int length = _input.ReadLength();
      // Despite its name, startPosition holds the end offset: the current position plus the
      // prefixed length.
      long startPosition = _input.Position + length;
      // Stops once the stream reaches that offset, so the parent resumes reading right after this
      // submessage.
      while (_input.Position < startPosition) {
        uint _tag = _input.ReadTag();
        ReadOneField(_input, _tag);
      }
    }

    /// <summary>
    /// Decodes one field from its tag. Scalars go through the property setters so their presence
    /// flags are set, and the wire type matters only for field 5 and for skipping.
    /// </summary>
    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      Onemore.Protobuf.WireFormat.WireType _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
      int _fieldNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
      switch (_fieldNumber) {
        case 1:
          // A repeated occurrence of a scalar field replaces the earlier value.
          lastdayuptime = _input.ReadUInt32();
          break;
        case 2: {
          // Each field-2 occurrence becomes a new element appended to the list.
          FollowerMonsterPB value = new FollowerMonsterPB();
          value.InternalReadFrom(_input);
          this.monster.Add(value);
          break;
        }
        case 3:
          carry_monster = _input.ReadUInt32();
          break;
        case 4:
          carry_combo_skill = _input.ReadUInt32();
          break;
        case 5: {
          // Field 5 accepts both encodings. A length-delimited tag carries a packed run read to
          // its end, and any other wire type carries one varint.
          if (_wireType == Onemore.Protobuf.WireFormat.WireType.LengthDelimited) {
            int length = _input.ReadLength();
            long startPosition = _input.Position + length;
            // Varints are read until the run's end offset is reached, so an empty run adds
            // nothing.
            while (_input.Position < startPosition) {
              uint element = _input.ReadUInt32();
              this.master_item_give_level.Add(element);
            }
            break;
          }
          // Unpacked form: one value per tag, appended in arrival order.
          uint value = _input.ReadUInt32();
          this.master_item_give_level.Add(value);
          break;
        }
        case 6: {
          // An existing listener is kept and later occurrences merge into it, so repeated field-6
          // entries combine rather than replace.
          if (listener == null) {
            listener = new FollowerListenerRec();
          }
          listener.InternalReadFrom(_input);
          break;
        }
        case 7:
          carry_monster_star = _input.ReadUInt32();
          break;
        case 8:
          carry_combo_star = _input.ReadUInt32();
          break;
        default:
          // Unknown field numbers are skipped by wire type and not stored, so a later WriteTo does
          // not reproduce them.
          _input.SkipField(_wireType);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }

    /// <summary>
    /// Recomputes the encoded size from scratch, recursing into every child, and stores both _size
    /// and the packed length that WriteTo needs.
    /// </summary>
    public int CalculateSize() {
      _size = 0;
      if (lastdayuptimeSpecified) {
        // Fields 1 to 15 have tags below 128, so each tag is one varint byte. For example,
        // lastdayuptime 300 costs 1 + 2 = 3 bytes.
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_lastdayuptime);
      }
      if (monsterSpecified) {
        int dataSize = 0;
        for (int i = 0; i < _monster.Count; ++i) {
          FollowerMonsterPB message = _monster[i];
          // Per element: one tag byte, the child's freshly calculated size, and the bytes of its
          // length prefix. A 10-byte child costs 1 + 10 + 1 = 12.
          dataSize += 1 + message.CalculateSize()
            + Onemore.Protobuf.OutputStream.ComputeLengthSize(message.GetSize());
        }
        _size += dataSize;
      }
      if (carry_monsterSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_carry_monster);
      }
      if (carry_combo_skillSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_carry_combo_skill);
      }
      if (master_item_give_levelSpecified) {
        int dataSize = 0;
        // Reset before summing so a recalculation does not add to the previous total.
        _master_item_give_level__packed_size = 0;
        for (int i = 0; i < _master_item_give_level.Count; ++i) {
          uint element = _master_item_give_level[i];
          _master_item_give_level__packed_size +=
            Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
        }
        // Adds one tag byte and the length-prefix bytes to the packed total. For values [1, 300],
        // the packed total is 1 + 2 = 3 and the field is 1 + 3 + 1 = 5 bytes.
        dataSize += 1 + _master_item_give_level__packed_size
            + Onemore.Protobuf.OutputStream.ComputeLengthSize(_master_item_give_level__packed_size);
        _size += dataSize;
      }
      if (listenerSpecified) {
        // C# evaluates left to right, so CalculateSize refreshes the listener's cache before
        // GetSize reads it for the length-prefix term.
        _size += 1
            + _listener.CalculateSize()
            + Onemore.Protobuf.OutputStream.ComputeLengthSize(_listener.GetSize());
      }
      if (carry_monster_starSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_carry_monster_star);
      }
      if (carry_combo_starSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_carry_combo_star);
      }
      return _size;
    }
  }

  /// <summary>
  /// Submessage with id (field 1), star (field 2) and a repeated FollowerMonsterAttr list (field
  /// 3). It follows the same presence, size and read rules as its parent.
  /// </summary>
  public sealed class FollowerMonsterPB : Onemore.Protobuf.IMessage {
    private uint _id;
    /// <summary>
    /// Set only through the id setter or directly; a zero id is written only when this flag is
    /// true.
    /// </summary>
    private bool _idSpecified;
    public uint id {
      get { return _id; }
      set { _id = value; _idSpecified = true; }
    }
    public bool idSpecified {
      get { return _idSpecified; }
      set { _idSpecified = value; }
    }
    private uint _star;
    private bool _starSpecified;
    public uint star {
      get { return _star; }
      set { _star = value; _starSpecified = true; }
    }
    public bool starSpecified {
      get { return _starSpecified; }
      set { _starSpecified = value; }
    }
    /// <summary>
    /// Exposed without a setter; an empty list means field 3 is omitted.
    /// </summary>
    private System.Collections.Generic.List<FollowerMonsterAttr> _starattr =
      new System.Collections.Generic.List<FollowerMonsterAttr>();
    public System.Collections.Generic.List<FollowerMonsterAttr> starattr {
      get { return _starattr; }
    }
    public bool starattrSpecified {
      get { return _starattr.Count > 0; }
    }
    /// <summary>
    /// Cached size; the parent reads it through GetSize after calling CalculateSize.
    /// </summary>
    private int _size;

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // Recalculates only when nothing has been cached yet.
      if (_size == 0)
        CalculateSize();
      if (idSpecified) {
        _output.WriteTag(8u);
        _output.WriteUInt32(_id);
      }
      if (starSpecified) {
        // Tag 16 is field 2 with wire type 0.
        _output.WriteTag(16u);
        _output.WriteUInt32(_star);
      }
      if (starattrSpecified) {
        for (int i = 0; i < _starattr.Count; ++i) {
          // Tag 26 is field 3 with wire type 2, repeated once per attribute.
          _output.WriteTag(26u);
          _output.WriteLength(_starattr[i].GetSize());
          _starattr[i].WriteTo(_output);
        }
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint _tag;
      while ((_tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, _tag);
      }
    }

    /// <summary>
    /// Nested read: a length prefix, then fields up to the computed end offset held in
    /// startPosition.
    /// </summary>
    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int length = _input.ReadLength();
      long startPosition = _input.Position + length;
      while (_input.Position < startPosition) {
        uint _tag = _input.ReadTag();
        ReadOneField(_input, _tag);
      }
    }

    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      Onemore.Protobuf.WireFormat.WireType _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
      int _fieldNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
      switch (_fieldNumber) {
        case 1:
          id = _input.ReadUInt32();
          break;
        case 2:
          star = _input.ReadUInt32();
          break;
        // Each occurrence appends a new attribute read from its own length-prefixed bytes.
        case 3: {
          FollowerMonsterAttr value = new FollowerMonsterAttr();
          value.InternalReadFrom(_input);
          this.starattr.Add(value);
          break;
        }
        default:
          // Unknown fields are skipped and dropped.
          _input.SkipField(_wireType);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }

    /// <summary>
    /// Each scalar costs one tag byte plus its varint. Each attribute costs one tag byte, its size
    /// and its length-prefix bytes.
    /// </summary>
    public int CalculateSize() {
      _size = 0;
      if (idSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_id);
      }
      if (starSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_star);
      }
      if (starattrSpecified) {
        int dataSize = 0;
        for (int i = 0; i < _starattr.Count; ++i) {
          FollowerMonsterAttr message = _starattr[i];
          // The attribute's CalculateSize runs before its GetSize in this expression, so the
          // cached value is current.
          dataSize += 1 + message.CalculateSize()
            + Onemore.Protobuf.OutputStream.ComputeLengthSize(message.GetSize());
        }
        _size += dataSize;
      }
      return _size;
    }
  }

  /// <summary>
  /// Leaf message pairing a varint id (field 1) with a double value (field 2).
  /// </summary>
  public sealed class FollowerMonsterAttr : Onemore.Protobuf.IMessage {
    private uint _id;
    private bool _idSpecified;
    public uint id {
      get { return _id; }
      set { _id = value; _idSpecified = true; }
    }
    public bool idSpecified {
      get { return _idSpecified; }
      set { _idSpecified = value; }
    }
    /// <summary>
    /// Backing value for field 2; whether it is emitted depends on the flag, not on the number.
    /// </summary>
    private double _value;
    private bool _valueSpecified;
    /// <summary>
    /// The property parameter shares the name value, so the setter stores the incoming argument
    /// into _value.
    /// </summary>
    public double value {
      get { return _value; }
      set { _value = value; _valueSpecified = true; }
    }
    public bool valueSpecified {
      get { return _valueSpecified; }
      set { _valueSpecified = value; }
    }
    private int _size;

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // Reuses a cached nonzero size; this message has no children whose sizes feed its output.
      if (_size == 0)
        CalculateSize();
      if (idSpecified) {
        _output.WriteTag(8u);
        _output.WriteUInt32(_id);
      }
      if (valueSpecified) {
        // Tag 17 is field 2 with wire type 1, a fixed 64-bit value, as doubles are encoded.
        _output.WriteTag(17u);
        _output.WriteDouble(_value);
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint _tag;
      while ((_tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, _tag);
      }
    }

    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int length = _input.ReadLength();
      long startPosition = _input.Position + length;
      while (_input.Position < startPosition) {
        uint _tag = _input.ReadTag();
        ReadOneField(_input, _tag);
      }
    }

    /// <summary>
    /// Field 2 is read as a double whatever wire type the tag claims; other unknown numbers are
    /// skipped.
    /// </summary>
    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      Onemore.Protobuf.WireFormat.WireType _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
      int _fieldNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
      switch (_fieldNumber) {
        case 1:
          id = _input.ReadUInt32();
          break;
        case 2:
          value = _input.ReadDouble();
          break;
        default:
          _input.SkipField(_wireType);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }

    /// <summary>
    /// Sums a one-byte tag plus the value size for each present field.
    /// </summary>
    public int CalculateSize() {
      _size = 0;
      if (idSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_id);
      }
      if (valueSpecified) {
        // ComputeDoubleSize supplies the value's byte count; the 1 is the tag byte for field 2.
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeDoubleSize(_value);
      }
      return _size;
    }
  }

  /// <summary>
  /// Message holding one packed repeated uint field (field 1).
  /// </summary>
  public sealed class FollowerListenerRec : Onemore.Protobuf.IMessage {
    private System.Collections.Generic.List<uint> _talk_wait_enter_hall =
      new System.Collections.Generic.List<uint>();
    public System.Collections.Generic.List<uint> talk_wait_enter_hall {
      get { return _talk_wait_enter_hall; }
    }
    public bool talk_wait_enter_hallSpecified {
      get { return _talk_wait_enter_hall.Count > 0; }
    }
    /// <summary>
    /// Packed byte count of the list. It is set by CalculateSize and used by WriteTo as the length
    /// prefix.
    /// </summary>
    private int _talk_wait_enter_hall__packed_size;
    private int _size;

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // The same cache rule as the other messages applies: the size and packed length must be
      // current before writing.
      if (_size == 0)
        CalculateSize();
      if (talk_wait_enter_hallSpecified) {
        // Tag 10 is field 1 with wire type 2, followed by one length prefix and every value back
        // to back.
        _output.WriteTag(10u);
        _output.WriteLength(_talk_wait_enter_hall__packed_size);
        for (int i = 0; i < _talk_wait_enter_hall.Count; ++i) {
          _output.WriteUInt32(_talk_wait_enter_hall[i]);
        }
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint _tag;
      while ((_tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, _tag);
      }
    }

    /// <summary>
    /// Reads the length prefix and then fields until the end offset in startPosition is reached.
    /// </summary>
    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int length = _input.ReadLength();
      long startPosition = _input.Position + length;
      while (_input.Position < startPosition) {
        uint _tag = _input.ReadTag();
        ReadOneField(_input, _tag);
      }
    }

    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      Onemore.Protobuf.WireFormat.WireType _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
      int _fieldNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
      switch (_fieldNumber) {
        case 1: {
          // A length-delimited tag means a packed run; any other wire type is taken as one
          // unpacked varint.
          if (_wireType == Onemore.Protobuf.WireFormat.WireType.LengthDelimited) {
            int length = _input.ReadLength();
            long startPosition = _input.Position + length;
            while (_input.Position < startPosition) {
              uint element = _input.ReadUInt32();
              this.talk_wait_enter_hall.Add(element);
            }
            break;
          }
          // Unpacked occurrences append in arrival order, alongside anything from packed runs.
          uint value = _input.ReadUInt32();
          this.talk_wait_enter_hall.Add(value);
          break;
        }
        default:
          _input.SkipField(_wireType);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }

    /// <summary>
    /// Only a non-empty list contributes; an empty one leaves _size at 0 and the packed length
    /// unchanged.
    /// </summary>
    public int CalculateSize() {
      _size = 0;
      if (talk_wait_enter_hallSpecified) {
        int dataSize = 0;
        // Reset so repeated calculations do not accumulate.
        _talk_wait_enter_hall__packed_size = 0;
        for (int i = 0; i < _talk_wait_enter_hall.Count; ++i) {
          uint element = _talk_wait_enter_hall[i];
          _talk_wait_enter_hall__packed_size +=
            Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
        }
        // For values [5, 200, 70000], the packed total is 1 + 2 + 3 = 6 and the field is 1 + 6 + 1
        // = 8 bytes.
        dataSize += 1 + _talk_wait_enter_hall__packed_size
            + Onemore.Protobuf.OutputStream.ComputeLengthSize(_talk_wait_enter_hall__packed_size);
        _size += dataSize;
      }
      return _size;
    }
  }

  /// <summary>
  /// Message using field numbers 100 to 108. Its tags need two varint bytes, which is why its size
  /// terms start with 2 rather than 1.
  /// </summary>
  public sealed class CharmRecord : Onemore.Protobuf.IMessage {
    private bool _join;
    private bool _joinSpecified;
    /// <summary>
    /// Because of the flag, a false value is still written once it has been assigned.
    /// </summary>
    public bool join {
      get { return _join; }
      set { _join = value; _joinSpecified = true; }
    }
    public bool joinSpecified {
      get { return _joinSpecified; }
      set { _joinSpecified = value; }
    }
    /// <summary>
    /// Signed 64-bit field written with WriteInt64; presence is tracked separately so zero can be
    /// sent.
    /// </summary>
    private long _jointime;
    private bool _jointimeSpecified;
    public long jointime {
      get { return _jointime; }
      set { _jointime = value; _jointimeSpecified = true; }
    }
    public bool jointimeSpecified {
      get { return _jointimeSpecified; }
      set { _jointimeSpecified = value; }
    }
    private uint _likenum;
    private bool _likenumSpecified;
    public uint likenum {
      get { return _likenum; }
      set { _likenum = value; _likenumSpecified = true; }
    }
    public bool likenumSpecified {
      get { return _likenumSpecified; }
      set { _likenumSpecified = value; }
    }
    private uint _regionlargeid;
    private bool _regionlargeidSpecified;
    public uint regionlargeid {
      get { return _regionlargeid; }
      set { _regionlargeid = value; _regionlargeidSpecified = true; }
    }
    public bool regionlargeidSpecified {
      get { return _regionlargeidSpecified; }
      set { _regionlargeidSpecified = value; }
    }
    private uint _regionsmallid;
    private bool _regionsmallidSpecified;
    public uint regionsmallid {
      get { return _regionsmallid; }
      set { _regionsmallid = value; _regionsmallidSpecified = true; }
    }
    public bool regionsmallidSpecified {
      get { return _regionsmallidSpecified; }
      set { _regionsmallidSpecified = value; }
    }
    private long _freetime;
    private bool _freetimeSpecified;
    public long freetime {
      get { return _freetime; }
      set { _freetime = value; _freetimeSpecified = true; }
    }
    public bool freetimeSpecified {
      get { return _freetimeSpecified; }
      set { _freetimeSpecified = value; }
    }
    private uint _star;
    private bool _starSpecified;
    public uint star {
      get { return _star; }
      set { _star = value; _starSpecified = true; }
    }
    public bool starSpecified {
      get { return _starSpecified; }
      set { _starSpecified = value; }
    }
    /// <summary>
    /// Exposed without a setter; each element is written as its own field-107 entry.
    /// </summary>
    private System.Collections.Generic.List<CharmShowHistory> _likehistory =
      new System.Collections.Generic.List<CharmShowHistory>();
    public System.Collections.Generic.List<CharmShowHistory> likehistory {
      get { return _likehistory; }
    }
    public bool likehistorySpecified {
      get { return _likehistory.Count > 0; }
    }
    /// <summary>
    /// Field 108 submessage; present only while non-null.
    /// </summary>
    private CharmShowOutLook _outlook;
    public CharmShowOutLook outlook {
      get { return _outlook; }
      set { _outlook = value; }
    }
    public bool outlookSpecified {
      get { return _outlook != null; }
    }
    private int _size;

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // Relies on the cached size; call CalculateSize after changing fields.
      if (_size == 0)
        CalculateSize();
      if (joinSpecified) {
        // Tag 800 is field 100 shifted left three bits with wire type 0; the following tags step
        // by 8 per field number.
        _output.WriteTag(800u);
        _output.WriteBool(_join);
      }
      if (jointimeSpecified) {
        _output.WriteTag(808u);
        _output.WriteInt64(_jointime);
      }
      if (likenumSpecified) {
        _output.WriteTag(816u);
        _output.WriteUInt32(_likenum);
      }
      if (regionlargeidSpecified) {
        _output.WriteTag(824u);
        _output.WriteUInt32(_regionlargeid);
      }
      if (regionsmallidSpecified) {
        _output.WriteTag(832u);
        _output.WriteUInt32(_regionsmallid);
      }
      if (freetimeSpecified) {
        _output.WriteTag(840u);
        _output.WriteInt64(_freetime);
      }
      if (starSpecified) {
        _output.WriteTag(848u);
        _output.WriteUInt32(_star);
      }
      if (likehistorySpecified) {
        for (int i = 0; i < _likehistory.Count; ++i) {
          // Tag 858 is field 107 shifted left three bits plus wire type 2, one tag per history
          // entry.
          _output.WriteTag(858u);
          _output.WriteLength(_likehistory[i].GetSize());
          _likehistory[i].WriteTo(_output);
        }
      }
      if (outlookSpecified) {
        // Tag 866 is field 108 with wire type 2; the outlook's cached size is its length prefix.
        _output.WriteTag(866u);
        _output.WriteLength(_outlook.GetSize());
        _outlook.WriteTo(_output);
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint _tag;
      while ((_tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, _tag);
      }
    }

    /// <summary>
    /// Reads the length prefix and then fields until the end offset kept in startPosition.
    /// </summary>
    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int length = _input.ReadLength();
      long startPosition = _input.Position + length;
      while (_input.Position < startPosition) {
        uint _tag = _input.ReadTag();
        ReadOneField(_input, _tag);
      }
    }

    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      Onemore.Protobuf.WireFormat.WireType _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
      int _fieldNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
      // Field numbers outside 100 to 108 fall to the default branch and are skipped.
      switch (_fieldNumber) {
        case 100:
          join = _input.ReadBool();
          break;
        case 101:
          jointime = _input.ReadInt64();
          break;
        case 102:
          likenum = _input.ReadUInt32();
          break;
        case 103:
          regionlargeid = _input.ReadUInt32();
          break;
        case 104:
          regionsmallid = _input.ReadUInt32();
          break;
        case 105:
          freetime = _input.ReadInt64();
          break;
        case 106:
          star = _input.ReadUInt32();
          break;
        // Each occurrence appends one history entry parsed from its own length-prefixed bytes.
        case 107: {
          CharmShowHistory value = new CharmShowHistory();
          value.InternalReadFrom(_input);
          this.likehistory.Add(value);
          break;
        }
        case 108: {
          // Repeated field-108 occurrences merge into one outlook instead of replacing it.
          if (outlook == null) {
            outlook = new CharmShowOutLook();
          }
          outlook.InternalReadFrom(_input);
          break;
        }
        default:
          _input.SkipField(_wireType);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }

    /// <summary>
    /// Recomputes the total and refreshes the caches of all history entries and the outlook.
    /// </summary>
    public int CalculateSize() {
      _size = 0;
      if (joinSpecified) {
        // Tag 800 is at least 128 and below 16384, so it takes two varint bytes. With join set to
        // true, the field costs 2 + 1 = 3 bytes.
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeBoolSize(_join);
      }
      if (jointimeSpecified) {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeInt64Size(_jointime);
      }
      if (likenumSpecified) {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_likenum);
      }
      if (regionlargeidSpecified) {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_regionlargeid);
      }
      if (regionsmallidSpecified) {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_regionsmallid);
      }
      if (freetimeSpecified) {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeInt64Size(_freetime);
      }
      if (starSpecified) {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(_star);
      }
      if (likehistorySpecified) {
        int dataSize = 0;
        for (int i = 0; i < _likehistory.Count; ++i) {
          CharmShowHistory message = _likehistory[i];
          // Two tag bytes, the entry's freshly calculated size, and its length-prefix bytes. A
          // 12-byte entry costs 2 + 12 + 1 = 15.
          dataSize += 2 + message.CalculateSize()
            + Onemore.Protobuf.OutputStream.ComputeLengthSize(message.GetSize());
        }
        _size += dataSize;
      }
      if (outlookSpecified) {
        // CalculateSize runs before GetSize here, so the length-prefix term uses the outlook's
        // updated cache.
        _size += 2
            + _outlook.CalculateSize()
            + Onemore.Protobuf.OutputStream.ComputeLengthSize(_outlook.GetSize());
      }
      return _size;
    }
  }

  /// <summary>
  /// Entry with a string name (field 100) and two unsigned 64-bit values (fields 101 and 102), all
  /// using two-byte tags.
  /// </summary>
  public sealed class CharmShowHistory : Onemore.Protobuf.IMessage {
    private string _name;
    public string name {
      // A null name reads back as an empty string, but presence is still judged on the raw
      // reference.
      get { return _name ?? ""; }
      set { _name = value; }
    }
    /// <summary>
    /// Assigning an empty string counts as present and is written; only null is omitted.
    /// </summary>
    public bool nameSpecified {
      get { return _name != null; }
    }
    private ulong _roleid;
    private bool _roleidSpecified;
    public ulong roleid {
      get { return _roleid; }
      set { _roleid = value; _roleidSpecified = true; }
    }
    public bool roleidSpecified {
      get { return _roleidSpecified; }
      set { _roleidSpecified = value; }
    }
    private ulong _time;
    private bool _timeSpecified;
    public ulong time {
      get { return _time; }
      set { _time = value; _timeSpecified = true; }
    }
    public bool timeSpecified {
      get { return _timeSpecified; }
      set { _timeSpecified = value; }
    }
    private int _size;

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // The cached-size rule applies here as in the other messages.
      if (_size == 0)
        CalculateSize();
      if (nameSpecified) {
        // Tag 802 is field 100 with wire type 2, the length-delimited form used for strings.
        _output.WriteTag(802u);
        _output.WriteString(_name);
      }
      if (roleidSpecified) {
        _output.WriteTag(808u);
        _output.WriteUInt64(_roleid);
      }
      if (timeSpecified) {
        _output.WriteTag(816u);
        _output.WriteUInt64(_time);
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint _tag;
      while ((_tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, _tag);
      }
    }

    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int length = _input.ReadLength();
      long startPosition = _input.Position + length;
      while (_input.Position < startPosition) {
        uint _tag = _input.ReadTag();
        ReadOneField(_input, _tag);
      }
    }

    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      Onemore.Protobuf.WireFormat.WireType _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
      int _fieldNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
      switch (_fieldNumber) {
        case 100:
          // Assigning through the property makes the name present, even when the decoded string is
          // empty.
          name = _input.ReadString();
          break;
        case 101:
          roleid = _input.ReadUInt64();
          break;
        case 102:
          time = _input.ReadUInt64();
          break;
        default:
          _input.SkipField(_wireType);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }

    /// <summary>
    /// Each present field adds two tag bytes plus its encoded value size.
    /// </summary>
    public int CalculateSize() {
      _size = 0;
      if (nameSpecified) {
        // ComputeStringSize supplies the byte count of the string field after its two tag bytes.
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeStringSize(_name);
      }
      if (roleidSpecified) {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(_roleid);
      }
      if (timeSpecified) {
        _size += 2 + Onemore.Protobuf.OutputStream.ComputeUInt64Size(_time);
      }
      return _size;
    }
  }

  /// <summary>
  /// Wrapper whose only field is a repeated RoleRefreshInfo list under field 1.
  /// </summary>
  public sealed class RoleRefresh : Onemore.Protobuf.IMessage {
    private System.Collections.Generic.List<RoleRefreshInfo> _refresh_info =
      new System.Collections.Generic.List<RoleRefreshInfo>();
    public System.Collections.Generic.List<RoleRefreshInfo> refresh_info {
      get { return _refresh_info; }
    }
    public bool refresh_infoSpecified {
      get { return _refresh_info.Count > 0; }
    }
    private int _size;

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // Recalculates only when the cache is zero, as in the other messages.
      if (_size == 0)
        CalculateSize();
      if (refresh_infoSpecified) {
        for (int i = 0; i < _refresh_info.Count; ++i) {
          // Tag 10 is field 1 with wire type 2, written once per element with that element's
          // cached size as the prefix.
          _output.WriteTag(10u);
          _output.WriteLength(_refresh_info[i].GetSize());
          _refresh_info[i].WriteTo(_output);
        }
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint _tag;
      while ((_tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, _tag);
      }
    }

    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int length = _input.ReadLength();
      long startPosition = _input.Position + length;
      while (_input.Position < startPosition) {
        uint _tag = _input.ReadTag();
        ReadOneField(_input, _tag);
      }
    }

    /// <summary>
    /// Each field-1 occurrence appends a new entry; any other field is skipped and dropped.
    /// </summary>
    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      Onemore.Protobuf.WireFormat.WireType _wireType = Onemore.Protobuf.WireFormat.GetTagWireType(_tag);
      int _fieldNumber = Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag);
      switch (_fieldNumber) {
        case 1: {
          RoleRefreshInfo value = new RoleRefreshInfo();
          value.InternalReadFrom(_input);
          this.refresh_info.Add(value);
          break;
        }
        default:
          _input.SkipField(_wireType);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }

    public int CalculateSize() {
      _size = 0;
      if (refresh_infoSpecified) {
        int dataSize = 0;
        for (int i = 0; i < _refresh_info.Count; ++i) {
          RoleRefreshInfo message = _refresh_info[i];
          // One tag byte, the entry's recalculated size, and its length-prefix bytes. Two 5-byte
          // entries give 2 × (1 + 5 + 1) = 14.
          dataSize += 1 + message.CalculateSize()
            + Onemore.Protobuf.OutputStream.ComputeLengthSize(message.GetSize());
        }
        _size += dataSize;
      }
      return _size;
    }
  }
} // namespace TALNEVEX
