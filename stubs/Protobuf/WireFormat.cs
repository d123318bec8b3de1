// Stand-in for the protobuf runtime (Onemore.Protobuf): the wire types and how a tag holds them.
namespace Onemore.Protobuf
{
	public static class WireFormat
	{
		public enum WireType : uint
		{
			Variant = 0,
			Fixed64 = 1,
			LengthDelimited = 2,
			StartGroup = 3,
			EndGroup = 4,
			Fixed32 = 5
		}

		private const int TagTypeBits = 3;

		private const uint TagTypeMask = (1u << TagTypeBits) - 1;

		public static WireType GetTagWireType(uint tag)
		{
			return (WireType)(tag & TagTypeMask);
		}

		public static int GetTagFieldNumber(uint tag)
		{
			return (int)(tag >> TagTypeBits);
		}

		public static uint MakeTag(int fieldNumber, WireType wireType)
		{
			return (uint)(fieldNumber << TagTypeBits) | (uint)wireType;
		}
	}
}
