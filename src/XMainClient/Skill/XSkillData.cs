namespace XMainClient
{
	// A skill's script (SkillPackage/<entity's skill folder>/<script>): how long it cools down.
	public class XSkillData
	{
		/// <summary>
		/// Read as it is; nothing here checks or clamps it.
		/// </summary>
		public float CoolDown;
	}
}
