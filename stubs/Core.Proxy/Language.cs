// 替代厂商 Core.Proxy 客户端库的 Language：读取程序的语言字典 Lang/zh-CN.xaml（与 WPF 合并的是同一文件），以普通 XML 读取，不依赖 WPF。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Core.Proxy
{
    public static class Language
    {
        private static readonly Lazy<Dictionary<string, string>> _texts = new Lazy<Dictionary<string, string>>(() =>
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var doc = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang", "zh-CN.xaml"));
            return doc.Root.Elements().Where(e => e.Attribute(x + "Key") != null).ToDictionary(e => e.Attribute(x + "Key").Value, e => e.Value);
        });

        //键的文字，没有该键时为 null；参数键的文字依次填入 {0}、{1}…
        public static string Get(string key, params string[] argKeys)
        {
            string text;
            if (!_texts.Value.TryGetValue(key, out text) || argKeys.Length == 0)
            {
                return text;
            }
            return string.Format(text, argKeys.Select(k => (object)Get(k)).ToArray());
        }
    }
}
