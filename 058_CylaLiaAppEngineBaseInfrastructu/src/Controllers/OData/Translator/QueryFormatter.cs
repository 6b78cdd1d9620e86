/*
 * Turns parts of a parsed OData query into SQL text, taking the dialect's syntax from a shared
 * Symbols table. The abstract base maps OData function names to SQL function strings from that
 * table. The concrete formatter chooses the table once, in its constructor, from the company's
 * database server type. It then builds quoted field and source references and strips namespaces
 * from enum values. Symbols must be set before the function, field or source translations run,
 * since they read it.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator.Semantic;
using CylaLia.BaseLayer.DI;
using System;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    /// <summary>
    /// Formats a query based with supported operations for expression and filter
    /// </summary>
    public abstract class QueryFormatter
    {
        /// <summary>
        /// Holds the dialect-specific function strings, prefix and dot used below;
        /// SqlQueryFormatter assigns it in its constructor.
        /// </summary>
        public SqlSymbols Symbols { get; set; }
        public abstract string TranslateFieldName(string fieldName);
        public abstract string TranslateEnumValue(string enumValue, string nameSpace);
        public abstract string TranslateSource(string source, string edmProperty);

        /// <summary>
        /// Matching ignores case, so "EndsWith" and "endswith" return the same symbol; paramNum
        /// only changes the result for substring.
        /// </summary>
        public string TranslateFunctionName(string functionName, int paramNum)
        {
            switch (functionName.ToLower())
            {
                case "substringof":
                    return Symbols.SubstringOfForamat;
                case "endswith":
                    return Symbols.EndsWithFunction;
                case "startswith":
                    return Symbols.StartsWithFunction;
                case "length":
                    return Symbols.LengthFunction;
                case "indexof":
                    return Symbols.IndexOfFunction;
                case "replace":
                    return Symbols.ReplaceFunction;
                case "substring":
                    // Two arguments (string and start) select the plain form; any other count,
                    // such as three with a length, selects the length form.
                    if (paramNum == 2)
                    {
                        return Symbols.SubstringFunction;
                    }
                    else { return Symbols.SubstringLenFunction; }
                case "contains":
                    return Symbols.ContainsFunction;
                case "tolower":
                    return Symbols.ToLowerFunction;
                case "toupper":
                    return Symbols.ToUpperFunction;
                case "trim":
                    return Symbols.TrimFunction;
                case "concat":
                    return Symbols.ConcatFunction;
                case "day":
                    return Symbols.DayFunction;
                case "hour":
                    return Symbols.HourFunction;
                case "minute":
                    return Symbols.MinuteFunction;
                case "month":
                    return Symbols.MonthFunction;
                case "second":
                    return Symbols.SecondFunction;
                case "year":
                    return Symbols.YearFunction;
                case "round":
                    return Symbols.RoundFunction;
                case "floor":
                    return Symbols.FloorFunction;
                case "ceiling":
                    return Symbols.CeilingFunction;
            }
            // Any name without a case ends here and throws, with the name and argument count in
            // the message.
            throw new NotImplementedException(string.Format("{0} params[{1}]", functionName, paramNum));
        }
    }

    public class SqlQueryFormatter : QueryFormatter
    {
        public SqlQueryFormatter( Company company)
        { 
            // Only dst_HANADB selects HanaSymbols; every other server type falls back to
            // MsSqlSymbols.
            if(company.DbServerType==BoDataServerTypes.dst_HANADB)
            {
                Symbols = new HanaSymbols();
            }
            else
            {
                Symbols = new MsSqlSymbols();
            }
        }
        public override string TranslateFieldName(string fieldName)
        {
            // The name is trimmed and then double-quoted after the field prefix and dot, so
            // surrounding spaces never reach the SQL.
            return $"{Symbols.SQLFieldNameSymbol}{Symbols.SymbolDot}\"{fieldName.Trim()}\"";
        }

        public override string TranslateEnumValue(string value, string nameSpace)
        {
            if (nameSpace == null)
            {
                return value;
            }
            // Drops as many leading characters as the namespace is long, without checking that
            // they match. For namespace "NS." and value "NS.Open" the result is "Open". A value
            // shorter than the namespace throws ArgumentOutOfRangeException.
            return value.Substring(nameSpace.Length);
        }

        public override string TranslateSource(string source, string edmProperty)
        {
            var result = $"{source.Trim()}{Symbols.SymbolDot}\"{edmProperty.Trim()}\"";
            // The field prefix and dot are added only when the source lacks them, so an already
            // qualified source is not prefixed twice.
            if (!result.StartsWith($"{Symbols.SQLFieldNameSymbol}{Symbols.SymbolDot}"))
                return $"{Symbols.SQLFieldNameSymbol}{Symbols.SymbolDot}{result}";
            return result;
        }

       
    }
}
