/*
 * Plain data holder pairing an attribute ID with a Num value.
 */
namespace XMainClient
{
    public class AttributeSeq
    {
        public uint AttributeID;
        public uint Num;

        public AttributeSeq()
        {
        }
    }
}
