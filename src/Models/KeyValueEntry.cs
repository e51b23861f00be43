/*
 * Plain string holder without change notification; IsSelected is text, defaulting to "False".
 */
namespace CM.Models
{
    public class KeyValueEntry
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public string Name { get; set; }
        public string IsSelected { get; set; } = "False";
    }
}
