using System;

namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Spielzeit eines Anwenders.
	/// </summary>
	public class CsPlayTime : CsPlayDataBase
	{
		public CsPlayTime()
		{
		}
		public CsPlayTime(string userId) : base(userId)
		{
		}

		/// <summary>Dauer des Spiels</summary>
		public TimeSpan Duration
		{
			get { return duration; }
			set { duration = value; }
		} private TimeSpan duration;
	}
}
