/*
 * Keeps the connection parameters (server, company, account, password and the password-keep flag)
 * in ParaDB.xml in the personal folder, read and written by XmlSerializer over the Para class.
 * GetPara loads the file, or builds built-in defaults when the file does not exist, and records
 * the file path that WritePara later writes to.
 */
using System;

using System.IO;
using System.Xml.Serialization;

namespace VELSAVEL
{
    public class Para
    {
        public Para()
        {
        }

        public string Server { get; set; }
        public string Company { get; set; }
        public string ID { get; set; }
        public string Password { get; set; }
        public bool PassKeep { get; set; }
    }

    public class ParaManager
    {
        /// <summary>
        /// Only GetPara sets this path, so WritePara depends on GetPara having run earlier in the
        /// process.
        /// </summary>
        static string storeLocation;
        static Para xPara;

        public ParaManager()
        {
        }

        public static Para GetPara()
        {
            storeLocation = DatabaseFilePath;
            xPara = new Para();

            // With no file yet, the defaults are returned and nothing is written, so the file
            // first appears after WritePara.
            if (File.Exists(storeLocation) == true)
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Para));
                using (FileStream xmlStream = new FileStream(storeLocation, System.IO.FileMode.Open))
                {
                    xPara = (Para)xmlSerializer.Deserialize(xmlStream);
                }
            }
            else
            {
                xPara.Server = "http://demo.example/MotorWeb";
                xPara.Company = "07";
                xPara.ID = "a01";
                xPara.Password = "PASSWORD";
                xPara.PassKeep = true;
            }

            return xPara;
        }

        public static void WritePara(Para wPara)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Para));
            // StreamWriter creates or overwrites the whole file, so each save replaces every
            // stored field.
            using (StreamWriter xmlStream = new StreamWriter(storeLocation))
            {
                xmlSerializer.Serialize(xmlStream, wPara);
            }
        }

        public static string DatabaseFilePath
        {
            get
            {
                var fileName = "ParaDB.xml";
                string documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); // Documents folder
                var path = System.IO.Path.Combine(documentsPath, fileName);

                return path;
            }
        }
    }
}
