/*
 * Builds a WHERE fragment that turns a date column into text and matches it with a contains-style
 * LIKE, using HANA or T-SQL syntax depending on the flag.
 */
namespace CylaLia.Base.DBTools.SQL
{
    public class DateSQLCondition : ISQLCondition
    {
        private string _columnName;
        private string _value;
        private string _tableID;
        private bool _isHana;

        public DateSQLCondition(string columnName, string value, bool isHana, string tableID = "")
        {
            _columnName = columnName;
            _value = value;
            _tableID = tableID;
            _isHana = isHana;
        }

        public string GetSQL()
        {
            // Doubling single quotes keeps the value inside the N'...' literal; a null value
            // formats as empty, giving LIKE N'%%'.
            string value = _value?.Replace("'", "''");
            string column = string.IsNullOrEmpty(_tableID) ? "\"" + _columnName + "\"" : _tableID + ".\"" + _columnName + "\"";
            if (_isHana)
            {
                return string.Format("To_DATS({0}) LIKE N'%{1}%'", column, value);
            }

            // Style 112 renders the date as yyyymmdd, so the value should be a piece of that digit
            // string.
            return string.Format("CONVERT(VARCHAR(255), {0}, 112) LIKE N'%{1}%'", column, value);
        }
    }
}
