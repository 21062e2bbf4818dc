namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Wie Resultate für Vergleiche gesammelt werden.
	/// </summary>
	public enum EFmResultCollectMode
	{
		Days,
		Hours,
		Months,
		Weeks,
		DayOfWeek
	}
}
