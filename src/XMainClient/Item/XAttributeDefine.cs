namespace XMainClient
{
	// The attributes of an entity. An attribute's id is its base id for the basic value, base + 1000
	// for its percent and base + 2000 for its total. The name of a member is its string's key.
	public enum XAttributeDefine
	{
		XAttr_MaxHP_Basic = 1,
		XAttr_MaxHP_Percent = 1001,
		XAttr_MaxHP_Total = 2001,
		XAttr_CurrentHP_Basic = 2,
		XAttr_MaxMP_Total = 2003,
		XAttr_MaxMP_Basic = 3,
		XAttr_CurrentMP_Basic = 4,
		XAttr_POWER_POINT_Basic = 5,
		XAttr_PhysicalAtk_Basic = 11,
		XAttr_MagicAtk_Basic = 21
	}

	public static class XAttributeCommon
	{
		// The attribute's name, from the strings.
		public static string GetAttrStr(int attrID)
		{
			return XStringDefineProxy.GetString(((XAttributeDefine)attrID).ToString());
		}
	}
}
