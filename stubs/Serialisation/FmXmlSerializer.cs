// Stand-in for LorroMex.Helper.Serialisation.FmXmlSerializer of the maker's helper library, which can't be had.
using System;
using System.IO;
using System.Xml.Serialization;

namespace LorroMex.Helper.Serialisation
{
    /// <summary>
    /// Schreibt und liest Objekte als XML-Datei.
    /// </summary>
    public class FmXmlSerializer
    {
        /// <summary>
        /// Schreibt das Objekt in die Datei und legt das Verzeichnis an; wirft bei Fehlern.
        /// </summary>
        public static void Serialize(string path, object obj)
        {
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                new XmlSerializer(obj.GetType()).Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Die bisherige Datei wird zur Sicherung, dann wird die neue geschrieben.
        /// </summary>
        /// <returns>false, wenn das Schreiben fehlschlägt.</returns>
        public static bool Serialize(string path, string backupPath, object obj)
        {
            try
            {
                if (File.Exists(path))
                    File.Copy(path, backupPath, true);
                Serialize(path, obj);
                return true;
            }
            catch (Exception ex)
            {
                FmLogging.WriteLine("Serialize {0}: {1}", path, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Liest ein Objekt des Typs aus der Datei.
        /// </summary>
        public static object Deserialize(string path, Type type)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return new XmlSerializer(type).Deserialize(stream);
            }
        }

        /// <summary>
        /// Liest die Datei, bei Fehlern die Sicherung.
        /// </summary>
        /// <returns>null, wenn keine der beiden Dateien gelesen werden kann.</returns>
        public static object Deserialize(string path, string backupPath, Type type)
        {
            foreach (string file in new string[] { path, backupPath })
            {
                try
                {
                    return Deserialize(file, type);
                }
                catch (Exception ex)
                {
                    FmLogging.WriteLine("Deserialize {0}: {1}", file, ex.Message);
                }
            }
            return null;
        }
    }
}
