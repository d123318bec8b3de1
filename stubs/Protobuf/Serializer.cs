// Stand-in for protobuf-net's ProtoBuf.Serializer and attributes, as the Rpc and Ptc classes call
// them. The TALNEVEX messages are hand-written Onemore.Protobuf.IMessage classes, so serializing
// goes through their own WriteTo/ReadFrom; the attributes are markers only.
using System;
using System.IO;
using Onemore.Protobuf;

namespace ProtoBuf
{
	public static class Serializer
	{
		public static void Serialize<T>(Stream destination, T instance) where T : IMessage
		{
			if (instance == null)
			{
				return;
			}
			instance.CalculateSize();
			instance.WriteTo(new OutputStream(destination));
		}

		public static T Deserialize<T>(Stream source) where T : IMessage, new()
		{
			T instance = new T();
			instance.ReadFrom(new InputStream(source));
			return instance;
		}
	}

	public enum DataFormat
	{
		Default,
		Variable
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ProtoContractAttribute : Attribute
	{
		public string Name { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class ProtoMemberAttribute : Attribute
	{
		/// <summary>
		/// The tag is dropped here; protobuf-net's attribute keeps it as Tag, the field's number.
		/// </summary>
		public ProtoMemberAttribute(int tag)
		{
		}

		public bool IsRequired { get; set; }

		public string Name { get; set; }

		public DataFormat DataFormat { get; set; }
	}
}
