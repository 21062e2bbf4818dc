// Stand-in for LorroMex.Helper.Config.FmConfig of the maker's helper library, which can't be had.
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace LorroMex.Helper.Config
{
    /// <summary>
    /// Basisklasse einer Konfiguration: die öffentlichen, setzbaren Eigenschaften der Unterklasse
    /// werden als XML je Benutzer oder gemeinsam gespeichert.
    /// </summary>
    public class FmConfig
    {
        private string configName;
        private string commonDirectory;
        private string userDirectory;

        public FmConfig()
        {
        }

        public FmConfig(string configName, string commonDirectory, string userDirectory)
        {
            this.configName = configName;
            this.commonDirectory = commonDirectory;
            this.userDirectory = userDirectory;
        }

        public void SaveAsUserSettings()
        {
            Save(userDirectory);
        }

        public void SaveAsCommonSettings()
        {
            Save(commonDirectory);
        }

        /// <summary>
        /// Ohne Datei bleiben die Vorgabewerte erhalten.
        /// </summary>
        public void LoadUserSettings()
        {
            Load(userDirectory);
        }

        public void LoadCommonSettings()
        {
            Load(commonDirectory);
        }

        private string GetFile(string directory)
        {
            return Path.Combine(directory, configName + ".xml");
        }

        private PropertyInfo[] GetSettings()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        private void Save(string directory)
        {
            XElement root = new XElement("Config");
            foreach (PropertyInfo property in GetSettings())
            {
                if (!property.CanRead || !property.CanWrite) continue;
                TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                root.Add(new XElement(property.Name, converter.ConvertToInvariantString(property.GetValue(this))));
            }
            Directory.CreateDirectory(directory);
            root.Save(GetFile(directory));
        }

        private void Load(string directory)
        {
            string file = GetFile(directory);
            if (!File.Exists(file)) return;
            XElement root = XElement.Load(file);
            foreach (PropertyInfo property in GetSettings())
            {
                XElement element = root.Element(property.Name);
                if (element == null || !property.CanWrite) continue;
                TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                property.SetValue(this, converter.ConvertFromInvariantString(element.Value));
            }
        }
    }
}
