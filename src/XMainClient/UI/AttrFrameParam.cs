namespace XMainClient
{
	// What an attribute frame lists; the monster pets' attribute view makes one and fills its
	// rows itself.
	public class AttrFrameParam
	{
	}
}
