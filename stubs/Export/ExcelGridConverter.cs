// Stand-in for the maker's Export library (Export.ExcelGridConverter): turns a cell's value into the text written.
namespace Export
{
    public delegate string ExcelGridConverter(object value);
}
