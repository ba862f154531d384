// Stand-in for the GameFrame engine's storage (the engine is not on any registry): a storage
// device is a folder under Root, a container a subfolder, a file an XML-serialized SavedData.
using System;
using System.IO;
using System.Xml.Serialization;

namespace GameFrame
{
    [Serializable]
    public class SavedData { }
}

namespace GameFrame.Services
{
    public class StorageDevice
    {
        public string Folder;

        public StorageDevice(string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(folder);
        }

        public bool IsConnected { get { return Directory.Exists(Folder); } }
    }

    public class StorageManager
    {
        /// <summary>Where the storage device lives; tests point it at a temp folder.</summary>
        public static string Root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameShell");

        public bool NoProfileStorage;
        public bool NoGeneralStorage;
        public StorageDevice General_Storage;

        string Container = "";

        string Folder { get { return Path.Combine(General_Storage.Folder, Container); } }

        /// <summary>Takes the storage device, unless the player turned it down.</summary>
        public void Get_General_Storage()
        {
            if (!NoGeneralStorage)
                General_Storage = new StorageDevice(Root);
        }

        public void Set_Container(string name) { Container = name; }

        public void Save(object data, Type type, string file_name)
        {
            Directory.CreateDirectory(Folder);
            using (FileStream stream = File.Create(Path.Combine(Folder, file_name)))
                new XmlSerializer(type).Serialize(stream, data);
        }

        public object Load(Type type, string file_name)
        {
            using (FileStream stream = File.OpenRead(Path.Combine(Folder, file_name)))
                return new XmlSerializer(type).Deserialize(stream);
        }

        public object[] Load(Type type, string[] file_names)
        {
            return Array.ConvertAll(file_names, file_name => Load(type, file_name));
        }

        public string[] Get_Files()
        {
            return Directory.Exists(Folder) ? Array.ConvertAll(Directory.GetFiles(Folder), Path.GetFileName) : new string[0];
        }

        public bool File_Exists(string file_name) { return File.Exists(Path.Combine(Folder, file_name)); }

        public void Delete_SaveFile(string file_name) { File.Delete(Path.Combine(Folder, file_name)); }
    }
}
