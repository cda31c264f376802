namespace XLabGUI
{
	/// <summary>
	/// Names of the tree nodes under an absorber; the composition node's Name is "composition".
	/// </summary>
	public enum AbsorberNodeName
	{
		composition
	}
}
