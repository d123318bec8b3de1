// Stand-in for the protobuf runtime that the generated TALNEVEX messages call (Onemore.Protobuf).
// The messages write and read themselves field by field; this is the contract they implement.
namespace Onemore.Protobuf
{
	public interface IMessage
	{
		void WriteTo(OutputStream _output);

		void ReadFrom(InputStream _input);

		int CalculateSize();
	}
}
