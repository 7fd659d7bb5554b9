/*
 * Saves two static integer settings to setting.xml in the application's startup folder and reads
 * them back. saveSettings writes a root element with timer and backupDeleteIntevar children taken
 * from the fields. LoadSettings parses the same file and overwrites both fields, so they keep
 * their initial values until it runs.
 */
using System;
using System.Security.Policy;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace BELNOREX
{
    public static class ConfigInfo
    {
        /// <summary>
        /// Initial values, used until LoadSettings replaces them.
        /// </summary>
        public static int _Timer = 1800000;
        public static int _backupDeleteIntevar = 60;

        public static void saveSettings()
        {
            XmlDocument saveConfigXML = new XmlDocument();

            saveConfigXML.AppendChild(saveConfigXML.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
            XmlElement RootNode = saveConfigXML.CreateElement("root");
            saveConfigXML.AppendChild(RootNode);


            XmlElement timer = saveConfigXML.CreateElement("timer");
            timer.InnerText = _Timer.ToString();

            XmlElement backupDeleteIntevar = saveConfigXML.CreateElement("backupDeleteIntevar");
            backupDeleteIntevar.InnerText = _backupDeleteIntevar.ToString();



            RootNode.AppendChild(timer);

            RootNode.AppendChild(backupDeleteIntevar);

            // Save replaces any existing setting.xml at this path.
            saveConfigXML.Save(System.Windows.Forms.Application.StartupPath + @"\setting.xml");
        }


        public static void LoadSettings()
        {
            XmlDocument loadConfigXML = new XmlDocument();
            // Reading throws if setting.xml does not exist yet, for example before saveSettings
            // has ever run.
            string xmlInfo = File.ReadAllText(Application.StartupPath + @"\setting.xml");
  
            loadConfigXML.LoadXml(xmlInfo);

            XmlNode rootNode = loadConfigXML.DocumentElement;


            // Only the first matching element is used; if none matches, nodeTimer[0] is null and
            // reading InnerText throws.
            XmlNodeList nodeTimer = rootNode.SelectNodes("/root/timer");
            _Timer = System.Convert.ToInt32(nodeTimer[0].InnerText);

            XmlNodeList nodeBackupDeleteIntevar = rootNode.SelectNodes("/root/backupDeleteIntevar");
            // Convert.ToInt32 throws if the element text is not a valid integer.
            _backupDeleteIntevar = System.Convert.ToInt32(nodeBackupDeleteIntevar[0].InnerText);



        }

    }
}
