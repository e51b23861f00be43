// 替代厂商 Core.Proxy 客户端库的 SerializeUtils：每个类型一个设置对象，以 JSON 存于用户目录下的文件。
using Newtonsoft.Json;
using System;
using System.IO;

namespace Core.Proxy
{
    public static class SerializeUtils
    {
        private static string FileOf<T>()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CM", typeof(T).FullName + ".json");
        }

        public static void Serialize<T>(T o)
        {
            var file = FileOf<T>();
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(o));
        }

        //没有保存过时为 null
        public static T Deserialize<T>()
        {
            var file = FileOf<T>();
            return File.Exists(file) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(file)) : default(T);
        }
    }
}
