namespace Alsavo
{
	/// <summary>
	/// Identifiers used to tell windows apart.
	/// </summary>
	public enum WndType
	{
		//add here new id to identify window
		DialogProjectName
	}

}
