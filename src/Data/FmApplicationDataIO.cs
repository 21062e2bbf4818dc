/*
 * Loads and saves the application data as XML in the user application data folder, with a backup
 * file next to it. Load falls back to freshly initialized data when neither file exists or
 * deserialization yields null, then corrects current-user settings and raises the launch counter;
 * Save marks the data as saved before serializing.
 */
using System.IO;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using LorroMex.Helper.IO;
using LorroMex.Helper.Serialisation;

namespace LorroMex.GameHelper.Data
{
	public class FmApplicationDataIO
	{
	   /// <summary>
	   /// Lade die ApplicationData von der Platte
	   /// und übergebe sie an die statische Membervariable.
	   /// </summary>
	   /// <param name="appDataPath">Der zu verwendende Pfad</param>
	   public static void LoadIntoStaticDataMember(FmAppPath appDataPath)
	   {
		  CsApplicationData.Data = Load(GetPath(appDataPath), GetBackupPath(appDataPath));
	   }

	   public static CsApplicationData Load(string Pfad, string backupPath)
	   { 
			CsApplicationData Data = null;

			// Either the main or the backup file is enough to try loading; a null backupPath skips
			// the backup check.
			if (File.Exists(Pfad) || 
				(backupPath != null && File.Exists(backupPath)))
			{
				Data = (CsApplicationData)FmXmlSerializer.Deserialize(Pfad, backupPath, typeof (CsApplicationData));

				if (Data == null) 
					FmLogging.Write("Kann Application Data nicht laden! --> Initialisierung");
			}

			// Covers both the missing-file and the failed-load case, so Load never returns null.
			if (Data == null) 
				Data = CsApplicationData.CreateInitializedApplicationData();

			Data.Users.CorrectCurrentUserSettings();
			Data.UpdateAppCounter(); // Anzahl der SW-Aufrufe erhöhen

			return Data;
	   }

	   public static string GetPath(FmAppPath fmPath)
	   {
		  return FmPath.Combine(fmPath.UserApplicationDataPath, "AppData.xml");
	   }
	   public static string GetBackupPath(FmAppPath fmPath)
	   {
		  return FmPath.Combine(fmPath.UserApplicationDataPath, "AppData.bak");
	   }


	   public static bool Save(CsApplicationData data, FmAppPath fmPath)
	   {
			// Set before serializing so the written file carries the flag as well.
			data.IsEverSaved = true;

			bool success = FmXmlSerializer.Serialize(GetPath(fmPath), GetBackupPath(fmPath), data);

			if (!success) 
				FmLogging.Write("Kann Application Data nicht sichern!");

			return success;
	   }
	}
}
