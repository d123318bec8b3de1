using XUtliPoolLib;

namespace XMainClient
{
	// The power point (PPT) of attributes: an attribute's value times its coefficient for the
	// profession. A profession of 0 or less is the profession of the given attributes, else the player's.
	public class XPowerPointCalculator : XSingleton<XPowerPointCalculator>
	{
		private PowerPointCoeff _table;

		public double GetPPT(uint attrID, double value, XAttributes attr = null, int profession = -1)
		{
			return value * GetCoefficient(attrID, Profession(attr, profession));
		}

		// The value of the attribute that is worth the power point.
		public uint GetAttrValue(int attrID, int profession, double powerPoint)
		{
			double coefficient = GetCoefficient((uint)attrID, Profession(null, profession));
			return coefficient > 0.0 ? (uint)(powerPoint / coefficient) : 0u;
		}

		private static uint Profession(XAttributes attr, int profession)
		{
			if (profession > 0)
			{
				return (uint)profession;
			}
			if (attr == null)
			{
				attr = XSingleton<XAttributeMgr>.singleton.XPlayerData;
			}
			return attr != null ? attr.BasicTypeID : 0u;
		}

		private double GetCoefficient(uint attrID, uint profession)
		{
			if (_table == null)
			{
				_table = new PowerPointCoeff();
				_table.ReadFile("Table/PowerPointCoeff");
			}
			double any = 0.0;
			for (int i = 0; i < _table.Table.Length; i++)
			{
				PowerPointCoeff.RowData row = _table.Table[i];
				if (row.AttrID != attrID)
				{
					continue;
				}
				if (row.Profession == profession)
				{
					return row.Coefficient;
				}
				if (row.Profession == 0u)
				{
					any = row.Coefficient;
				}
			}
			return any;
		}
	}
}
