using System;
using System.Xml.Serialization;
using LorroMex.GameHelper.Config;
using System.Collections.Generic;
using LorroMex.Helper;
using LorroMex.Helper.Serialisation;

namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Basisklasse der Resultate.
	/// </summary>
	[Serializable]
	public class CsPlayDataBase : System.IComparable
	{
		#region Constructors
		/// <summary>
		/// Both constructors keep the field defaults: Date = now, Successful = true, LevelPercent =
		/// -1 (unset).
		/// </summary>
		public CsPlayDataBase(string userId)
		{
			userID = userId;
		}
		public CsPlayDataBase()
		{
		}
		#endregion
	
		#region Public Properties

		/// <summary>Datum der Stationsbearbeitung</summary>
		[XmlElement("d")]
		public DateTime Date
		{
			get { return date;  }
			set { date = value; }
		} private DateTime date = DateTime.Now;

		/// <summary>Anwendererkennung</summary>
		[XmlElement("uid")]
		public string UserID
		{
			get { return userID; }
			set { userID = value; }
		} private string userID;

		/// <summary>Stationsbearbeitung war erfolgreich?</summary>
		[XmlElement("suc")]
		public bool Successful		
		{
			get {return successful;	} 
			set { successful = value;}
		} private bool successful = true;

		/// <summary>Wert der im kontinuerlichem Level aufgelaufen ist</summary>
		[XmlElement("fl")]
		public float FloatLevel
		{
			get { return floatLevel; }
			set { floatLevel = value; }
		} private float floatLevel;

		/// <summary>Prozent-Wert der im kontinuerlichem Level aufgelaufen ist</summary>
		[XmlElement("pl")]
		public float LevelPercent
		{
			get { return levelPercent; }
			set { levelPercent = value; }
		} private float levelPercent = -1f;

		/// <summary>int Level - gerundetes KomLevel</summary>
		public int Level 
		{
			get
			{
				// Rounds half to even, for example 2.5 -> 2 and 3.5 -> 4.
				return (int) System.Math.Round(FloatLevel, 0);
			}
		}

		[XmlElement("val")]
		public List<float> Values
		{ 
			get {return values;}
			set { values = value;}
		} private List<float> values = new List<float>();

		public float this[int index]
		{
		 get 
		 {
			// Reading past the end yields 0 without growing the list, so results with fewer values
			// compare and add as if the missing ones were 0.
			if (index >= Values.Count)
			 return 0f;
		  
		  return Values[index];
		 }
		 set 
		 { 
			// Writing past the end grows the list with zeros up to the index first.
			CheckIndex(index);
			Values[index] = value;
		 }
		}

		/// <summary>Index der Variation</summary>
		[XmlElement("var")]
		public int Variation
		{
			get {return variation;} 
			set { variation = value;}
		} private int variation;

		[XmlElement("rem")]
		public string Remarks 
		{ 
			get {return remarks;}
			set { remarks = value;}
		} private string remarks;

		/// <summary>Zählfunktion für Aggregationen</summary>
		[XmlIgnore]
		public int Counter 
		{
			get { return counter;}
			set { counter = value;}
		} private int counter;

		/// <summary>Wie wurde das Ergebnis für einen Monats- oder Wochenvergleich gesammelt</summary>
		[XmlIgnore]
		public EFmResultCollectMode Mode 
		{
			get { return mode;}
			set { mode = value;}
		} private EFmResultCollectMode mode;

		#endregion
		#region Public Methods
		/// <summary>
		/// Ermittelt den Prozent-Wert als String.
		/// Falls er nicht gesetzt ist, wird stattdessen FloatLevel verwendet.
		/// </summary>
		public string GetLevelPercentText()
		{
			// -1 marks "no percent value", for example LevelPercent -1, FloatLevel 2.35 -> "2.4";
			// LevelPercent 87.6 -> "88%".
			if (levelPercent == -1)
				return string.Format("{0:f1}", floatLevel);
			else
		   return string.Format("{0:f0}%", levelPercent);
		}

		/// <summary>
		/// CompareTo Override
		/// </summary>
		/// <param name="compareObject">Objekt mit dem verglichen werden soll</param>
		public virtual int CompareTo(object compareObject)
		{
		   // Vergleichsobjekt ist älter, dieses ist neuernach Datum zu sortieren
		   return Date.CompareTo(((CsPlayDataBase)compareObject).Date);
		}

		/// <summary>
		/// CompareTo Override
		/// </summary>
		/// <param name="compareObject">Objekt mit dem verglichen werden soll</param>
		/// <param name="valueIndex">Index des zu vergleichenden Wertes</param>
		public virtual int CompareTo(CsPlayDataBase compareObject, int valueIndex)
		{
		   // Compares only a single value; the parameterless CompareTo orders by date.
		   return this[valueIndex].CompareTo(compareObject[valueIndex]);
		}

		/// <summary>
		/// Gibt das passende ResultObject zurück.
		/// </summary>
		public virtual CsPlayDataBase GetResultObject()
		{
			// Overrides return an empty object of their own type, which the aggregations use as an
			// accumulator.
			return new CsPlayDataBase();
		}


		/// <summary>
		/// Clont das Objekt.
		/// </summary>
		public virtual CsPlayDataBase Clone()
		{
			// The value list is copied so that Add and Div on the clone leave the original
			// untouched; every other reference field stays shared.
			CsPlayDataBase result = (CsPlayDataBase)MemberwiseClone();
			result.Values = new List<float>(Values);
			return result;
		}

		/// <summary>
		/// Addiert Val auf dieses Objekt.
		/// Wer möchte kann ABER MUSS NICHT bei der Stationsbearbeitung die Zeit um die es immer geht mitaddieren.
		/// </summary>
		/// <param name="Val">Der zu addierende Wert</param>
		public virtual void Add(CsPlayDataBase Val)
		{
			FloatLevel += Val.FloatLevel;

			// The loop covers the longer of the two lists, so this object grows to hold every
			// value of Val.
			int numMax = System.Math.Max(values.Count, Val.Values.Count);
			for (int i = 0; i < numMax; i++)
				Add(Val, i);
		}
		public virtual void Add(CsPlayDataBase valObject, int valueIndex)
		{
		   CheckIndex(valueIndex);
		   this[valueIndex] += valObject[valueIndex];
		}

		/// <summary>
		/// Dividiert durch Teiler
		/// </summary>
		/// <param name="teiler">Der Teiler</param>
		public virtual void Div(int teiler)
		{
			// Dividing by zero gives Infinity or NaN, not an exception, because the values are
			// float; callers must pass a count of at least 1.
			FloatLevel /= teiler;
			for (int i = 0; i < values.Count; i++)
				Div(teiler, i);
		}

		public virtual void Div(int teiler, int valueIndex)
		{
		   this[valueIndex] /= teiler;
		}

		/// <summary>
		/// Liefert den relevanten Interessenswert
		/// </summary>
		public virtual int GetStatisticValue()
		{
		   return 0;
		}

		/// <summary>
		/// Liefert den relevanten Interessenswert
		/// </summary>
		public virtual float GetStatisticValue(int valueIndex)
		{
		   return this[valueIndex];
		}

		/// <summary>
		/// Diese Funktion ermittelt, ob ein Ergebnis alle gestellten Bedingungen erfüllt
		/// Bedingung werden genutzt wenn sie vom Default abweichen -1
		/// d.h. akzeptiere alles
		/// </summary>
		/// <param name="userID">Ohne User ?NULL</param>
		/// <param name="onlySuccess">Nur erfolgreiche Scores ?</param>
		/// <param name="level">Nur ein ganzzahliges Level ?. -1 für beliebiges.</param>
		/// <returns>Erfüllt die Anforderungen</returns>
		public bool Check(int variation, string userID, bool onlySuccess, int level)
		{
		   return Check(variation, userID, onlySuccess, level, CsStatConst.SinceEver, CsStatConst.UntilEver);
		}

		/// <summary>
		/// Diese Funktion ermittelt, ob ein Ergebnis alle gestellten Bedingungen erfüllt
		/// Bedingung werden genutzt wenn sie vom Default abweichen -1
		/// d.h. akzeptiere alles
		/// </summary>
		/// <param name="userID">Ohne User ?NULL</param>
		/// <param name="onlySuccess">Nur erfolgreiche Scores ?</param>
		/// <param name="level">Nur ein ganzzahliges Level ?. -1 für beliebiges.</param>
		/// <param name="sinceDate">In welchem Zeitraum spielte das Ergebnis ?</param>
		/// <returns>Erfüllt die Anforderungen</returns>
		public bool Check(int variation, string userID, bool onlySuccess, int level, DateTime sinceDate)
		{
		   return Check(variation, userID, onlySuccess, level, sinceDate, CsStatConst.UntilEver);
		}
		public bool Check(int variation, string userID, bool onlySuccess, int level, DateTime sinceDate, DateTime untilDate)
		{
		   if (CheckVariation(variation) == false)
			  return false;
		   if (CheckSuccess(onlySuccess) == false)
			  return false;
		   if (CheckUser(userID) == false)
			  return false;
		   // -1 for variation and level, null or empty for the user, and SinceEver/UntilEver for
		   // the dates mean "no restriction".
		   if (level != -1 && Level  != level)
			  return false;
		   // Only calendar days are compared, so both bounds are inclusive for the whole day.
		   if (Date.Date < sinceDate.Date)
			  return false;
		   if (Date.Date > untilDate.Date)
			  return false;
		   return true;
		}
		public bool CheckUser(string userID)
		{
		   // Null or empty matches every user.
		   if (userID != null &&
				userID != string.Empty &&
				UserID != userID)
			  return false;
		   return true;
		}
		public bool CheckVariation(int variation)
		{
		   if (variation != -1 &&
				variation != this.variation)
			  return false;
		   return true;
		}
		public bool CheckSuccess(bool onlySuccess)
		{
		   if (onlySuccess == true && successful == false)
			  return false;
		   return true;
		}

	
		public virtual string ToString(int valueIndex)
		{
		  return this[valueIndex].ToString();
		}
		public virtual string ToString(CsGameDefinition gameDef, bool isAggregation)
		{
			string result = string.Empty;
			if (isAggregation == false)
			{
				string strSucessful = "(+)";
				if (successful == false) strSucessful = "(-)";
				// A single result shows date, time and (+) or (-); an aggregation instead shows
				// how many exercises it covers.
				result = string.Format("{0}, {1} Uhr {2}", Date.ToShortDateString(), Date.ToShortTimeString(), strSucessful);
			}
			else if (counter == 1)
			   result += "1 Übung";
			else
			   result += string.Format("{0} Übungen", counter);
		   foreach (FmResultDescription description in gameDef.ResultsDescriptions)
		   {
			   float showValue = GetStatisticValue(description.Index);
			   if (!isAggregation || description.ShowInAggregation)
			   {
				  // Zero values are hidden unless the description asks to show them.
				  if (showValue != 0f || description.ShowZeroValues)
					 result += "\n" + description.GetFormattedValue(showValue);
			   }
		   }
		   if (isAggregation == false)
		   {
			   // A variation index outside the defined variations is simply not printed.
			   if (Variation < gameDef.Variations.Count)
				  result += "\n" + gameDef.Variations[Variation];
			   if (Remarks != null && Remarks != string.Empty)
				  result += "\n" + Remarks;
		   }

			return result;
		}

		public int GetKey(EFmResultCollectMode mode)
		{
		   switch (mode)
		   {
			  case EFmResultCollectMode.Days: return Date.GetKeyDay();
			  case EFmResultCollectMode.Hours: return Date.GetKeyHourOfDay();
			  case EFmResultCollectMode.Months: return Date.GetKeyMonth();
			  // Weeks are keyed from the date without the time of day; the other modes use the
			  // full timestamp.
			  case EFmResultCollectMode.Weeks: return Date.Date.GetKeyWeek();
			  // Keys for DayOfWeek run from 0 (Sunday) to 6.
			  case EFmResultCollectMode.DayOfWeek: return (int)Date.DayOfWeek;
			  default: return 0;
		   }
		}

		/// <summary>
		/// XAxisLabel für die Graph-Anzeige
		/// </summary>
		public string GetXAxisLabel()
		{
		   switch (Mode)
		   {
			  case EFmResultCollectMode.Days: return Date.ToShortDateString();
			  case EFmResultCollectMode.Hours: return string.Format("{0} Uhr",Date.Hour);
			  case EFmResultCollectMode.Months: return Date.ToString("MMM yy");
			  // A week is labelled by the Sunday that precedes it.
			  case EFmResultCollectMode.Weeks: return Date.GetPrevSunday().ToShortDateString();
			  case EFmResultCollectMode.DayOfWeek: return Date.ToString("ddd");
			  default: return Date.Date.ToShortDateString();
		   }
		}

		#endregion

		#region Private Methods
		private void CheckIndex(int idx)
		{
		   if (idx < Values.Count)
			  return;
		   // Pads with zeros so that Values[idx] exists afterwards.
		   for (int i = Values.Count; i <= idx; i++)
			  Values.Add(0f);
		}
		#endregion
	}

   #region Collection CsPlayDataCollection
   /// <summary>
   /// Basisklasse der Resultatcollection
   /// </summary>
   [Serializable]
   public class CsPlayDataCollectionBase : System.Collections.ArrayList
   {
		#region Constructors
		/// <summary>
		/// Baut eine Instanz für die Kindklassen auf
		/// </summary>
		public CsPlayDataCollectionBase() : base()
		{
		}
		#endregion

		#region Public Methods
	  /// <summary>
	  /// Liefert Anzahl der Datensätze
	  /// </summary>
	  public int GetNumEntries()
	  {
		 return Count;
	  }

	  /// <summary>
	  /// Liefert Anzahl der Datensätze für einen speziellen Benutzer
	  /// </summary>
	  /// <param name="UserID">Benutzer</param>
	  public int GetNumEntries(string UserID)
	  {
		 return GetNumEntries(UserID, CsStatConst.SinceEver);
	  }

	  /// <summary>
	  /// Diese Funktion ermittelt die Anzahl der gehaltenen Ergebnisse seit Since Tagen für User UserID
	  /// Falls UserID == null werden alle Benutzer gezählt
	  /// </summary>
	  /// <param name="UserID">Ohne User ?NULL</param>
	  /// <param name="Since">Welcher Zeitraum ist gefragt ?</param>
	  /// <returns>Die Anzahl der Resultate</returns>
	  public int GetNumEntries(string UserID, TimeSpan Since)
	  {
		 // Since counts back from now, for example 7 days -> entries from the calendar day a week
		 // ago onward.
		 return GetNumEntries(UserID, DateTime.Now - Since);
	  }
	  public int GetNumEntries(string UserID, DateTime Since)
	  {
		 return GetNumEntries(UserID, Since, false, -1);
	  }
	  public int GetNumEntries(string userID, DateTime since, bool onlySuccessful, int level)
	  {
		  return GetNumEntries(userID, since, CsStatConst.UntilEver, onlySuccessful, level);
	  }
		public int GetNumEntries(string userID, DateTime from, DateTime until, bool onlySuccessful, int level)
		{
		   int count = 0;

		   RunThroughEntries(delegate(CsPlayDataBase entry)
		   {
			  // Laufe durch alle Ergebnisse zur Variation
			  if (entry.Check(-1, userID, onlySuccessful, level, from, until) == true)
				 count++; // Datensatz erfüllt Bedingung !
		   });

		   return count;
	  }

	   /// <summary>
	   /// Diese Funktion ermittelt die Prozent erfogreicher Variationen alle gestellten Bedingungen erfüllt
	   /// Bedingung werden genutzt wenn sie vom Default abweichen -1
	   /// d.h. akzeptiere alles
	   /// </summary>
	   /// <param name="UserID">Ohne User ?NULL</param>
	   /// <returns>Der Prozentsatz erfolgreicher Resultate</returns>
	   public float GetPercentSuccessfulEntries(string UserID)
	   {
		   return GetPercentSuccessfulEntries(UserID, CsStatConst.SinceEver);
	   }

	   /// <summary>
	   /// Diese Funktion ermittelt die Prozent erfolgreicher Seit Since Tagen für User UserID
	   /// d.h. akzeptiere alles
	   /// </summary>
	   /// <param name="UserID">Ohne User ?NULL</param>
	   /// <param name="Since">Welcher Zeitraum ist gefragt ?</param>
	   /// <returns>Der Prozentsatz erfolgreicher Resultate</returns>
	   public float GetPercentSuccessfulEntries(string UserID, TimeSpan Since)
	   {
		  return GetPercentSuccessfulEntries(UserID, DateTime.Now - Since);
	   }

	   /// <summary>
	   /// Diese Funktion ermittelt die Prozent erfolgreicher Seit From für User UserID
	   /// d.h. akzeptiere alles
	   /// </summary>
	   /// <param name="UserID">Ohne User ?NULL</param>
	   /// <param name="From">Welcher Zeitraum ist gefragt ?</param>
	   /// <returns>Der Prozentsatz erfolgreicher Resultate</returns>
	   public float GetPercentSuccessfulEntries(string UserID, DateTime From)
	   {
		   return GetPercentSuccessfulEntries(UserID, From, CsStatConst.UntilEver);
	   }
	   public float GetPercentSuccessfulEntries(string UserID, DateTime From, DateTime Until)
	   {
		  float AllOk   = GetNumEntries(UserID, From, Until, false, -1);
		  float Success = GetNumEntries(UserID, From, Until, true, -1);
		  if (AllOk == 0)
			 return 0;
		  // Percentage of successful entries among all matching entries, for example 3 of 4 -> 75;
		  // with no entries at all the result is 0.
		  return (Success*100) / AllOk;
	   }

	   /// <summary>
	   /// Liefert die Dauer in der keine Übung stattfand
	   /// </summary>
	   public TimeSpan GetNotPlayedDuration(string UserID)
	   {
		   CsPlayDataBase Last = GetNewestSavedPlayData(UserID);
		   if (Last == null)
			  return TimeSpan.Zero;
		   // Zero also means "never played", not only "just played".
		   return DateTime.Now - Last.Date;
	   }

	   /// <summary>
	   /// Diese Funktion ermittelt den neusten vorhandenen Datensatz des angegebenen Benutzers
	   /// </summary>
	   /// <returns>Der neuste Eintrag</returns>
	   public CsPlayDataBase GetNewestSavedPlayData(string UserID)
	   {
		  // Searches from the end and so relies on the list being in ascending date order.
		  for (int i = Count - 1; i >= 0; i--)
		  {
			 CsPlayDataBase Entry = (CsPlayDataBase)this[i];
			 if (Entry.CheckUser(UserID) == true)
				return Entry;
		  }
		  return null;
	   }

	   /// <summary>
	   /// Die Anzahl der letzten Ergebnisse auf diesem Level.
	   /// </summary>
	   public int GetNumberOfLastLevelResults(string UserID, int Level, bool Successful)
	   {
		  bool FinishedCheck = true;
		  int CounterNum = 0;
		  // Counts the newest unbroken run of results on Level for this user, beginning at the
		  // newest such entry; older entries on other levels before that run are skipped. For
		  // example, levels (newest first) 3,2,2,1,2 with Level 2 -> counts the two middle 2s
		  // only. Successful only filters what is counted inside the run and does not end it.
		  for (int i = Count - 1; i >= 0; i--)
		  {
			 CsPlayDataBase entry = (CsPlayDataBase)this[i];
			 // A null UserID matches every user, while an empty string matches only entries whose
			 // id is empty.
			 if (UserID != null && entry.UserID != UserID) continue;
			 if (entry.Level != Level)
			 {
				if (FinishedCheck == false) return CounterNum;
				continue;
			 }
			 FinishedCheck = false;
			 if (entry.Successful == Successful) CounterNum++;
		  }
		  return CounterNum;
	   }

	   /// <summary>
	   /// Diese Funktion ermittelt den neusten vorhandenen erfolgreichen Datensatz des angebenen Benutzers
	   /// </summary>
	   /// <param name="UserID">Der gewünschte User</param>
	   /// <returns>Der neuste Eintrag des Benutzers</returns>
	   public CsPlayDataBase GetNewestSuccessfulSavedPlayData(string UserID)
	   {
		  for (int i = Count - 1; i >= 0; i--)
		  {
			 CsPlayDataBase Entry = (CsPlayDataBase)this[i];
			 if (Entry.Successful == false) continue;
			 if (Entry.CheckUser(UserID) == true)
				return Entry;
		  }
		  return null;
	   }

	   /// <summary>
	   /// Diese Funktion ermittelt den ältesten vorhandenen Datensatz des angebenen Benutzers
	   /// </summary>
	   /// <param name="UserID">Der gewünschte User</param>
	   /// <returns>Der älteste Eintrag des Benutzers</returns>
	   public CsPlayDataBase GetFirstSavedPlayData(string UserID)
	   {
		  for (int i = 0; i < Count; i++)
		  {
			 CsPlayDataBase Entry = (CsPlayDataBase)this[i];
			 if (Entry.CheckUser(UserID) == true)
				return Entry;
		  }
		  return null;
	   }
	   public CsPlayDataBase GetFirstSuccessfulSavedPlayData(string UserID)
	   {
		  for (int i = 0; i < Count; i++)
		  {
			 CsPlayDataBase Entry = (CsPlayDataBase)this[i];
			 if (Entry.Successful == false) continue;
			 if (Entry.CheckUser(UserID) == true)
				return Entry;
		  }
		  return null;
	   }

	   /// <summary>
	   /// Diese Funktion ermittelt alle Einträge des angegebenen Benutzers
	   /// </summary>
	   /// <param name="UserID">Der Benutzer</param>
	   /// <returns>Die Collection</returns>
	   public CsPlayDataCollectionBase GetUserDataCollection(string UserID)
	   {
		  CsPlayDataCollectionBase Results = new CsPlayDataCollectionBase();
		  RunThroughEntries(delegate(CsPlayDataBase entry)
		  {
			 if (entry.CheckUser(UserID) == true)
				Results.Add(entry);
		  });
		  return Results;
	   }

	   /// <summary>
	   /// Diese Funktion löscht alle Benutzerdaten des Anwenders
	   /// </summary>
	   /// <param name="UserID">Der Benutzer</param>
	   public void DeleteUser(string UserID)
	   {
		  for (int i = Count - 1; i >= 0; i--)
		  {
			 // Exact match, so a null UserID removes only entries without a user, unlike
			 // CheckUser.
			 if (((CsPlayDataBase)this[i]).UserID == UserID)
				RemoveAt(i);
		  }
	   }

	   /// <summary>
	   /// Ersetzt eine Benutzer-Id durch eine andere.
	   /// (Z. B. bei der Anmeldung nach Möglichmachen der
	   /// anonymen Übung.
	   /// </summary>
	   /// <param name="orgId"></param>
	   /// <param name="newId"></param>
	   public void ChangeUserId(string orgId, string newId)
	   {
		   RunThroughEntries(delegate(CsPlayDataBase entry)
		   {
			   if (entry.UserID == orgId)
				   entry.UserID = newId;
		   });
	   }

	   /// <summary>
	   /// Diese Funktion ermittelt das schlechteste Ergebnis duch Iteration (langsam!)
	   /// Falls nur erfolgreiche gesucht sind wird null zurückgegeben falls kein solcher vorhanden ist
	   /// </summary>
	   /// <param name="UserID">User</param>
	   /// <param name="onlySuccess">Nur erfolgreiche Scores ?</param>
	   /// <returns>Der schlechteste Eintrag</returns>
	   public CsPlayDataBase GetSmallestPlayData(string UserID, bool onlySuccess)
	   {
		  // Find first player Data
		  CsPlayDataBase Small;
		  // Starting from the first matching entry means an empty match gives null and a single
		  // match returns that entry.
		  if (onlySuccess == true)
			 Small = GetFirstSuccessfulSavedPlayData(UserID);
		  else
			 Small = GetFirstSavedPlayData(UserID);
		  if (Small == null)
			 return null; // found nothing :-(

		  // Entries are sorted ascending
		  foreach (CsPlayDataBase Entry in this)
		  {
			 if (Entry.CheckUser(UserID) == false)
				continue;
			 if (Entry.CheckSuccess(onlySuccess) == false)
				continue;
			 // Strict comparison keeps the earliest of equal entries; the CompareTo in use is the
			 // virtual one that subclasses may override.
			 if (Entry.CompareTo(Small) >= 0)
				continue;

			 Small = Entry;
		  }
		  return Small;
	   }

	   /// <summary>
	   /// Diese Funktion ermittelt das beste Ergebnis duch Iteration (langsam!)
	   /// Falls nur erfolgreiche gesucht sind wird null zurückgegeben falls kein solcher vorhanden ist
	   /// </summary>
	   /// <param name="UserID">Der Anwender</param>
	   /// <param name="onlySuccess">Nur erfolgreiche Scores ?</param>
	   /// <returns>Der beste Eintrag</returns>
	   public CsPlayDataBase GetBiggestPlayData(string UserID, bool onlySuccess)
	   {
		  // Find first player Data
		  CsPlayDataBase biggest;
		  if (onlySuccess == true)
			 biggest = GetFirstSuccessfulSavedPlayData(UserID);
		  else
			 biggest = GetFirstSavedPlayData(UserID);
		  if (biggest == null)
			 return null; // found nothing :-(

		  // Entries are sorted ascending
		  foreach (CsPlayDataBase entry in this)
		  {
			 if (entry.CheckUser(UserID) == false)
				continue;
			 if (entry.CheckSuccess(onlySuccess) == false)
				continue;
			 if (entry.CompareTo(biggest) <= 0)
				continue;

			 biggest = entry;
		  }
		  return biggest;
	   }

	   /// <summary>
	   /// Diese Funktion ermittelt alle Highscores seit jeher
	   /// </summary>
	   /// <param name="UserID">Ohne User ?NULL</param>
	   /// <param name="variationId">Index der Variation -1 für beliebig</param>
	   /// <param name="onlySuccess">Nur erfolgreiche Ergebnisse</param>
	   /// <returns>Die sortierten Highscores</returns>
	   public CsPlayDataCollectionBase GetHighscores(string UserID, int variationId, bool onlySuccess)
	   {
		   return GetHighscores(UserID, variationId, DateTime.MinValue, onlySuccess);
	   }
		/// <summary>
		/// Diese Funktion ermittelt die besten Scores
		/// </summary>
		/// <param name="UserID">Ohne User ?NULL</param>
		/// <param name="variationId">Index der Variation (-1 für beliebig)</param>
		/// <param name="StartDate">Beginn des Zeitraums</param>
		/// <returns>Die sortierten CsPlayDatas</returns>
	   public CsPlayDataCollectionBase GetHighscores(string UserID, int variationId, DateTime StartDate, bool onlySuccess)
		{
		  // Selektiere/Sortiere aus den Bedingungsgemäßen Resultaten die besten 
		  // Performer
		  CsPlayDataCollectionBase Best = new CsPlayDataCollectionBase();
		  CsPlayDataCollectionBase Select = new CsPlayDataCollectionBase();
		  foreach (CsPlayDataBase entry in this)
		  {
			 // Check ob eintrag den Bedingungen der Statistik Suche entspricht
			 if (entry.Check(variationId, UserID, onlySuccess, -1, StartDate) == true)
				Select.Add(entry);   
		  }
		  // Sorting relies on the CompareTo override, so the highscore order is the subclass's
		  // score order, or the date for the base class.
		  Select.Sort();
		  // Select contains Entry in ascending order
		  // we now search the last n entries

		  // Ermittle Anzahl der Liste
		  for (int i = Select.Count - 1; i >= 0 && Best.Count < FmApplicationConfig.Data.HighscoreListSize; i--)
			 Best.Add(Select[i]);   

		  return Best;
		}

		/// <summary>
		/// Ermittelt, ob das gegebene Ergebnis unter den Highscores zu finden ist.
		/// </summary>
		/// <param name="Entry">Das zu suchende Ergebnis</param>
		/// <returns>True wenn das Ergebnis in der Highscorelist enthalten ist</returns>
		public bool IsOnHighscoreList(string UserID, CsPlayDataBase Entry, int variationId, bool onlySuccess)
		{
			return GetHighscoreIndex(UserID, Entry, variationId, onlySuccess) >= 0;
		}
		/// <summary>
		/// Ermittelt die Position des gegebenen Ergebnisses in den Highscores.
		/// </summary>
		/// <param name="Entry">Das zu suchende Ergebnis</param>
		/// <returns>Der Index in der Highscorelist oder -1</returns>
		public int GetHighscoreIndex(string UserID, CsPlayDataBase Entry, int variationId, bool onlySuccess)
		{
		   // Always searches across all time, and the lookup is by reference: Entry must be the
		   // stored instance.
		   CsPlayDataCollectionBase hsList = GetHighscores(UserID, variationId, onlySuccess);
		   // Until the list holds NumGamesBeforeHighscore entries, nothing counts as being on it.
		   if (hsList.Count < FmApplicationConfig.Data.NumGamesBeforeHighscore)
			return -1;
		   return hsList.IndexOf(Entry);
		}

		/// <summary>
		/// Liefert den mittleren Interessenwert des Tages
		/// </summary>
		public CsPlayDataBase GetMiddleValue(DateTime Date, string UserID, bool onlySuccess)
		{
			int CounterNum = 0;
			CsPlayDataBase middleValue = null;
			foreach (CsPlayDataBase entry in this)
			{
				// An accumulator exists as soon as the collection is not empty, even when no entry
				// matches the day.
				if (middleValue == null) middleValue = entry.GetResultObject();
				   // Erstelle auch ohne Match ein Dummy PlayData Object - garantiert das
				   // wir später auch reagieren, werden ein Datum nicht in der Collection steht

				if (entry.CheckUser(UserID) == true)
			   {
					// Laufe durch alle Anwender Ergebnisse
					if (entry.Date.Date == Date.Date && entry.CheckSuccess(onlySuccess) == true )  
					{
						// Datensatz erfüllt Bedingung !
						middleValue.Add(entry);
						CounterNum++;
					}
				}
			}
			if (middleValue == null)
				return null;
			// If nothing matched, the empty accumulator is returned undivided.
			if (CounterNum > 0)
				middleValue.Div(CounterNum);
			middleValue.Date = Date;
			middleValue.UserID = UserID;
			return middleValue;
		}

		/// <summary>
		/// Liefert das maximale Ergebnis zum Datum Date
		/// mit string userID lassen sich nur Ergebnisse von dem gewünschten User auswerten
		/// </summary>
		public CsPlayDataBase GetMaxValue(DateTime Date, string UserID, bool onlySuccess)
		{
			return GetMaxValue(Date, UserID, -1, onlySuccess);
		}
		public CsPlayDataBase GetMaxValue(DateTime date, string userID, int variationId, bool onlySuccess)
		{
			CsPlayDataBase maxValue = null;
			foreach (CsPlayDataBase entry in this)
			{
				if (entry.CheckUser(userID) == true)
			   {
					// Laufe durch alle Anwender Ergebnisse
				   if (entry.Date.Date == date.Date && 
							entry.CheckSuccess(onlySuccess) == true &&
							entry.CheckVariation(variationId) == true)  
					{
						if (maxValue == null || maxValue.CompareTo(entry) < 0)
						{
							// A clone is stored so that overriding its Date and UserID leaves the
							// collection untouched.
							maxValue = entry.Clone();
							maxValue.Date = date;
							maxValue.UserID = entry.UserID;
						}
					}
				}
			}
			return maxValue;
		}

		public CsPlayDataBase GetMaxValueInPeriod(DateTime since, string UserID, int variationId, bool onlySuccess)
		{
			CsPlayDataBase maxValue = null;
			foreach (CsPlayDataBase entry in this)
			{
				if (entry.CheckUser(UserID) == true)
			   {
					// Laufe durch alle Anwender Ergebnisse
				   if (entry.Date.Date >= since.Date && 
							entry.CheckSuccess(onlySuccess) == true &&
							entry.CheckVariation(variationId) == true)  
					{
						if (maxValue == null || maxValue.CompareTo(entry) < 0)
						{
							maxValue = entry.Clone();
							// The result carries the period start as its date, not the date of the
							// best entry.
							maxValue.Date = since;
							maxValue.UserID = entry.UserID;
						}
					}
				}
			}
			return maxValue;
		}

		public CsPlayDataBase GetValueForLevelComputing(string userID, out int successPercent)
		{
			successPercent = 0;

			CsPlayDataBase PlayData = GetNewestSavedPlayData(userID);
			if (PlayData == null)
				return null;

			// The rate is counted from the start of the newest result's day onward and truncated
			// to an int.
			successPercent = (int) GetPercentSuccessfulEntries(userID, PlayData.Date.Date);

			return PlayData;
		}

		/// <summary>
		/// Ermittelt die Durchschnittswerte die über "Zeitraum" zurückgehend gebildet werden
		/// d.h. wenn zeitraum H ist, dann wird nach Tagen gemittelt, bei M nach Wochen bei J nach Monaten
		/// Ergebnisse sind an Tagen, Wochen oder Monaten kanalisiert
		/// </summary>
		/// <param name="UserId">Der Anwender</param>
		/// <param name="StartDate">Beginn des Vergleichs</param>
		/// <param name="Mode">Verknüpfung</param>
		public CsPlayDataCollectionBase GetMiddleValues(int variation, string UserId, DateTime StartDate, EFmResultCollectMode Mode, bool onlySuccess)
		{
			// SortedDictionary returns the buckets in ascending key order, so the result is in
			// chronological or key order.
			SortedDictionary<int, CsPlayDataBase> entries = new SortedDictionary<int, CsPlayDataBase>();
			
			CsPlayDataCollectionBase result = new CsPlayDataCollectionBase();

			foreach (CsPlayDataBase entry in this)
			{
			   // Laufe durch alle Anwender Ergebnisse
				if (entry.Check(variation, UserId, onlySuccess, -1, StartDate, CsStatConst.UntilEver))
				{
				   int key = entry.GetKey(Mode);
				   CsPlayDataBase data = null;
					// Create and Add if not exists
				   if (entries.ContainsKey(key) == false)
				   {
					   data = entry.GetResultObject();
					   entries.Add(key, data);
					   // Counter holds the bucket size that is divided by after the loop; for
					   // example, 3 results of 6, 9 and 12 give 9.
					   data.Counter = 1;
					}
					else
				   {
					   data = entries[key];
						data.Counter++;
					}
					// add entry date and / or entry counter
					data.Date = entry.Date;
					data.UserID = UserId;
					data.Add(entry);
					data.Mode = Mode;
				}
			}
			foreach (CsPlayDataBase sum in entries.Values)
			{
				sum.Div(sum.Counter);
				result.Add(sum);
			}

			return result;
		}

		/// <summary>
		/// Ermittelt die Maxima die über "Zeitraum" zurückgehend gebildet werden
		/// d.h. wenn Zeitraum == D dann bedeutet das alle Ergebnisse für den Tag zurückgegeben werden
		/// => Nur die letzte Übung machen zählt beim Abendtraining, beim Karriere Training wird alles mitgezählt
		/// </summary>
		/// <param name="UserId">Der Anwender</param>
		/// <param name="StartDate">Beginn des Vergleichs</param>
		/// <param name="Mode">Verknüpfung</param>
		public CsPlayDataCollectionBase GetMaxValues(int variation, string UserId,
								DateTime StartDate, 
								EFmResultCollectMode Mode,
								bool onlySuccess)
		{
			SortedDictionary<int, CsPlayDataBase> entries = new SortedDictionary<int, CsPlayDataBase>();
						 
			CsPlayDataCollectionBase result = new CsPlayDataCollectionBase();

			foreach (CsPlayDataBase entry in this)
			{
			   // Laufe durch alle Anwender Ergebnisse
				if (entry.Check(variation, UserId, onlySuccess, -1, StartDate, CsStatConst.UntilEver))
				{
				   int key = entry.GetKey(Mode);
				   CsPlayDataBase data = null;
					// Create and Add if not exists
				   if (entries.ContainsKey(key) == false)
				   {
					   // A new bucket starts as a clone of its first entry; later matches replace
					   // it with their clone when it compares lower.
					   data = entry.Clone();
					   entries.Add(key, data);
					   data.Counter = 1;
					}
					else
				   {
					   data = entries[key];
						data.Counter++;
					   // only store biggest performance
					   if (data.CompareTo(entry) < 0)
						  entries[key] = entry.Clone();
					}
				}
			}
			result.AddRange(entries.Values);

			return result;
		}
		#endregion

		#region Private Methods

		private void RunThroughEntries(RunTroughDelegate runThrough)
		{
		  for (int i = 0; i < Count; i++)
		  {
			 // The cast fails if a foreign object was put into the list.
			 runThrough((CsPlayDataBase)this[i]);
		  }
		}
		#endregion
		#region Nested Class/Struct/Enum
 		public delegate void RunTroughDelegate(CsPlayDataBase entry);
		#endregion

		internal void DeleteAllButThisUser(string userId)
		{
			int countAll = Count;
			for (int i = countAll - 1; i >= 0; i--)
			{
				CsPlayDataBase item = this[i] as CsPlayDataBase;
				// Items that are not CsPlayDataBase would turn item into null here.
				if (item.UserID != userId)
					RemoveAt(i);
			}
		}

		/// <summary>
		/// Importiert Daten aus Data in die interne Data.
		/// </summary>
		/// <param name="importPlayData"></param>
		internal void ImportPlayData(CsPlayDataCollectionBase importPlayData, string userId)
		{
			// Both lists must already be sorted by date. Every imported entry is assigned userId
			// before it is merged.
			ArrayListExtensions.MergeSortedLists(this, importPlayData,
						delegate(object entry) 
			   {
				   ((CsPlayDataBase)entry).UserID = userId;
				   return true; // do copy
			   },
			  delegate(object item1, object item2)  // VergleichsDelegate
			  {
				  CsPlayDataBase result1 = (CsPlayDataBase)item1;
				  CsPlayDataBase result2 = (CsPlayDataBase)item2;
				  int value = result1.Date.CompareTo(result2.Date);
				  if (value != 0)
					  return value;
				  // With equal dates, an existing entry of another user sorts first; an entry of
				  // the same user with the same date counts as a duplicate.
				  if (result1.UserID != userId)
					  return -1;
				  return 0;
			  },
			  delegate(object item1, object item2) // ItemSelectDelegate
			  { 
				  return item1; // copy first item because import data replaces same data
			  }
			 );
		}
	}
	#endregion
}
