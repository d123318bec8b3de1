/*
 * Round-trip and wire-level checks for the TALNEVEX message classes, using protobuf-net's
 * Serializer. Encode writes a message into a MemoryStream and returns its bytes, and Decode reads
 * bytes back into a new instance. Each test compares hand-built byte arrays, GetSize or decoded
 * fields against what the protobuf wire format requires. The tests share no state: each one builds
 * its own messages or raw byte arrays.
 */
using System.IO;
using ProtoBuf;
using TALNEVEX;
using Xunit;

namespace XMainClient.Tests
{
	public class ProtocolMessageTests
	{
		/// <summary>
		/// ToArray returns every byte written, whatever the stream's position, so no rewind is
		/// needed before returning.
		/// </summary>
		private static byte[] Encode<T>(T message) where T : Onemore.Protobuf.IMessage
		{
			MemoryStream stream = new MemoryStream();
			Serializer.Serialize(stream, message);
			return stream.ToArray();
		}

		private static T Decode<T>(byte[] bytes) where T : Onemore.Protobuf.IMessage, new()
		{
			return Serializer.Deserialize<T>(new MemoryStream(bytes));
		}

		[Fact]
		public void EnumScalarsAndPackedListMatchTheWireFormatWorkedOutByHand()
		{
			BattlePassInfoRes res = new BattlePassInfoRes();
			res.level = 2;
			res.battle_pass_type = BattlePassType.kBattlePass_Gold;
			res.reward_list.Add(1);
			res.reward_list.Add(300);
			res.season_id = 5;

			byte[] bytes = Encode(res);

			// level: tag 2<<3|0, 2; type: tag 4<<3|0, 1; rewards packed: tag 5<<3|2, length 3, 1, 300 as AC 02; season: tag 8<<3|0, 5
			Assert.Equal(new byte[] { 0x10, 0x02, 0x20, 0x01, 0x2A, 0x03, 0x01, 0xAC, 0x02, 0x40, 0x05 }, bytes);
			// GetSize has to count exactly the bytes Serialize writes, 11 here, or a length prefix
			// built from it would be wrong.
			Assert.Equal(bytes.Length, res.GetSize());

			BattlePassInfoRes back = Decode<BattlePassInfoRes>(bytes);
			Assert.Equal(2u, back.level);
			Assert.Equal(BattlePassType.kBattlePass_Gold, back.battle_pass_type);
			Assert.Equal(new uint[] { 1, 300 }, back.reward_list);
			Assert.Equal(5u, back.season_id);
			// exp and error_code were never assigned, so nothing for them is on the wire and their
			// Specified flags stay false after decoding.
			Assert.False(back.expSpecified);
			Assert.False(back.error_codeSpecified);
		}

		[Fact]
		public void StringsBoolsAndLongsRoundTrip()
		{
			TreasRcd record = new TreasRcd();
			record.rolename = "勇者 Ann";
			record.itemid = 70001;
			// Zero is assigned on purpose: the round trip checks that an explicitly set zero still
			// counts as specified instead of being dropped as a default.
			record.itemcount = 0;
			record.isprize = true;
			GuildFishData fish = new GuildFishData();
			// The top bit is set, so this value survives only if the field is handled as an
			// unsigned 64-bit varint, which takes ten bytes on the wire.
			fish.Id = 0xFFFFFFFFFFFFFFF0UL;
			// An empty string must come back as specified (NameSpecified), not as an absent field.
			fish.Name = "";
			fish.BuffType = GuildFishBuffType.GuildBuffRedpacket;

			TreasRcd recordBack = Decode<TreasRcd>(Encode(record));
			GuildFishData fishBack = Decode<GuildFishData>(Encode(fish));

			Assert.Equal("勇者 Ann", recordBack.rolename);
			Assert.Equal(70001u, recordBack.itemid);
			Assert.True(recordBack.itemcountSpecified);
			Assert.True(recordBack.isprize);
			Assert.Equal(0xFFFFFFFFFFFFFFF0UL, fishBack.Id);
			Assert.True(fishBack.NameSpecified);
			Assert.Equal(GuildFishBuffType.GuildBuffRedpacket, fishBack.BuffType);
		}

		[Fact]
		public void NestedRepeatedMessagesKeepTheirLengthsAndOrder()
		{
			TreasuresLines lines = new TreasuresLines();
			for (uint i = 1; i <= 3; i++)
			{
				TreasuresItemBrief brief = new TreasuresItemBrief();
				brief.id = i * 1000;
				// i % 2 gives 1, 0, 1, so the middle element carries a zero field inside a nested
				// message.
				brief.used = i % 2;
				lines.line.Add(brief);
			}

			byte[] bytes = Encode(lines);
			TreasuresLines back = Decode<TreasuresLines>(bytes);

			Assert.Equal(bytes.Length, lines.GetSize());
			Assert.Equal(3, back.line.Count);
			Assert.Equal(new uint[] { 1000, 2000, 3000 }, back.line.ConvertAll(b => b.id));
			Assert.Equal(new uint[] { 1, 0, 1 }, back.line.ConvertAll(b => b.used));
		}

		[Fact]
		public void UnpackedRepeatedValuesAreReadToo()
		{
			// reward_list (field 5) sent one value per tag instead of packed
			byte[] bytes = { 0x28, 0x07, 0x28, 0x08, 0x10, 0x04 };

			// Worked tags: 0x28 is 5<<3|0, field 5 as a plain varint, sent twice; 0x10 is 2<<3|0
			// (level), placed last so the order of fields is also tested. Both unpacked values
			// must be appended to the same list in order.
			BattlePassInfoRes back = Decode<BattlePassInfoRes>(bytes);

			Assert.Equal(new uint[] { 7, 8 }, back.reward_list);
			Assert.Equal(4u, back.level);
		}

		[Fact]
		public void UnknownFieldsOfEveryWireTypeAreSkipped()
		{
			byte[] bytes =
			{
				0x10, 0x03,                         // level = 3
				0x78, 0x96, 0x01,                   // field 15 varint
				0x71, 1, 2, 3, 4, 5, 6, 7, 8,       // field 14 fixed64
				0x6A, 0x02, 0x41, 0x42,             // field 13 length-delimited
				0x65, 9, 9, 9, 9,                   // field 12 fixed32
				0x18, 0x2A                          // exp = 42
			};

			// Each unknown tag is skipped by its wire type alone: a varint up to its last byte
			// (0x96 0x01), eight bytes for fixed64, the stated length for length-delimited, four
			// bytes for fixed32. A wrong skip would misread the exp tag that follows.
			BattlePassInfoRes back = Decode<BattlePassInfoRes>(bytes);

			Assert.Equal(3u, back.level);
			Assert.Equal(42u, back.exp);
		}

		[Fact]
		public void TruncatedInputFails()
		{
			TreasRcd record = new TreasRcd();
			record.rolename = "truncated";
			byte[] bytes = Encode(record);
			// Dropping the last three bytes leaves the string's length prefix promising more bytes
			// than remain.
			byte[] cut = new byte[bytes.Length - 3];
			System.Array.Copy(bytes, cut, cut.Length);

			Assert.Throws<InvalidDataException>(() => Decode<TreasRcd>(cut));
			// 0x96 has its high bit set, so the varint for level claims to continue past the end
			// of the input.
			Assert.Throws<InvalidDataException>(() => Decode<BattlePassInfoRes>(new byte[] { 0x10, 0x96 }));
		}
	}
}
