/*
 * Shared base for packet handlers. Deserialize reads a protobuf-net message of type T from the raw
 * bytes, and subclasses override the empty Handle.
 */
using System.IO;
using ProtoBuf;

public class BasePacketHandler
{
	public BasePacketHandler()
	{

	}

	public T Deserialize<T>(byte[] data)
    {
        MemoryStream ms = new MemoryStream(data);
        return Serializer.Deserialize<T>(ms);
    }

    public virtual void Handle(byte[] data)
    {

    }
}
