namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Resultat einer Übung, die in Punkten (dem ersten Wert) gewertet wird.
	/// </summary>
	public class CsPlayResultPoints : CsPlayDataBase
	{
		public CsPlayResultPoints()
		{
		}
		public CsPlayResultPoints(string userId) : base(userId)
		{
		}

		/// <summary>
		/// Ordnet nach Punkten, so dass Highscores und Maxima nach der Wertung sortieren.
		/// </summary>
		public override int CompareTo(object compareObject)
		{
			return CompareTo((CsPlayDataBase)compareObject, 0);
		}

		public override CsPlayDataBase GetResultObject()
		{
			return new CsPlayResultPoints();
		}
	}
}
