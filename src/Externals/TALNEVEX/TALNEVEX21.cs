/*
 * Encodes and decodes six message types in the protobuf wire format: each field is a number plus a
 * wire type, and the payload follows. Setting a scalar property also turns on its Specified flag,
 * and only flagged fields or non-empty lists are sized and written. CalculateSize adds up the
 * bytes for each present field and caches the total in _size, along with the byte count of each
 * packed list. WriteTo sends fields in field-number order and uses those cached counts for length
 * prefixes. ReadFrom and InternalReadFrom pass each tag to ReadOneField, which fills properties,
 * appends to lists, builds nested ItemInfomation or BopuJackpotData elements, or skips fields it
 * does not know.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Onemore.Protobuf;
using System.Collections.Generic;

namespace TALNEVEX
{
  #region Messages
  /// <summary>
  /// Three optional uint fields numbered 1 to 3, each sent as a varint.
  /// </summary>
  public sealed class SpActSecretLogLucky : Onemore.Protobuf.IMessage {
    /// <summary>
    /// Each value is paired with a flag, and the flag alone decides whether the field is sent, so a
    /// value of 0 is still written when its flag is set.
    /// </summary>
    private uint __time;
    private bool __timeSpecified;
    private uint __item_id;
    private bool __item_idSpecified;
    private uint __item_num;
    private bool __item_numSpecified;
    /// <summary>
    /// Holds the total from the last CalculateSize call. A value of 0 means either it has not been
    /// computed or no field is present.
    /// </summary>
    private int _size;
    public uint time {
      get {
        return __time;
      }
      // Setting a value, even 0, marks the field present. For example, time = 0 then takes 2 bytes
      // on the wire: tag 8 and one varint byte 0.
      set {
        __time = value;
        __timeSpecified = true;
      }
    }
    /// <summary>
    /// Setting this flag to false keeps the stored number, which the time getter still returns, but
    /// drops field 1 from WriteTo and CalculateSize.
    /// </summary>
    public bool timeSpecified {
      get {
        return __timeSpecified;
      }
      set {
        __timeSpecified = value;
      }
    }

    public uint item_id {
      get {
        return __item_id;
      }
      set {
        __item_id = value;
        __item_idSpecified = true;
      }
    }
    public bool item_idSpecified {
      get {
        return __item_idSpecified;
      }
      set {
        __item_idSpecified = value;
      }
    }

    public uint item_num {
      get {
        return __item_num;
      }
      set {
        __item_num = value;
        __item_numSpecified = true;
      }
    }
    public bool item_numSpecified {
      get {
        return __item_numSpecified;
      }
      set {
        __item_numSpecified = value;
      }
    }

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // Sizing runs only while the cache is 0. Once it is non-zero, later property changes are not
      // re-counted here, so GetSize reports the earlier total until CalculateSize is called again.
      if (_size == 0) CalculateSize();
      if (timeSpecified) {
        // Tag 8 is field 1 shifted left by 3 with wire type 0 (varint). Tags 16 and 24 below are
        // fields 2 and 3 built the same way.
        _output.WriteTag(8u);
        _output.WriteUInt32(__time);
      }
      if (item_idSpecified) {
        _output.WriteTag(16u);
        _output.WriteUInt32(__item_id);
      }
      if (item_numSpecified) {
        _output.WriteTag(24u);
        _output.WriteUInt32(__item_num);
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint tag;
      // Reads fields until ReadTag returns 0. If the same field appears more than once, the last
      // value wins.
      while ((tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      // Used for nested or length-prefixed data: it reads a length, then fields until Position
      // reaches start plus length. For example, a length of 4 read at position 10 stops at
      // position 14.
      int _length = _input.ReadLength();
      long _oldLimit = _input.Position + _length;
      while (_input.Position < _oldLimit) {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    /// <summary>
    /// The field number picks the case. The wire type is used only to skip unknown fields, so
    /// fields 1 to 3 are always decoded as varints whatever wire type the tag carries.
    /// </summary>
    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      pb::WireFormat.WireType wt = pb::WireFormat.GetTagWireType(_tag);
      switch (pb::WireFormat.GetTagFieldNumber(_tag)) {
        case 1: {
          time = _input.ReadUInt32();
          break;
        }
        case 2: {
          item_id = _input.ReadUInt32();
          break;
        }
        case 3: {
          item_num = _input.ReadUInt32();
          break;
        }
        default:
          // Unknown fields are skipped and not stored, so writing this message again drops them.
          _input.SkipField(wt);
          break;
      }
    }

    /// <summary>
    /// Returns the cached total without recomputing it, so it is 0 until CalculateSize or WriteTo
    /// has run.
    /// </summary>
    public int GetSize() {
      return _size;
    }
    
    public int CalculateSize() {
      _size = 0;
      if (timeSpecified) {
        // Each tag here takes one byte because its field number is below 16. For example, time =
        // 150 needs a 2-byte varint, which adds 3 bytes in total.
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__time);
      }
      if (item_idSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__item_id);
      }
      if (item_numSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__item_num);
      }
      return _size;
    }

  }
  /// <summary>
  /// Same field numbers, types and byte layout as SpActSecretLogLucky, so the same bytes can be
  /// parsed as either class. Only the class used to read them tells them apart.
  /// </summary>
  public sealed class SpActSecretLogReset : Onemore.Protobuf.IMessage {
    private uint __time;
    private bool __timeSpecified;
    private uint __item_id;
    private bool __item_idSpecified;
    private uint __item_num;
    private bool __item_numSpecified;
    private int _size;
    public uint time {
      get {
        return __time;
      }
      set {
        __time = value;
        __timeSpecified = true;
      }
    }
    public bool timeSpecified {
      get {
        return __timeSpecified;
      }
      set {
        __timeSpecified = value;
      }
    }

    public uint item_id {
      get {
        return __item_id;
      }
      set {
        __item_id = value;
        __item_idSpecified = true;
      }
    }
    public bool item_idSpecified {
      get {
        return __item_idSpecified;
      }
      set {
        __item_idSpecified = value;
      }
    }

    public uint item_num {
      get {
        return __item_num;
      }
      set {
        __item_num = value;
        __item_numSpecified = true;
      }
    }
    public bool item_numSpecified {
      get {
        return __item_numSpecified;
      }
      set {
        __item_numSpecified = value;
      }
    }

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // Uses the same caching rule as the other messages: the size is computed only when _size is
      // still 0.
      if (_size == 0) CalculateSize();
      if (timeSpecified) {
        _output.WriteTag(8u);
        _output.WriteUInt32(__time);
      }
      if (item_idSpecified) {
        _output.WriteTag(16u);
        _output.WriteUInt32(__item_id);
      }
      if (item_numSpecified) {
        _output.WriteTag(24u);
        _output.WriteUInt32(__item_num);
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint tag;
      // Leaves a field unchanged if its tag never appears, so values from earlier reads or
      // settings stay in place.
      while ((tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      // Reads a length prefix, then stops at that boundary instead of at a 0 tag, so bytes that
      // follow are left for the caller.
      int _length = _input.ReadLength();
      long _oldLimit = _input.Position + _length;
      while (_input.Position < _oldLimit) {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      pb::WireFormat.WireType wt = pb::WireFormat.GetTagWireType(_tag);
      switch (pb::WireFormat.GetTagFieldNumber(_tag)) {
        case 1: {
          time = _input.ReadUInt32();
          break;
        }
        case 2: {
          item_id = _input.ReadUInt32();
          break;
        }
        case 3: {
          item_num = _input.ReadUInt32();
          break;
        }
        default:
          // Skipping uses the tag's wire type to consume the right number of bytes, so fields
          // added later do not break parsing.
          _input.SkipField(wt);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }
    
    public int CalculateSize() {
      // Each present field adds one tag byte plus its varint length. For example, item_id = 1 and
      // item_num = 1000 give (1+1) + (1+2) = 5.
      _size = 0;
      if (timeSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__time);
      }
      if (item_idSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__item_id);
      }
      if (item_numSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__item_num);
      }
      return _size;
    }

  }
  /// <summary>
  /// A single optional uint (field 1) and a repeated uint list (field 2), with the list sent in
  /// packed form.
  /// </summary>
  public sealed class ShadowCatData : Onemore.Protobuf.IMessage {
    private uint __lastUpdateTime;
    private bool __lastUpdateTimeSpecified;
    private List<uint> __treasures = new List<uint>();
    /// <summary>
    /// Byte count of all treasures varints, without tag or length prefix. CalculateSize sets it and
    /// WriteTo uses it as the length of the packed block.
    /// </summary>
    private int __treasures__packed_size;
    private int _size;
    public uint lastUpdateTime {
      get {
        return __lastUpdateTime;
      }
      set {
        __lastUpdateTime = value;
        __lastUpdateTimeSpecified = true;
      }
    }
    public bool lastUpdateTimeSpecified {
      get {
        return __lastUpdateTimeSpecified;
      }
      set {
        __lastUpdateTimeSpecified = value;
      }
    }

    /// <summary>
    /// The list has no setter, so callers change it in place. It counts as present only when it has
    /// elements, so an empty list is never written.
    /// </summary>
    public List<uint> treasures {
      get {
        return __treasures;
      }
    }
    public bool treasuresSpecified {
      get {
        return __treasures.Count > 0;
      }
    }

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // The length written for the packed block comes from the last CalculateSize call, so it
      // matches the elements written only if no elements changed after that call.
      if (_size == 0) CalculateSize();
      if (lastUpdateTimeSpecified) {
        _output.WriteTag(8u);
        _output.WriteUInt32(__lastUpdateTime);
      }
      if (treasuresSpecified) {
        // Tag 18 is field 2 with wire type 2 (length-delimited). One tag and one length are
        // followed by plain varints with no tag per element.
        _output.WriteTag(18u);
        _output.WriteLength(__treasures__packed_size);
        for (int i = 0; i < __treasures.Count; i++) {
          _output.WriteUInt32(__treasures[i]);
        }
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint tag;
      while ((tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int _length = _input.ReadLength();
      long _oldLimit = _input.Position + _length;
      while (_input.Position < _oldLimit) {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      pb::WireFormat.WireType wt = pb::WireFormat.GetTagWireType(_tag);
      int field_number = pb::WireFormat.GetTagFieldNumber(_tag);
      switch (field_number) {
        case 1: {
          lastUpdateTime = _input.ReadUInt32();
          break;
        }
        case 2: {
          // Accepts both packed and unpacked forms of field 2. Values are appended, and the list
          // is never cleared, so reading into a used instance adds to the old elements.
          if (wt == pb::WireFormat.WireType.LengthDelimited) {
            var __packed_limit = _input.ReadLength();
            var __packed_old_limit = _input.Position + __packed_limit;
            // Reads varints until the packed block ends. For example, a block length of 3 holding
            // bytes for 1 and 300 yields two elements.
            while (_input.Position < __packed_old_limit) {
              uint i = _input.ReadUInt32();
              treasures.Add(i);
            }
          }
          else {
            // In unpacked form each element has its own tag, so each call adds exactly one value.
            uint i = _input.ReadUInt32();
            treasures.Add(i);
          }
          break;
        }
        default:
          _input.SkipField(wt);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }
    
    public int CalculateSize() {
      _size = 0;
      if (lastUpdateTimeSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__lastUpdateTime);
      }
      if (treasuresSpecified) {
        // Example: treasures [1, 300] give a packed size of 1+2 = 3, so the field takes 1 tag
        // byte, 1 length byte and 3 data bytes, 5 in total.
        int _repeated_tag_size_ = 0;
        __treasures__packed_size = 0;
        for (int i = 0; i < __treasures.Count; i++) {
          uint element = __treasures[i];
          __treasures__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
        }
        _repeated_tag_size_ = 1 + __treasures__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__treasures__packed_size);
        _size += _repeated_tag_size_;
      }
      return _size;
    }

  }
  /// <summary>
  /// Seven optional scalars (fields 1 to 7) plus two repeated ItemInfomation fields (8 and 9). Each
  /// element is sent as its own length-prefixed record, not packed.
  /// </summary>
  public sealed class SpHuanleCardData : Onemore.Protobuf.IMessage {
    private bool __isdisplay;
    private bool __isdisplaySpecified;
    private bool __isluckydisplay;
    private bool __isluckydisplaySpecified;
    private uint __point;
    private bool __pointSpecified;
    private uint __dailypoint;
    private bool __dailypointSpecified;
    private uint __lucky;
    private bool __luckySpecified;
    private uint __luckytimes;
    private bool __luckytimesSpecified;
    private uint __times;
    private bool __timesSpecified;
    /// <summary>
    /// Both lists hold the same element type but use different field numbers, so elements never
    /// cross between them when read.
    /// </summary>
    private List<ItemInfomation> __item = new List<ItemInfomation>();
    private List<ItemInfomation> __luckyitem = new List<ItemInfomation>();
    private int _size;
    public bool isdisplay {
      get {
        return __isdisplay;
      }
      set {
        __isdisplay = value;
        __isdisplaySpecified = true;
      }
    }
    public bool isdisplaySpecified {
      get {
        return __isdisplaySpecified;
      }
      set {
        __isdisplaySpecified = value;
      }
    }

    public bool isluckydisplay {
      get {
        return __isluckydisplay;
      }
      set {
        __isluckydisplay = value;
        __isluckydisplaySpecified = true;
      }
    }
    public bool isluckydisplaySpecified {
      get {
        return __isluckydisplaySpecified;
      }
      set {
        __isluckydisplaySpecified = value;
      }
    }

    public uint point {
      get {
        return __point;
      }
      set {
        __point = value;
        __pointSpecified = true;
      }
    }
    public bool pointSpecified {
      get {
        return __pointSpecified;
      }
      set {
        __pointSpecified = value;
      }
    }

    public uint dailypoint {
      get {
        return __dailypoint;
      }
      set {
        __dailypoint = value;
        __dailypointSpecified = true;
      }
    }
    public bool dailypointSpecified {
      get {
        return __dailypointSpecified;
      }
      set {
        __dailypointSpecified = value;
      }
    }

    public uint lucky {
      get {
        return __lucky;
      }
      set {
        __lucky = value;
        __luckySpecified = true;
      }
    }
    public bool luckySpecified {
      get {
        return __luckySpecified;
      }
      set {
        __luckySpecified = value;
      }
    }

    public uint luckytimes {
      get {
        return __luckytimes;
      }
      set {
        __luckytimes = value;
        __luckytimesSpecified = true;
      }
    }
    public bool luckytimesSpecified {
      get {
        return __luckytimesSpecified;
      }
      set {
        __luckytimesSpecified = value;
      }
    }

    public uint times {
      get {
        return __times;
      }
      set {
        __times = value;
        __timesSpecified = true;
      }
    }
    public bool timesSpecified {
      get {
        return __timesSpecified;
      }
      set {
        __timesSpecified = value;
      }
    }

    /// <summary>
    /// Has no setter. Elements are added to the returned list, and the list is sent only when its
    /// Count is above 0.
    /// </summary>
    public List<ItemInfomation> item {
      get {
        return __item;
      }
    }
    public bool itemSpecified {
      get {
        return __item.Count > 0;
      }
    }

    public List<ItemInfomation> luckyitem {
      get {
        return __luckyitem;
      }
    }
    public bool luckyitemSpecified {
      get {
        return __luckyitem.Count > 0;
      }
    }

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // When sizing runs here, CalculateSize also refreshes each element's cached size, which the
      // length prefixes below read through GetSize.
      if (_size == 0) CalculateSize();
      if (isdisplaySpecified) {
        _output.WriteTag(8u);
        _output.WriteBool(__isdisplay);
      }
      if (isluckydisplaySpecified) {
        _output.WriteTag(16u);
        _output.WriteBool(__isluckydisplay);
      }
      if (pointSpecified) {
        _output.WriteTag(24u);
        _output.WriteUInt32(__point);
      }
      if (dailypointSpecified) {
        _output.WriteTag(32u);
        _output.WriteUInt32(__dailypoint);
      }
      if (luckySpecified) {
        _output.WriteTag(40u);
        _output.WriteUInt32(__lucky);
      }
      if (luckytimesSpecified) {
        _output.WriteTag(48u);
        _output.WriteUInt32(__luckytimes);
      }
      if (timesSpecified) {
        _output.WriteTag(56u);
        _output.WriteUInt32(__times);
      }
      if (itemSpecified) {
        for (int i = 0; i < __item.Count; i++) {
          // Tag 66 is field 8 with wire type 2. Both the tag and a length are repeated for every
          // element.
          _output.WriteTag(66u);
          // The element's length comes from its cached _size. If that is stale or 0, the prefix no
          // longer matches the bytes its WriteTo produces.
          _output.WriteLength(__item[i].GetSize());
          __item[i].WriteTo(_output);
        }
      }
      if (luckyitemSpecified) {
        for (int i = 0; i < __luckyitem.Count; i++) {
          // Tag 74 is field 9 with wire type 2, built the same way as field 8.
          _output.WriteTag(74u);
          _output.WriteLength(__luckyitem[i].GetSize());
          __luckyitem[i].WriteTo(_output);
        }
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint tag;
      while ((tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int _length = _input.ReadLength();
      long _oldLimit = _input.Position + _length;
      while (_input.Position < _oldLimit) {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      pb::WireFormat.WireType wt = pb::WireFormat.GetTagWireType(_tag);
      int field_number = pb::WireFormat.GetTagFieldNumber(_tag);
      switch (field_number) {
        case 1: {
          // Each flag is read as a varint bool and set through its property, which also marks it
          // present.
          isdisplay = _input.ReadBool();
          break;
        }
        case 2: {
          isluckydisplay = _input.ReadBool();
          break;
        }
        case 3: {
          point = _input.ReadUInt32();
          break;
        }
        case 4: {
          dailypoint = _input.ReadUInt32();
          break;
        }
        case 5: {
          lucky = _input.ReadUInt32();
          break;
        }
        case 6: {
          luckytimes = _input.ReadUInt32();
          break;
        }
        case 7: {
          times = _input.ReadUInt32();
          break;
        }
        case 8: {
          // Builds a fresh element for each occurrence. InternalReadFrom reads the element's
          // length prefix, so this case expects length-delimited data whatever the wire type.
          var item = new ItemInfomation();
          item.InternalReadFrom(_input);
          // The this. prefix is needed because the local variable named item hides the property of
          // the same name.
          this.item.Add(item);
          break;
        }
        case 9: {
          var item = new ItemInfomation();
          item.InternalReadFrom(_input);
          this.luckyitem.Add(item);
          break;
        }
        default:
          _input.SkipField(wt);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }
    
    public int CalculateSize() {
      _size = 0;
      if (isdisplaySpecified) {
        // A bool value is one varint byte, 0 or 1, so each present flag adds 2 bytes with its tag.
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isdisplay);
      }
      if (isluckydisplaySpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isluckydisplay);
      }
      if (pointSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__point);
      }
      if (dailypointSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__dailypoint);
      }
      if (luckySpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__lucky);
      }
      if (luckytimesSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__luckytimes);
      }
      if (timesSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__times);
      }
      if (itemSpecified) {
        int tagsize = 0;
        for (int i = 0; i < __item.Count; i++) {
          ItemInfomation element = __item[i];
          // C# evaluates left to right, so element.CalculateSize runs before GetSize and the
          // length prefix uses the fresh size. Example: itemid 5 and itemcount 2 give a body of 4
          // bytes, plus 1 length byte and 1 tag byte, 6 in total.
          tagsize += 1 + element.CalculateSize() + pb::OutputStream.ComputeLengthSize(element.GetSize());
        }
        _size += tagsize;
      }
      if (luckyitemSpecified) {
        int tagsize = 0;
        for (int i = 0; i < __luckyitem.Count; i++) {
          ItemInfomation element = __luckyitem[i];
          tagsize += 1 + element.CalculateSize() + pb::OutputStream.ComputeLengthSize(element.GetSize());
        }
        _size += tagsize;
      }
      return _size;
    }

  }
  /// <summary>
  /// Five optional scalars numbered 1 to 5. It travels inside SpHuanleCardData fields 8 and 9, read
  /// through InternalReadFrom and sized by the parent's CalculateSize.
  /// </summary>
  public sealed class ItemInfomation : Onemore.Protobuf.IMessage {
    private uint __itemid;
    private bool __itemidSpecified;
    private uint __itemcount;
    private bool __itemcountSpecified;
    private uint __weight;
    private bool __weightSpecified;
    private bool __isopen;
    private bool __isopenSpecified;
    private bool __isnotice;
    private bool __isnoticeSpecified;
    private int _size;
    public uint itemid {
      get {
        return __itemid;
      }
      set {
        __itemid = value;
        __itemidSpecified = true;
      }
    }
    public bool itemidSpecified {
      get {
        return __itemidSpecified;
      }
      set {
        __itemidSpecified = value;
      }
    }

    public uint itemcount {
      get {
        return __itemcount;
      }
      set {
        __itemcount = value;
        __itemcountSpecified = true;
      }
    }
    public bool itemcountSpecified {
      get {
        return __itemcountSpecified;
      }
      set {
        __itemcountSpecified = value;
      }
    }

    public uint weight {
      get {
        return __weight;
      }
      set {
        __weight = value;
        __weightSpecified = true;
      }
    }
    public bool weightSpecified {
      get {
        return __weightSpecified;
      }
      set {
        __weightSpecified = value;
      }
    }

    public bool isopen {
      get {
        return __isopen;
      }
      set {
        __isopen = value;
        __isopenSpecified = true;
      }
    }
    public bool isopenSpecified {
      get {
        return __isopenSpecified;
      }
      set {
        __isopenSpecified = value;
      }
    }

    public bool isnotice {
      get {
        return __isnotice;
      }
      set {
        __isnotice = value;
        __isnoticeSpecified = true;
      }
    }
    public bool isnoticeSpecified {
      get {
        return __isnoticeSpecified;
      }
      set {
        __isnoticeSpecified = value;
      }
    }

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // Tags 8, 16 and 24 carry the uint fields 1 to 3, and tags 32 and 40 carry the bool fields 4
      // and 5, all as varints.
      if (_size == 0) CalculateSize();
      if (itemidSpecified) {
        _output.WriteTag(8u);
        _output.WriteUInt32(__itemid);
      }
      if (itemcountSpecified) {
        _output.WriteTag(16u);
        _output.WriteUInt32(__itemcount);
      }
      if (weightSpecified) {
        _output.WriteTag(24u);
        _output.WriteUInt32(__weight);
      }
      if (isopenSpecified) {
        _output.WriteTag(32u);
        _output.WriteBool(__isopen);
      }
      if (isnoticeSpecified) {
        _output.WriteTag(40u);
        _output.WriteBool(__isnotice);
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint tag;
      while ((tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, tag);
      }
    }

    /// <summary>
    /// The parent calls this with the stream placed at this element's length prefix. It stops at
    /// the element's end so the parent's next tag is not consumed.
    /// </summary>
    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int _length = _input.ReadLength();
      long _oldLimit = _input.Position + _length;
      while (_input.Position < _oldLimit) {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      pb::WireFormat.WireType wt = pb::WireFormat.GetTagWireType(_tag);
      switch (pb::WireFormat.GetTagFieldNumber(_tag)) {
        case 1: {
          itemid = _input.ReadUInt32();
          break;
        }
        case 2: {
          itemcount = _input.ReadUInt32();
          break;
        }
        case 3: {
          weight = _input.ReadUInt32();
          break;
        }
        case 4: {
          isopen = _input.ReadBool();
          break;
        }
        case 5: {
          isnotice = _input.ReadBool();
          break;
        }
        default:
          _input.SkipField(wt);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }
    
    /// <summary>
    /// Example: itemid 300, weight 1 and isopen true give (1+2) + (1+1) + (1+1) = 7 bytes.
    /// </summary>
    public int CalculateSize() {
      _size = 0;
      if (itemidSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemid);
      }
      if (itemcountSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__itemcount);
      }
      if (weightSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__weight);
      }
      if (isopenSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isopen);
      }
      if (isnoticeSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeBoolSize(__isnotice);
      }
      return _size;
    }

  }
  /// <summary>
  /// Optional uints in fields 1, 4 and 6, packed uint lists in fields 2 and 3, and repeated
  /// BopuJackpotData records in field 5. WriteTo sends them in that number order.
  /// </summary>
  public sealed class SpBopuData : Onemore.Protobuf.IMessage {
    private uint __count;
    private bool __countSpecified;
    private List<uint> __rewards = new List<uint>();
    /// <summary>
    /// Each packed list keeps its own byte count, set by CalculateSize and used as that list's
    /// length prefix when writing.
    /// </summary>
    private int __rewards__packed_size;
    private List<uint> __active_chest = new List<uint>();
    private int __active_chest__packed_size;
    private uint __jackpotid;
    private bool __jackpotidSpecified;
    private List<BopuJackpotData> __jackpot = new List<BopuJackpotData>();
    private uint __floors;
    private bool __floorsSpecified;
    private int _size;
    public uint count {
      get {
        return __count;
      }
      set {
        __count = value;
        __countSpecified = true;
      }
    }
    public bool countSpecified {
      get {
        return __countSpecified;
      }
      set {
        __countSpecified = value;
      }
    }

    public List<uint> rewards {
      get {
        return __rewards;
      }
    }
    public bool rewardsSpecified {
      get {
        return __rewards.Count > 0;
      }
    }

    public List<uint> active_chest {
      get {
        return __active_chest;
      }
    }
    public bool active_chestSpecified {
      get {
        return __active_chest.Count > 0;
      }
    }

    public uint jackpotid {
      get {
        return __jackpotid;
      }
      set {
        __jackpotid = value;
        __jackpotidSpecified = true;
      }
    }
    public bool jackpotidSpecified {
      get {
        return __jackpotidSpecified;
      }
      set {
        __jackpotidSpecified = value;
      }
    }

    public List<BopuJackpotData> jackpot {
      get {
        return __jackpot;
      }
    }
    public bool jackpotSpecified {
      get {
        return __jackpot.Count > 0;
      }
    }

    public uint floors {
      get {
        return __floors;
      }
      set {
        __floors = value;
        __floorsSpecified = true;
      }
    }
    public bool floorsSpecified {
      get {
        return __floorsSpecified;
      }
      set {
        __floorsSpecified = value;
      }
    }

    public void WriteTo(Onemore.Protobuf.OutputStream _output) {
      // One sizing pass fills both packed counts and each jackpot element's cached size. All three
      // are reused below as they were left by the last CalculateSize call.
      if (_size == 0) CalculateSize();
      if (countSpecified) {
        _output.WriteTag(8u);
        _output.WriteUInt32(__count);
      }
      if (rewardsSpecified) {
        // Tag 18 is field 2 with wire type 2. Rewards are written as one block of varints behind a
        // single length.
        _output.WriteTag(18u);
        _output.WriteLength(__rewards__packed_size);
        for (int i = 0; i < __rewards.Count; i++) {
          _output.WriteUInt32(__rewards[i]);
        }
      }
      if (active_chestSpecified) {
        // Tag 26 is field 3 with wire type 2. The prefix comes from __active_chest__packed_size,
        // not from the rewards count.
        _output.WriteTag(26u);
        _output.WriteLength(__active_chest__packed_size);
        for (int i = 0; i < __active_chest.Count; i++) {
          _output.WriteUInt32(__active_chest[i]);
        }
      }
      if (jackpotidSpecified) {
        // Tag 32 is field 4 with wire type 0, a varint.
        _output.WriteTag(32u);
        _output.WriteUInt32(__jackpotid);
      }
      if (jackpotSpecified) {
        for (int i = 0; i < __jackpot.Count; i++) {
          // Tag 42 is field 5 with wire type 2, repeated for each jackpot element along with that
          // element's cached length.
          _output.WriteTag(42u);
          _output.WriteLength(__jackpot[i].GetSize());
          __jackpot[i].WriteTo(_output);
        }
      }
      if (floorsSpecified) {
        // Tag 48 is field 6 with wire type 0. Floors is written last, after the jackpot records.
        _output.WriteTag(48u);
        _output.WriteUInt32(__floors);
      }
    }

    public void ReadFrom(Onemore.Protobuf.InputStream _input) {
      uint tag;
      while ((tag = _input.ReadTag()) != 0) {
        ReadOneField(_input, tag);
      }
    }

    internal void InternalReadFrom(Onemore.Protobuf.InputStream _input) {
      int _length = _input.ReadLength();
      long _oldLimit = _input.Position + _length;
      while (_input.Position < _oldLimit) {
        uint tag = _input.ReadTag();
        ReadOneField(_input, tag);
      }
    }

    private void ReadOneField(Onemore.Protobuf.InputStream _input, uint _tag) {
      pb::WireFormat.WireType wt = pb::WireFormat.GetTagWireType(_tag);
      int field_number = pb::WireFormat.GetTagFieldNumber(_tag);
      switch (field_number) {
        case 1: {
          count = _input.ReadUInt32();
          break;
        }
        case 2: {
          // Same dual handling as ShadowCatData: packed blocks and single tagged values are both
          // appended to rewards.
          if (wt == pb::WireFormat.WireType.LengthDelimited) {
            var __packed_limit = _input.ReadLength();
            var __packed_old_limit = _input.Position + __packed_limit;
            while (_input.Position < __packed_old_limit) {
              uint i = _input.ReadUInt32();
              rewards.Add(i);
            }
          }
          else {
            uint i = _input.ReadUInt32();
            rewards.Add(i);
          }
          break;
        }
        case 3: {
          // Field 3 is decoded the same way into active_chest. Earlier contents are kept, and new
          // values are added after them.
          if (wt == pb::WireFormat.WireType.LengthDelimited) {
            var __packed_limit = _input.ReadLength();
            var __packed_old_limit = _input.Position + __packed_limit;
            while (_input.Position < __packed_old_limit) {
              uint i = _input.ReadUInt32();
              active_chest.Add(i);
            }
          }
          else {
            uint i = _input.ReadUInt32();
            active_chest.Add(i);
          }
          break;
        }
        case 4: {
          jackpotid = _input.ReadUInt32();
          break;
        }
        case 5: {
          // Each field 5 occurrence adds one new element. The element's own InternalReadFrom reads
          // the length prefix and stops at its end.
          var item = new BopuJackpotData();
          item.InternalReadFrom(_input);
          this.jackpot.Add(item);
          break;
        }
        case 6: {
          floors = _input.ReadUInt32();
          break;
        }
        default:
          _input.SkipField(wt);
          break;
      }
    }

    public int GetSize() {
      return _size;
    }
    
    public int CalculateSize() {
      _size = 0;
      if (countSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__count);
      }
      if (rewardsSpecified) {
        // Example: rewards [2, 128] give a packed size of 1+2 = 3, so the field adds 1 + 3 + 1 = 5
        // bytes.
        int _repeated_tag_size_ = 0;
        __rewards__packed_size = 0;
        for (int i = 0; i < __rewards.Count; i++) {
          uint element = __rewards[i];
          __rewards__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
        }
        _repeated_tag_size_ = 1 + __rewards__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__rewards__packed_size);
        _size += _repeated_tag_size_;
      }
      if (active_chestSpecified) {
        int _repeated_tag_size_ = 0;
        __active_chest__packed_size = 0;
        for (int i = 0; i < __active_chest.Count; i++) {
          uint element = __active_chest[i];
          __active_chest__packed_size += Onemore.Protobuf.OutputStream.ComputeUInt32Size(element);
        }
        _repeated_tag_size_ = 1 + __active_chest__packed_size + Onemore.Protobuf.OutputStream.ComputeLengthSize(__active_chest__packed_size);
        _size += _repeated_tag_size_;
      }
      if (jackpotidSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__jackpotid);
      }
      if (jackpotSpecified) {
        int tagsize = 0;
        for (int i = 0; i < __jackpot.Count; i++) {
          BopuJackpotData element = __jackpot[i];
          // Calls CalculateSize before GetSize in this expression, so each element's length prefix
          // matches what its WriteTo sends.
          tagsize += 1 + element.CalculateSize() + pb::OutputStream.ComputeLengthSize(element.GetSize());
        }
        _size += tagsize;
      }
      if (floorsSpecified) {
        _size += 1 + Onemore.Protobuf.OutputStream.ComputeUInt32Size(__floors);
      }
      return _size;
    }

  }
  #endregion
  
}

#endregion Designer generated code
