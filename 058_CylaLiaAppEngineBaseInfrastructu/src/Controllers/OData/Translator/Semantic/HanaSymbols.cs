/*
 * Supplies the HANA spellings of the SQL keywords, operators and function templates declared by
 * SqlSymbols. Templates are composite format strings whose {0}, {1} and {2} placeholders are
 * filled with operands by the caller.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator.Semantic
{
    public sealed class HanaSymbols : SqlSymbols
    {
		public override string SQLSelectSymbol => "SELECT";

        public override string SQLWhereSymbol => "WHERE";

        public override string SQLTopSymbol => "TOP";

        public override string SQLFromSymbol => "FROM";

        public override string SQLOrderBySymbol => "ORDER BY";

        public override string SQLUpperSymbol => "UPPER";

        public override string SQLLowerSymbol => "LOWER";

        public override string SQLIndexOfSymbol => "INDEX_OF";

        public override string SQLLtrimSymbol => "LTRIM";

        public override string SQLRtrimSymbol => "RTRIM";

        public override string SQLAsteriskSymbol => "*";

        public override string SQLFieldNameSymbol => "c";

        public override string SQLEqualSymbol => "=";

        public override string SQLNotEqualSymbol => "!=";

        public override string SQLGreaterThanSymbol => ">";

        public override string SQLGreaterThanOrEqualSymbol => ">=";

        public override string SQLLessThanSymbol => "<";

        public override string SQLLessThanOrEqualSymbol => "<=";

        public override string SQLAndSymbol => "AND";

        public override string SQLOrSymbol => "OR";

        public override string SQLOrderAscending => "asc";

        public override string SQLOrderDescending => "desc";

        public override string SQLNull => "null";

        /// <summary>
        /// {0} is the row count and {1} the offset: formatting with 10 and 20 gives "limit 10
        /// OFFSET 20".
        /// </summary>
        public override string SkipClause => "limit {0} OFFSET {1}";

        public override string SubstringOfForamat => "LOCATE({0}, {1})";

        /// <summary>
        /// Here || concatenates strings. {1} sits inside quotes, so the text is placed as a literal
        /// pattern: column x and "abc" give x like '%' || 'abc'.
        /// </summary>
        public override string EndsWithFunction => "{0} like '%' || '{1}'";

        public override string StartsWithFunction => "{0} like '{1}' || '%'";

        public override string LengthFunction => "length({0})";

        /// <summary>
        /// LOCATE is one-based and returns 0 when the text is absent, so subtracting 1 gives a
        /// zero-based index, or -1 for no match; 'c' in 'abc' gives 3 - 1 = 2.
        /// </summary>
        public override string IndexOfFunction => "(Locate({0}, {1}) - 1)";

        public override string ReplaceFunction => "REPLACE({0}, {1}, {2})";

        /// <summary>
        /// The zero-based start {1} becomes one-based through + 1, and passing the full length as
        /// the count takes the rest: start 1 on 'hello' gives SUBSTRING('hello', 2, 5), which is
        /// 'ello'.
        /// </summary>
        public override string SubstringFunction => "SUBSTRING({0} , {1} + 1, length({0}))";

        public override string ContainsFunction => "{0} Like '%{1}%'";

        public override string NotContainsFunction => "{0} not Like '%{1}%'";

        public override string SubstringLenFunction => "SUBSTRING({0}, {1} + 1, {2})";

        public override string ToLowerFunction => "LOWER({0})";

        public override string ToUpperFunction => "UPPER({0})";

        public override string TrimFunction => "LTRIM(RTRIM({0}))";

        public override string ConcatFunction => "concat({0}, {1})";

        public override string DayFunction => "EXTRACT (DAY FROM {0})";

        public override string HourFunction => "EXTRACT (HOUR FROM {0})";

        public override string MinuteFunction => "EXTRACT (MINUTE FROM {0})";

        public override string MonthFunction => "EXTRACT (MONTH FROM {0})";

        public override string SecondFunction => "EXTRACT (SECOND FROM {0})";

        public override string YearFunction => "EXTRACT (YEAR FROM {0})";

        public override string RoundFunction => "ROUND({0})";

        public override string FloorFunction => "FLOOR({0})";

        public override string CeilingFunction => "CEIL ({0})";
    }
}
