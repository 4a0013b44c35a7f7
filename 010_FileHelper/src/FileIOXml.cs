using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace FileHelper
{
    /// <summary>
    /// A File menu's open and save of one object as XML. Only Open and SaveAs show a dialog, so a
    /// Save to the file last opened or saved runs without one.
    /// </summary>
    public class FileIOXml<T>
    {
        public string fileName;
        public string filter = "XML File (*.xml)|*.xml";
        public string defaultExtension = "xml";

        public void SetFilters(string description, string extension)
        {
            filter = description + " (*." + extension + ")|*." + extension;
            defaultExtension = extension;
        }

        /// <summary>
        /// False when the dialog is cancelled, and data stays as it was.
        /// </summary>
        public bool Open(ref T data)
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = filter, DefaultExt = defaultExtension };
            if (dialog.ShowDialog() != true)
            {
                return false;
            }
            using (FileStream stream = File.OpenRead(dialog.FileName))
            {
                data = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
            fileName = dialog.FileName;
            return true;
        }

        public bool Save(ref T data)
        {
            if (fileName == null)
            {
                return SaveAs(ref data);
            }
            using (FileStream stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, data);
            }
            return true;
        }

        /// <summary>
        /// False when the dialog is cancelled, and nothing is written.
        /// </summary>
        public bool SaveAs(ref T data)
        {
            SaveFileDialog dialog = new SaveFileDialog { Filter = filter, DefaultExt = defaultExtension, FileName = fileName };
            if (dialog.ShowDialog() != true)
            {
                return false;
            }
            fileName = dialog.FileName;
            return Save(ref data);
        }
    }
}
