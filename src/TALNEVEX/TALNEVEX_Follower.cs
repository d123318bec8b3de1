/*
 * Defines the request and response messages for one exchange, plus the parameter records they use,
 * all encoded in the protobuf wire format through per-class field switches. Scalars carry a
 * specified flag set by their setters, strings and nested messages count as present when non-null,
 * and the one list counts as present when non-empty. The response nests three other messages and
 * the talk parameter holds a list of them. For these, CalculateSize recurses into the children to
 * refresh their cached sizes, which WriteTo then reads for length prefixes, so CalculateSize must
 * run after the last change and before WriteTo. Parsing sends each tag to ReadOneField, and nested
 * children are read by their own InternalReadFrom up to their length prefix.
 */
namespace TALNEVEX
{
  /// <summary>
  /// 员工系统
  /// </summary>
  public sealed class FollowerMonsterChangePara : global::Onemore.Protobuf.IMessage
  {
    private ulong __roleid;
    /// <summary>
    /// 角色id
    /// </summary>
    public ulong roleid
    {
      get { return __roleid; }
      set
      {
        __roleid = value;
        __roleidSpecified = true;
      }
    }
    private bool __roleidSpecified;
    /// <summary>
    /// 角色id
    /// </summary>
    public bool roleidSpecified
    {
      get { return __roleidSpecified; }
      set { __roleidSpecified = value; }
    }

    private uint __carrymonster_enemyid;
    /// <summary>
    /// 搭载要求：怪物表id
    /// </summary>
    public uint carrymonster_enemyid
    {
      get { return __carrymonster_enemyid; }
      set
      {
        __carrymonster_enemyid = value;
        __carrymonster_enemyidSpecified = true;
      }
    }
    private bool __carrymonster_enemyidSpecified;
    /// <summary>
    /// 搭载要求：怪物表id
    /// </summary>
    public bool carrymonster_enemyidSpecified
    {
      get { return __carrymonster_enemyidSpecified; }
      set { __carrymonster_enemyidSpecified = value; }
    }

    private uint __carrymonster_star;
    /// <summary>
    /// 搭载要求：等级
    /// </summary>
    public uint carrymonster_star
    {
      get { return __carrymonster_star; }
      set
      {
        __carrymonster_star = value;
        __carrymonster_starSpecified = true;
      }
    }
    private bool __carrymonster_starSpecified;
    /// <summary>
    /// 搭载要求：等级
    /// </summary>
    public bool carrymonster_starSpecified
    {
      get { return __carrymonster_starSpecified; }
      set { __carrymonster_starSpecified = value; }
    }

    /// <summary>
    /// write fields to output stream
    /// </summary>
    /// <param name="_output"></param>
    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0) { CalculateSize(); }
      // Tags 8, 16 and 24 are fields 1 to 3 with wire type 0. The 64-bit roleid and the two 32-bit
      // fields are all plain varints.
      if (roleidSpecified)
      {
        _output.WriteTag(8);

        _output.WriteUInt64(roleid);
      }
      if (carrymonster_enemyidSpecified)
      {
        _output.WriteTag(16);

        _output.WriteUInt32(carrymonster_enemyid);
      }
      if (carrymonster_starSpecified)
      {
        _output.WriteTag(24);

        _output.WriteUInt32(carrymonster_star);
      }
    }

    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      while ((tag = _input.ReadTag()) != 0)
      {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      int _length = _input.ReadLength();
      long _limit = _input.Position + _length;

      while (_input.Position < _limit)
      {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
    {
      global::Onemore.Protobuf.WireFormat.WireType wireType =
        global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

      switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
      {
        case 1:
          {
            // A repeated field 1 in the stream overwrites the earlier value, so the last
            // occurrence wins.
            this.roleid = _input.ReadUInt64();
            break;
          }
        case 2:
          {
            this.carrymonster_enemyid = _input.ReadUInt32();
            break;
          }
        case 3:
          {
            this.carrymonster_star = _input.ReadUInt32();
            break;
          }
        default:
          {
            _input.SkipField(wireType);
            break;
          }
      }
    }

    private int _size;
    public int GetSize()
    {
      return _size;
    }

    public int CalculateSize()
    {
      _size = 0;

      if (roleidSpecified)
      {
        // E.g. roleid 1000000 is below 2^21 and needs three varint bytes, so this adds 1 + 3 = 4.
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(roleid);
      }
      if (carrymonster_enemyidSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(carrymonster_enemyid);
      }
      if (carrymonster_starSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(carrymonster_star);
      }

      return _size;
    }
  }

  /// <summary>
  /// Skill parameter record holding one string, two unsigned varints and a float as fields 1 to 4.
  /// </summary>
  public sealed class FollowerSkillPara : global::Onemore.Protobuf.IMessage
  {
    /// <summary>
    /// Null means absent, but the getter hides that by returning an empty string. Test
    /// skillnameSpecified instead of comparing to empty.
    /// </summary>
    private string __skillname;
    public string skillname
    {
      get { return __skillname ?? ""; }
      set { __skillname = value; }
    }
    /// <summary>
    /// An explicitly assigned empty string counts as specified and is written as a zero-length
    /// value; only null suppresses field 1.
    /// </summary>
    public bool skillnameSpecified
    {
      get { return __skillname != null; }
    }

    private uint __skilllevel;
    /// <summary>
    /// 技能等级
    /// </summary>
    public uint skilllevel
    {
      get { return __skilllevel; }
      set
      {
        __skilllevel = value;
        __skilllevelSpecified = true;
      }
    }
    private bool __skilllevelSpecified;
    /// <summary>
    /// 技能等级
    /// </summary>
    public bool skilllevelSpecified
    {
      get { return __skilllevelSpecified; }
      set { __skilllevelSpecified = value; }
    }

    /// <summary>
    /// Plain varint field 3 with its own flag; no range is enforced on it here.
    /// </summary>
    private uint __wiatpercent;
    public uint wiatpercent
    {
      get { return __wiatpercent; }
      set
      {
        __wiatpercent = value;
        __wiatpercentSpecified = true;
      }
    }
    private bool __wiatpercentSpecified;
    public bool wiatpercentSpecified
    {
      get { return __wiatpercentSpecified; }
      set { __wiatpercentSpecified = value; }
    }

    /// <summary>
    /// Carried as a 32-bit float rather than a varint, so a flagged value always takes four bytes
    /// after its tag.
    /// </summary>
    private float __leftcd;
    /// <summary>
    /// 技能cd剩余百分比
    /// </summary>
    public float leftcd
    {
      get { return __leftcd; }
      set
      {
        __leftcd = value;
        __leftcdSpecified = true;
      }
    }
    private bool __leftcdSpecified;
    /// <summary>
    /// 技能cd剩余百分比
    /// </summary>
    public bool leftcdSpecified
    {
      get { return __leftcdSpecified; }
      set { __leftcdSpecified = value; }
    }

    /// <summary>
    /// write fields to output stream
    /// </summary>
    /// <param name="_output"></param>
    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0) { CalculateSize(); }
      if (skillnameSpecified)
      {
        // 10 is field 1 with wire type 2 (length-delimited), the encoding used for strings.
        _output.WriteTag(10);

        _output.WriteString(skillname);
      }
      if (skilllevelSpecified)
      {
        _output.WriteTag(16);

        _output.WriteUInt32(skilllevel);
      }
      if (wiatpercentSpecified)
      {
        _output.WriteTag(24);

        _output.WriteUInt32(wiatpercent);
      }
      if (leftcdSpecified)
      {
        // 37 is 4 * 8 + 5, which is field 4 with wire type 5, the fixed 32-bit encoding used for
        // float.
        _output.WriteTag(37);

        _output.WriteFloat(leftcd);
      }
    }

    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      while ((tag = _input.ReadTag()) != 0)
      {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      int _length = _input.ReadLength();
      long _limit = _input.Position + _length;

      while (_input.Position < _limit)
      {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
    {
      global::Onemore.Protobuf.WireFormat.WireType wireType =
        global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

      switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
      {
        case 1:
          {
            // The result goes through the setter, so any non-null string read here, even an empty
            // one, counts as specified.
            this.skillname = _input.ReadString();
            break;
          }
        case 2:
          {
            this.skilllevel = _input.ReadUInt32();
            break;
          }
        case 3:
          {
            this.wiatpercent = _input.ReadUInt32();
            break;
          }
        case 4:
          {
            this.leftcd = _input.ReadFloat();
            break;
          }
        default:
          {
            _input.SkipField(wireType);
            break;
          }
      }
    }

    private int _size;
    public int GetSize()
    {
      return _size;
    }

    public int CalculateSize()
    {
      _size = 0;

      if (skillnameSpecified)
      {
        // One byte for tag 10, plus whatever ComputeStringSize reports for the length-delimited
        // value.
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeStringSize(skillname);
      }
      if (skilllevelSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(skilllevel);
      }
      if (wiatpercentSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(wiatpercent);
      }
      if (leftcdSpecified)
      {
        // A float is fixed width, so any flagged leftcd adds 1 + 4 = 5 bytes.
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeFloatSize(leftcd);
      }

      return _size;
    }
  }
  /// <summary>
  /// 员工相关操作请求的协议
  /// </summary>
  public sealed class FollowerReqArg : global::Onemore.Protobuf.IMessage
  {
    private global::TALNEVEX.FollowerReqType __op;
    /// <summary>
    /// 员工操作类型
    /// </summary>
    public global::TALNEVEX.FollowerReqType op
    {
      get { return __op; }
      set
      {
        __op = value;
        __opSpecified = true;
      }
    }
    private bool __opSpecified;
    /// <summary>
    /// 员工操作类型
    /// </summary>
    public bool opSpecified
    {
      get { return __opSpecified; }
      set { __opSpecified = value; }
    }

    private uint __carry_skill_combo_id;
    /// <summary>
    /// 携带技能组合id
    /// </summary>
    public uint carry_skill_combo_id
    {
      get { return __carry_skill_combo_id; }
      set
      {
        __carry_skill_combo_id = value;
        __carry_skill_combo_idSpecified = true;
      }
    }
    private bool __carry_skill_combo_idSpecified;
    /// <summary>
    /// 携带技能组合id
    /// </summary>
    public bool carry_skill_combo_idSpecified
    {
      get { return __carry_skill_combo_idSpecified; }
      set { __carry_skill_combo_idSpecified = value; }
    }

    private uint __carry_monster_id;
    /// <summary>
    /// 怪物表id
    /// </summary>
    public uint carry_monster_id
    {
      get { return __carry_monster_id; }
      set
      {
        __carry_monster_id = value;
        __carry_monster_idSpecified = true;
      }
    }
    private bool __carry_monster_idSpecified;
    /// <summary>
    /// 怪物表id
    /// </summary>
    public bool carry_monster_idSpecified
    {
      get { return __carry_monster_idSpecified; }
      set { __carry_monster_idSpecified = value; }
    }

    private uint __talk_id;
    /// <summary>
    /// 对话配置id
    /// </summary>
    public uint talk_id
    {
      get { return __talk_id; }
      set
      {
        __talk_id = value;
        __talk_idSpecified = true;
      }
    }
    private bool __talk_idSpecified;
    /// <summary>
    /// 对话配置id
    /// </summary>
    public bool talk_idSpecified
    {
      get { return __talk_idSpecified; }
      set { __talk_idSpecified = value; }
    }

    private uint __master_level;
    /// <summary>
    /// 主角等级
    /// </summary>
    public uint master_level
    {
      get { return __master_level; }
      set
      {
        __master_level = value;
        __master_levelSpecified = true;
      }
    }
    private bool __master_levelSpecified;
    /// <summary>
    /// 主角等级
    /// </summary>
    public bool master_levelSpecified
    {
      get { return __master_levelSpecified; }
      set { __master_levelSpecified = value; }
    }

    private uint __comboid;
    /// <summary>
    /// 技能组合id
    /// </summary>
    public uint comboid
    {
      get { return __comboid; }
      set
      {
        __comboid = value;
        __comboidSpecified = true;
      }
    }
    private bool __comboidSpecified;
    /// <summary>
    /// 技能组合id
    /// </summary>
    public bool comboidSpecified
    {
      get { return __comboidSpecified; }
      set { __comboidSpecified = value; }
    }

    /// <summary>
    /// write fields to output stream
    /// </summary>
    /// <param name="_output"></param>
    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0) { CalculateSize(); }
      // Each flagged field is written in field-number order. Tags 8 to 48 are fields 1 to 6 times
      // 8 with wire type 0, and any unflagged field is simply absent.
      if (opSpecified)
      {
        _output.WriteTag(8);

        _output.WriteEnum((int)op);
      }
      if (carry_skill_combo_idSpecified)
      {
        _output.WriteTag(16);

        _output.WriteUInt32(carry_skill_combo_id);
      }
      if (carry_monster_idSpecified)
      {
        _output.WriteTag(24);

        _output.WriteUInt32(carry_monster_id);
      }
      if (talk_idSpecified)
      {
        _output.WriteTag(32);

        _output.WriteUInt32(talk_id);
      }
      if (master_levelSpecified)
      {
        _output.WriteTag(40);

        _output.WriteUInt32(master_level);
      }
      if (comboidSpecified)
      {
        _output.WriteTag(48);

        _output.WriteUInt32(comboid);
      }
    }

    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      while ((tag = _input.ReadTag()) != 0)
      {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      int _length = _input.ReadLength();
      long _limit = _input.Position + _length;

      while (_input.Position < _limit)
      {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
    {
      global::Onemore.Protobuf.WireFormat.WireType wireType =
        global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

      switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
      {
        case 1:
          {
            // The cast keeps any integer, so an op value with no FollowerReqType name still parses
            // and is stored.
            this.op = (global::TALNEVEX.FollowerReqType)_input.ReadEnum();
            break;
          }
        case 2:
          {
            this.carry_skill_combo_id = _input.ReadUInt32();
            break;
          }
        case 3:
          {
            this.carry_monster_id = _input.ReadUInt32();
            break;
          }
        case 4:
          {
            this.talk_id = _input.ReadUInt32();
            break;
          }
        case 5:
          {
            this.master_level = _input.ReadUInt32();
            break;
          }
        case 6:
          {
            this.comboid = _input.ReadUInt32();
            break;
          }
        default:
          {
            // Only fields 1 to 6 are kept and anything else is skipped. The kept values are not
            // range-checked here.
            _input.SkipField(wireType);
            break;
          }
      }
    }

    private int _size;
    public int GetSize()
    {
      return _size;
    }

    public int CalculateSize()
    {
      _size = 0;

      if (opSpecified)
      {
        // E.g. with only op flagged and op equal to 2, the whole message is 1 + 1 = 2 bytes.
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)op);
      }
      if (carry_skill_combo_idSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(carry_skill_combo_id);
      }
      if (carry_monster_idSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(carry_monster_id);
      }
      if (talk_idSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(talk_id);
      }
      if (master_levelSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(master_level);
      }
      if (comboidSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(comboid);
      }

      return _size;
    }
  }
  /// <summary>
  /// 员工相关操作响应
  /// </summary>
  public sealed class FollowerReqRes : global::Onemore.Protobuf.IMessage
  {
    private global::TALNEVEX.ErrorCode __ret;
    /// <summary>
    /// 返回码
    /// </summary>
    public global::TALNEVEX.ErrorCode ret
    {
      get { return __ret; }
      set
      {
        __ret = value;
        __retSpecified = true;
      }
    }
    private bool __retSpecified;
    /// <summary>
    /// 返回码
    /// </summary>
    public bool retSpecified
    {
      get { return __retSpecified; }
      set { __retSpecified = value; }
    }

    private global::TALNEVEX.FollowerClientBaseInfo __baseinfo;
    /// <summary>
    /// The nested fields baseinfo, comboclient and monsterclient have no flags: non-null means
    /// present, so assigning null drops field 2, 3 or 5 from the output.
    /// </summary>
    public global::TALNEVEX.FollowerClientBaseInfo baseinfo
    {
      get { return __baseinfo; }
      set { __baseinfo = value; }
    }
    public bool baseinfoSpecified
    {
      get { return __baseinfo != null; }
    }

    private global::TALNEVEX.FollowerComboClient __comboclient;
    public global::TALNEVEX.FollowerComboClient comboclient
    {
      get { return __comboclient; }
      set { __comboclient = value; }
    }
    public bool comboclientSpecified
    {
      get { return __comboclient != null; }
    }

    private uint __master_level;
    /// <summary>
    /// 主角等级
    /// </summary>
    public uint master_level
    {
      get { return __master_level; }
      set
      {
        __master_level = value;
        __master_levelSpecified = true;
      }
    }
    private bool __master_levelSpecified;
    /// <summary>
    /// 主角等级
    /// </summary>
    public bool master_levelSpecified
    {
      get { return __master_levelSpecified; }
      set { __master_levelSpecified = value; }
    }

    private global::TALNEVEX.FollowerMonsterClient __monsterclient;
    public global::TALNEVEX.FollowerMonsterClient monsterclient
    {
      get { return __monsterclient; }
      set { __monsterclient = value; }
    }
    public bool monsterclientSpecified
    {
      get { return __monsterclient != null; }
    }

    /// <summary>
    /// write fields to output stream
    /// </summary>
    /// <param name="_output"></param>
    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
    {
      // Nested length prefixes come from the children's own _size caches, and only this message's
      // CalculateSize refreshes them. Recompute after editing a child, because a nonzero cache
      // here is reused as is.
      if (_size == 0) { CalculateSize(); }
      if (retSpecified)
      {
        _output.WriteTag(8);

        _output.WriteEnum((int)ret);
      }
      if (baseinfoSpecified)
      {
        // 18, 26 and 42 are fields 2, 3 and 5 with wire type 2. Each nested body is preceded by
        // its cached byte count.
        _output.WriteTag(18);

        _output.WriteLength(baseinfo.GetSize());
        baseinfo.WriteTo(_output);
      }
      if (comboclientSpecified)
      {
        _output.WriteTag(26);

        _output.WriteLength(comboclient.GetSize());
        comboclient.WriteTo(_output);
      }
      if (master_levelSpecified)
      {
        // 32 is field 4 as a varint, written between the nested messages so the output stays in
        // field-number order.
        _output.WriteTag(32);

        _output.WriteUInt32(master_level);
      }
      if (monsterclientSpecified)
      {
        _output.WriteTag(42);

        _output.WriteLength(monsterclient.GetSize());
        monsterclient.WriteTo(_output);
      }
    }

    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      while ((tag = _input.ReadTag()) != 0)
      {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      int _length = _input.ReadLength();
      long _limit = _input.Position + _length;

      while (_input.Position < _limit)
      {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
    {
      global::Onemore.Protobuf.WireFormat.WireType wireType =
        global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

      switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
      {
        case 1:
          {
            this.ret = (global::TALNEVEX.ErrorCode)_input.ReadEnum();
            break;
          }
        case 2:
          {
            // A second field 2 in the stream merges into the existing baseinfo instead of
            // replacing it.
            if (baseinfo == null) { baseinfo = new global::TALNEVEX.FollowerClientBaseInfo(); }

            baseinfo.InternalReadFrom(_input);
            break;
          }
        case 3:
          {
            // comboclient is created the same way on first sight, and its InternalReadFrom
            // consumes exactly the bytes named by its own length prefix.
            if (comboclient == null) { comboclient = new global::TALNEVEX.FollowerComboClient(); }

            comboclient.InternalReadFrom(_input);
            break;
          }
        case 4:
          {
            this.master_level = _input.ReadUInt32();
            break;
          }
        case 5:
          {
            if (monsterclient == null) { monsterclient = new global::TALNEVEX.FollowerMonsterClient(); }

            monsterclient.InternalReadFrom(_input);
            break;
          }
        default:
          {
            _input.SkipField(wireType);
            break;
          }
      }
    }

    private int _size;
    public int GetSize()
    {
      return _size;
    }

    public int CalculateSize()
    {
      _size = 0;

      if (retSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeEnumSize((int)ret);
      }
      if (baseinfoSpecified)
      {
        // Each nested term is one tag byte, the child's freshly recalculated size, and the varint
        // size of that length; e.g. a 200-byte baseinfo adds 1 + 200 + 2 = 203.
        _size += 1 + baseinfo.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(baseinfo.GetSize());
      }
      if (comboclientSpecified)
      {
        _size += 1 + comboclient.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(comboclient.GetSize());
      }
      if (master_levelSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt32Size(master_level);
      }
      if (monsterclientSpecified)
      {
        // monsterclient follows the same rule, and children left null add nothing.
        _size += 1 + monsterclient.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(monsterclient.GetSize());
      }

      return _size;
    }
  }

  /// <summary>
  /// Pairs two 64-bit ids with a list of nested talk entries. It is the only message here with a
  /// repeated field.
  /// </summary>
  public sealed class FollowerMonsterTalkParam : global::Onemore.Protobuf.IMessage
  {
    private ulong __roleid;
    /// <summary>
    /// 角色id
    /// </summary>
    public ulong roleid
    {
      get { return __roleid; }
      set
      {
        __roleid = value;
        __roleidSpecified = true;
      }
    }
    private bool __roleidSpecified;
    /// <summary>
    /// 角色id
    /// </summary>
    public bool roleidSpecified
    {
      get { return __roleidSpecified; }
      set { __roleidSpecified = value; }
    }

    /// <summary>
    /// The list is created once and the property has no setter, so callers can add to or clear it
    /// but cannot replace it. An empty list means field 2 is absent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::TALNEVEX.FollowerTalkData> __talk = new global::System.Collections.Generic.List<global::TALNEVEX.FollowerTalkData>();
    public global::System.Collections.Generic.List<global::TALNEVEX.FollowerTalkData> talk
    {
      get { return __talk; }
    }
    public bool talkSpecified
    {
      // Presence is decided by Count, with no separate flag, so emptying the list is the only way
      // to omit field 2.
      get { return this.__talk.Count > 0; }
    }

    private ulong __enemyuid;
    public ulong enemyuid
    {
      get { return __enemyuid; }
      set
      {
        __enemyuid = value;
        __enemyuidSpecified = true;
      }
    }
    private bool __enemyuidSpecified;
    public bool enemyuidSpecified
    {
      get { return __enemyuidSpecified; }
      set { __enemyuidSpecified = value; }
    }

    /// <summary>
    /// write fields to output stream
    /// </summary>
    /// <param name="_output"></param>
    public void WriteTo(global::Onemore.Protobuf.OutputStream _output)
    {
      if (_size == 0) { CalculateSize(); }
      if (roleidSpecified)
      {
        _output.WriteTag(8);

        _output.WriteUInt64(roleid);
      }
      if (talkSpecified)
      {
        // Each element is written as its own field-2 entry with tag 18 and its own length prefix
        // taken from that element's cached size.
        for (int i = 0; i < __talk.Count; i++)
        {
          _output.WriteTag(18);

          _output.WriteLength(__talk[i].GetSize());
          __talk[i].WriteTo(_output);
        }
      }
      if (enemyuidSpecified)
      {
        _output.WriteTag(24);

        _output.WriteUInt64(enemyuid);
      }
    }

    public void ReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      uint tag;
      while ((tag = _input.ReadTag()) != 0)
      {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(global::Onemore.Protobuf.InputStream _input)
    {
      int _length = _input.ReadLength();
      // The limit is absolute: the current position plus the prefix. Each talk entry read inside
      // this range consumes its own nested prefix first.
      long _limit = _input.Position + _length;

      while (_input.Position < _limit)
      {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(global::Onemore.Protobuf.InputStream _input, uint _tag)
    {
      global::Onemore.Protobuf.WireFormat.WireType wireType =
        global::Onemore.Protobuf.WireFormat.GetTagWireType(_tag);

      switch (global::Onemore.Protobuf.WireFormat.GetTagFieldNumber(_tag))
      {
        case 1:
          {
            this.roleid = _input.ReadUInt64();
            break;
          }
        case 2:
          {
            // Each occurrence of field 2 becomes a new list entry. The list is not cleared on
            // read, so parsing into a reused instance appends to the earlier entries.
            global::TALNEVEX.FollowerTalkData temp = new global::TALNEVEX.FollowerTalkData();
            temp.InternalReadFrom(_input);
            this.talk.Add(temp);
            break;
          }
        case 3:
          {
            this.enemyuid = _input.ReadUInt64();
            break;
          }
        default:
          {
            _input.SkipField(wireType);
            break;
          }
      }
    }

    private int _size;
    public int GetSize()
    {
      return _size;
    }

    public int CalculateSize()
    {
      _size = 0;

      if (roleidSpecified)
      {
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(roleid);
      }
      if (talkSpecified)
      {
        // Sums, for each element, one tag byte, its recalculated size and the size of its length
        // prefix; e.g. entries of 10 and 130 bytes give (1 + 10 + 1) + (1 + 130 + 2) = 145.
        int _repeated = 0;
        for (int i = 0; i < __talk.Count; i++)
        {
          global::TALNEVEX.FollowerTalkData element = __talk[i];
          _repeated += 1 + element.CalculateSize() + global::Onemore.Protobuf.OutputStream.ComputeLengthSize(element.GetSize());
        }
        _size += _repeated;
      }
      if (enemyuidSpecified)
      {
        // enemyuid is a 64-bit varint like roleid, taking 1 to 10 bytes after its one-byte tag 24.
        _size += 1 + global::Onemore.Protobuf.OutputStream.ComputeUInt64Size(enemyuid);
      }

      return _size;
    }
  }
}
