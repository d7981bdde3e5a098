/*
 * Keeps string settings by name in a dictionary mirrored to an XML file. The constructor loads an
 * existing file. SetValue changes one entry and rewrites the whole file. Save writes a Settings
 * root with one SettingsValue element per entry, holding the name in the Name attribute and the
 * value as text. The static helpers return a GSFile folder under application data or the temporary
 * folder; each computes its path once and recreates the folder whenever it is missing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;

namespace GSFileLibrary
{
	/// <summary>
	/// Summary description for Settings.
	/// </summary>
    public class Settings
    {
        /// <summary>
        /// Static, so the computed paths are shared by every instance for the life of the process.
        /// </summary>
        static string settingsFilePath;
        static string temporaryFilePath;
        string currentSettingsFilePath;
        string currentSettingsFileName;
        private Dictionary<string, string> settingsData;

        public static string GetSettingsFilePath()
        {
            if (settingsFilePath == null)
            {
                settingsFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                settingsFilePath = Path.Combine(settingsFilePath, "GSFile");
            }
            if (!Directory.Exists(settingsFilePath)) Directory.CreateDirectory(settingsFilePath);
            return (settingsFilePath);
        }

        public static string GetTemporaryFilePath()
        {
            if (temporaryFilePath == null)
            {
                temporaryFilePath = Path.GetTempPath();
                temporaryFilePath = Path.Combine(temporaryFilePath, "GSFile");
            }
            if (!Directory.Exists(temporaryFilePath)) Directory.CreateDirectory(temporaryFilePath);
            return (temporaryFilePath);
        }

        public Settings(string settingsFileName)
        {
            this.currentSettingsFilePath = System.IO.Path.GetDirectoryName(settingsFileName);
            this.currentSettingsFileName = settingsFileName;
            this.settingsData = new Dictionary<string, string>();
            // A missing file leaves the settings empty; the first SetValue creates it.
            Load();
        }

        public Settings()
        {
            currentSettingsFilePath = GetSettingsFilePath();
            currentSettingsFileName = Path.Combine(currentSettingsFilePath, "Settings.xml");
            this.settingsData = new Dictionary<string, string>();
            Load();
        }

        public Dictionary<string, string> SettingsData
        {
            get
            {
                // Returns the live dictionary: edits made through it reach the file only on the
                // next Save or SetValue.
                return (settingsData);
            }
        }

        public void SetValue(string settingsName, string settingsValue)
        {
            if (settingsData.ContainsKey(settingsName))
            {
                settingsData[settingsName] = settingsValue;
            }
            else
            {
                settingsData.Add(settingsName, settingsValue);
            }
            // Each call rewrites the whole file, so setting ten values writes it ten times.
            Save();
        }

        public void Load()
        {
            if (File.Exists(currentSettingsFileName))
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, the loader fetches no external DTDs or entities that the
                // document names.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(currentSettingsFileName);
                XmlNode xmlRootNode = xmlDocument.SelectSingleNode("Settings");
                XmlNodeList xmlNodeList = xmlRootNode.SelectNodes("SettingsValue");
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    // Add throws on a duplicate Name. A second Load on the same instance re-adds
                    // every key, so it throws unless the dictionary was emptied first. A missing
                    // Settings root or Name attribute also throws.
                    settingsData.Add(xmlNode.Attributes["Name"].Value, xmlNode.InnerText);
                }
            }
        }

        public void Save()
        {
            if (File.Exists(currentSettingsFileName))
                File.Delete(currentSettingsFileName);

            // The writer encodes with the system default code page and names that encoding in the
            // XML declaration, which Load reads back.
            using (XmlTextWriter xmlTextWriter = new XmlTextWriter(currentSettingsFileName, System.Text.Encoding.Default))
            {
                xmlTextWriter.Indentation = 2;
                xmlTextWriter.IndentChar = ' ';
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("Settings");
                // The version is written, but Load does not read it.
                xmlTextWriter.WriteAttributeString("Version", "1.0");
                foreach (KeyValuePair<string, string> currentKeyValue in settingsData)
                {
                    xmlTextWriter.WriteStartElement("SettingsValue");
                    xmlTextWriter.WriteAttributeString("Name", currentKeyValue.Key);
                    // WriteString escapes characters such as "<" and "&", so values containing
                    // them read back as InnerText.
                    xmlTextWriter.WriteString(currentKeyValue.Value);
                    xmlTextWriter.WriteEndElement();
                }
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();
            }
        }
    }
}
