using System;

namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Offene Datumsgrenzen der Statistik.
	/// </summary>
	public class CsStatConst
	{
		public static readonly DateTime SinceEver = DateTime.MinValue;
		public static readonly DateTime UntilEver = DateTime.MaxValue;
	}
}
