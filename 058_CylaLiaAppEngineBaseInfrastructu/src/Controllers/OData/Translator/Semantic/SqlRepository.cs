/*
 * Defines the dialect contract for building SQL text. Each database subclass supplies keywords,
 * comparison and logic operators, and format-string templates for functions and paging. Shared
 * tokens such as parentheses, comma and the negate symbol have virtual defaults. MsSqlSymbols
 * gives the SQL Server versions, whose templates differ from the HANA ones in argument order,
 * concatenation operator and date functions.
 */
namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator.Semantic
{
    public abstract class SqlSymbols
    {
        public abstract string SQLSelectSymbol { get; }

        public abstract string SQLWhereSymbol { get; }

        public abstract string SQLTopSymbol { get; }

        public abstract string SQLFromSymbol { get; }

        public abstract string SQLOrderBySymbol { get; }

        public abstract string SQLUpperSymbol { get; }

        public abstract string SQLLowerSymbol { get; }

        public abstract string SQLIndexOfSymbol { get; }

        public abstract string SQLLtrimSymbol { get; }

        public abstract string SQLRtrimSymbol { get; }

        public abstract string SQLAsteriskSymbol { get; }

        public abstract string SQLFieldNameSymbol { get; }

        public abstract string SQLEqualSymbol { get; }

        public abstract string SQLNotEqualSymbol { get; }

        public abstract string SQLGreaterThanSymbol { get; }

        public abstract string SQLGreaterThanOrEqualSymbol { get; }

        public abstract string SQLLessThanSymbol { get; }

        public abstract string SQLLessThanOrEqualSymbol { get; }

        public abstract string SQLAndSymbol { get; }

        public abstract string SQLOrSymbol { get; }

        public abstract string SQLOrderAscending { get; }

        public abstract string SQLOrderDescending { get; }

        public abstract string SQLNull { get; }

        /// <summary>
        /// Paging template with {0} as the row count and {1} as the offset; a subclass may place
        /// them in either order.
        /// </summary>
        public abstract string SkipClause { get; }

        public abstract string SubstringOfForamat { get; }

        /// <summary>
        /// Contains-style templates put {1} inside a quoted literal, so the operand is inserted as
        /// raw text rather than as a separate SQL expression.
        /// </summary>
        public abstract string ContainsFunction { get; }

        public abstract string NotContainsFunction { get; }

        public abstract string EndsWithFunction { get; }

        public abstract string StartsWithFunction { get; }

        public abstract string LengthFunction { get; }

        /// <summary>
        /// Both dialects here yield a zero-based position, which matches the zero-based start that
        /// the substring templates convert with + 1.
        /// </summary>
        public abstract string IndexOfFunction { get; }

        public abstract string ReplaceFunction { get; }

        public abstract string SubstringFunction { get; }

        public abstract string SubstringLenFunction { get; }

        public abstract string ToLowerFunction { get; }

        public abstract string ToUpperFunction { get; }

        public abstract string TrimFunction { get; }

        public abstract string ConcatFunction { get; }

        public abstract string DayFunction { get; }

        public abstract string HourFunction { get; }

        public abstract string MinuteFunction { get; }

        public abstract string MonthFunction { get; }

        public abstract string SecondFunction { get; }

        public abstract string YearFunction { get; }

        public abstract string RoundFunction { get; }

        public abstract string FloorFunction { get; }

        public abstract string CeilingFunction { get; }

        #region Default Constants

        /// <summary>
        /// A public field rather than a virtual property, so subclasses cannot override it and any
        /// code may reassign it.
        /// </summary>
        public string ALL = "*";
        /// <summary>
        /// The members below are virtual with shared defaults, so a dialect overrides only the
        /// tokens it spells differently.
        /// </summary>
        public virtual string SymbolNegate => "-";

        public virtual string SearchKeywordNot => "NOT";

        public virtual string FunctionTrim => "trim";

        public virtual string KeywordAll => "all";

        public virtual string SymbolColon => ":";

        public virtual string SymbolForwardSlash => "/";

        public virtual char SymbolComma => ',';
        
        // single space
        public virtual char SymbolSpace => ' ';
        
        public virtual string SymbolDot => ".";
        
        public virtual char SymbolOpenParen => '(';
        
        public virtual char SymbolClosedParen => ')';

        #endregion
    }

    /// <summary>
    /// SQL Server dialect; its keyword and comparison tokens match the HANA set, while the
    /// templates below differ.
    /// </summary>
    public sealed class MsSqlSymbols : SqlSymbols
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
        /// The placeholders appear in swapped order: formatting with 10 and 20 gives " OFFSET 20
        /// ROWS FETCH NEXT 10 ROWS ONLY ". The padding spaces let it be appended directly, and SQL
        /// Server accepts OFFSET only after ORDER BY.
        /// </summary>
        public override string SkipClause => " OFFSET {1} ROWS FETCH NEXT {0} ROWS ONLY ";

        /// <summary>
        /// CHARINDEX takes the search text first, so {1} precedes {0}, the reverse of LOCATE in the
        /// HANA dialect.
        /// </summary>
        public override string SubstringOfForamat => "CHARINDEX({1}, {0})";

        /// <summary>
        /// T-SQL concatenates strings with +, where the HANA dialect uses ||.
        /// </summary>
        public override string EndsWithFunction => "{0} like '%' + '{1}'";

        public override string StartsWithFunction => "{0} like '{1}' + '%'";

        public override string LengthFunction => "len({0})";

        /// <summary>
        /// CHARINDEX is one-based and returns 0 when the text is absent, so - 1 gives a zero-based
        /// index, or -1 for no match.
        /// </summary>
        public override string IndexOfFunction => "(CHARINDEX ({1}, {0}) - 1)";

        public override string ReplaceFunction => "REPLACE({0}, {1}, {2})";

        /// <summary>
        /// Start 1 on 'hello' gives SUBSTRING('hello', 2, 5), which is 'ello'.
        /// </summary>
        public override string SubstringFunction => "SUBSTRING({0} , {1} + 1, len({0}))";
        
        public override string SubstringLenFunction => "SUBSTRING({0}, {1} + 1, {2})";

        public override string ContainsFunction => "{0} Like '%{1}%'";
        public override string NotContainsFunction => "{0} not Like '%{1}%'";
        public override string ToLowerFunction => "LOWER({0})";

        public override string ToUpperFunction => "UPPER({0})";

        public override string TrimFunction => "LTRIM(RTRIM({0}))";

        public override string ConcatFunction => "concat({0}, {1})";

        /// <summary>
        /// Day and Month are dedicated functions, while hour, minute and second go through
        /// DATEPART.
        /// </summary>
        public override string DayFunction => "Day({0})";

        public override string HourFunction => "DATEPART(HOUR, {0})";

        public override string MinuteFunction => "DATEPART(MINUTE, {0})";

        public override string MonthFunction => "Month({0})";

        public override string SecondFunction => "DATEPART(SECOND, {0})";

        public override string YearFunction => "YEAR({0})";

        /// <summary>
        /// T-SQL ROUND requires a length argument; 0 rounds to a whole number.
        /// </summary>
        public override string RoundFunction => "ROUND({0}, 0)";

        public override string FloorFunction => "FLOOR({0})";

        public override string CeilingFunction => "CEILING ({0})";
    }
}
