/*
 * Builds new DataColumn objects for common grid columns. Two Create overloads set a name and an
 * optional default value, and each static property calls Create, so every read returns a new
 * column that can be added to a table of its own.
 */
using System.Data;

namespace CM.Utils
{
    public class DataColumnUtils
    {
        //生成数据列
        public static DataColumn Create(string columnName, object defaultValue)
        {
            DataColumn dataColumn = new DataColumn();
            dataColumn.ColumnName = columnName;
            dataColumn.DefaultValue = defaultValue;
            return dataColumn;
        }

        //生成数据列
        public static DataColumn Create(string columnName)
        {
            DataColumn dataColumn = new DataColumn();
            dataColumn.ColumnName = columnName;
            return dataColumn;
        }
        //生成 IsSelected
        public static DataColumn IsSelected
        {
            get
            {
                // No default is set, so new rows get DBNull in IsSelected, unlike the two variants
                // below that start rows at true or false.
                return Create("IsSelected");
            }
        }
        //生成 IsSelected True
        public static DataColumn IsSelectedDefaultTrue
        {
            get
            {
                return Create("IsSelected", true);
            }
        }
        //生成 IsSelected False
        public static DataColumn IsSelectedDefaultFalse
        {
            get
            {
                return Create("IsSelected", false);
            }
        }

        //生成 RowStatus
        public static DataColumn RowStatus
        {
            get
            {
                // RowStatus and CHECK_RESULT both start new rows at 0, and RowResult starts them
                // at an empty string.
                return Create("RowStatus", 0);
            }
        }

        //生成 CHECK_RESULT
        public static DataColumn CHECK_RESULT
        {
            get
            {
                return Create("CHECK_RESULT", 0);
            }
        }

        //生成 RowResult
        public static DataColumn RowResult
        {
            get
            {
                return Create("RowResult", "");
            }
        }

        //生成  MapResult
        public static DataColumn MapResult
        {
            get
            {
                // New rows show an arrow in MapResult until code sets another value.
                return Create("MapResult", "→");
            }
        }
    }
}
