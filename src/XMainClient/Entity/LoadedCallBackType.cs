namespace XMainClient
{
	// What a call waiting for an entity's model does once the model is there.
	public enum LoadedCallBackType
	{
		MeshTexture
	}
}
