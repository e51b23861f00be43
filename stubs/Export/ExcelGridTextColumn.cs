// Stand-in for the maker's Export library (Export.ExcelGridTextColumn): a column of the export, its header and the row's column name (path).
namespace Export
{
    public class ExcelGridTextColumn
    {
        public string Header { get; }
        public string Path { get; }
        public ExcelGridConverter Converter { get; }

        public ExcelGridTextColumn(string header, string path) : this(header, path, null) { }

        public ExcelGridTextColumn(string header, string path, ExcelGridConverter converter)
        {
            Header = header;
            Path = path;
            Converter = converter;
        }
    }
}
