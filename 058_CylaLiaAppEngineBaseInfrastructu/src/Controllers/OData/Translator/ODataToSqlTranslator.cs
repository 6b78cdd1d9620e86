using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNet.OData.Query;
using Microsoft.OData;
using Microsoft.OData.UriParser;

namespace CylaLia.AppEngine.Base.Infrastructure.Controllers.OData.Translator
{
    /// <summary>
    /// Turns the $filter, $orderby, $top and $skip of an OData request into one SQL statement on the object's
    /// table ("table" c), in the dialect of the formatter's symbols; the controllers select the key column
    /// with it and load the objects by key.
    /// </summary>
    public class ODataToSqlTranslator
    {
        private readonly QueryFormatter _formatter;

        public ODataToSqlTranslator(QueryFormatter formatter)
        {
            _formatter = formatter;
        }

        private Semantic.SqlSymbols Symbols => _formatter.Symbols;

        /// <param name="columnNames">table column of a model property, where the two differ</param>
        /// <param name="parameters">with ParamType.Custom the constants go here as @p0, @p1… instead of into the text</param>
        public string Translate(ODataQueryOptions options, string tableName, Type type, List<string> columns,
            TranslateOptions translateOptions = TranslateOptions.ALL, IDictionary<string, string> columnNames = null,
            IDictionary<string, object> parameters = null, ParamType paramType = ParamType.Inline)
        {
            // Parameters is set only for ParamType.Custom; with any other ParamType every constant
            // is written into the SQL text, even when a dictionary is passed.
            var context = new Context { ColumnNames = columnNames, Parameters = paramType == ParamType.Custom ? parameters : null };
            // The key list is used only when the SELECT flag is set and columns holds at least one
            // name; a null or empty list selects the asterisk symbol.
            var select = (translateOptions & TranslateOptions.SELECT) != 0 && columns != null && columns.Any()
                ? string.Join(", ", columns.Select(c => _formatter.TranslateFieldName(Column(context, c))))
                : Symbols.SQLAsteriskSymbol;
            var sql = $"{Symbols.SQLSelectSymbol} {select} {Symbols.SQLFromSymbol} \"{tableName}\" {Symbols.SQLFieldNameSymbol}";

            // Each clause needs both its flag and the matching part of the request; a request
            // without $filter gets no WHERE.
            if ((translateOptions & TranslateOptions.WHERE) != 0 && options?.Filter?.FilterClause != null)
                sql += $" {Symbols.SQLWhereSymbol} {Node(context, options.Filter.FilterClause.Expression)}";

            if ((translateOptions & TranslateOptions.ORDERBY) != 0 && options?.OrderBy?.OrderByClause != null)
            {
                var orders = new List<string>();
                // The ThenBy chain is walked from the first $orderby key onwards, so the SQL sort
                // keys keep the request's order.
                for (var clause = options.OrderBy.OrderByClause; clause != null; clause = clause.ThenBy)
                    orders.Add(Node(context, clause.Expression) + " " +
                               (clause.Direction == OrderByDirection.Descending ? Symbols.SQLOrderDescending : Symbols.SQLOrderAscending));
                sql += $" {Symbols.SQLOrderBySymbol} {string.Join(", ", orders)}";
            }

            // Either $top or $skip alone is enough to add the paging clause. A missing $top
            // becomes int.MaxValue and a missing $skip becomes 0, so "$skip=20" alone formats
            // SkipClause with 2147483647 and 20. Placeholder {0} takes the row count and {1} the
            // offset.
            if ((translateOptions & TranslateOptions.TOP) != 0 && (options?.Top != null || options?.Skip != null))
                sql += " " + string.Format(Symbols.SkipClause, options.Top?.Value ?? int.MaxValue, options.Skip?.Value ?? 0);

            return sql;
        }

        /// <summary>The number of rows the request's $filter matches (without paging).</summary>
        public string TranslateForTotalCount(ODataQueryOptions options, string tableName, Type type, List<string> columns)
        {
            // Only the WHERE flag is passed and columns is null, so the text has no ORDER BY or
            // paging and its select list is the asterisk symbol. The default Inline ParamType puts
            // every constant into the text.
            var where = Translate(options, tableName, type, null, TranslateOptions.WHERE);
            // Everything from the first FROM symbol onwards is kept and prefixed with the COUNT
            // select, so the filter and the table alias carry over unchanged.
            return $"{Symbols.SQLSelectSymbol} COUNT({Symbols.SQLAsteriskSymbol}) {where.Substring(where.IndexOf(Symbols.SQLFromSymbol, StringComparison.Ordinal))}";
        }

        private class Context
        {
            public IDictionary<string, string> ColumnNames;
            public IDictionary<string, object> Parameters;
        }

        /// <summary>
        /// The model property name is used as the column name when there is no map or the map has
        /// no entry for it.
        /// </summary>
        private static string Column(Context context, string property) =>
            context.ColumnNames != null && context.ColumnNames.TryGetValue(property, out var column) ? column : property;

        private string Node(Context context, QueryNode node, bool bareString = false)
        {
            switch (node)
            {
                // Convert wrappers are looked through and the bareString flag is kept, so a
                // converted constant is rendered like its source.
                case ConvertNode convert:
                    return Node(context, convert.Source, bareString);
                case SingleValuePropertyAccessNode property:
                    return _formatter.TranslateFieldName(Column(context, property.Property.Name));
                case SingleValueOpenPropertyAccessNode openProperty:
                    return _formatter.TranslateFieldName(Column(context, openProperty.Name));
                case ConstantNode constant:
                    return Constant(context, constant.Value, bareString);
                case UnaryOperatorNode unary:
                    // Any unary operator other than Not is rendered as numeric negation.
                    return unary.OperatorKind == UnaryOperatorKind.Not
                        ? $"NOT ({Node(context, unary.Operand)})"
                        : $"-({Node(context, unary.Operand)})";
                case BinaryOperatorNode binary:
                    return Binary(context, binary);
                case SingleValueFunctionCallNode function:
                    var arguments = function.Parameters.ToList();
                    var name = function.Name.ToLowerInvariant();
                    // contains/startswith/endswith put the text inside their own quotes
                    var quotedInTemplate = name == "contains" || name == "startswith" || name == "endswith";
                    // Only arguments after the first of contains, startswith and endswith come
                    // back escaped but unquoted. They also never become @p parameters, because
                    // Constant checks bareString before the parameter path.
                    var values = arguments.Select((a, i) => (object)Node(context, a, quotedInTemplate && i > 0)).ToArray();
                    // The formatter returns a format string with one numbered placeholder per
                    // argument, chosen by name and argument count.
                    return string.Format(_formatter.TranslateFunctionName(function.Name, arguments.Count), values);
                default:
                    // Any other node kind aborts the whole translation; no partial SQL is
                    // returned.
                    throw new ODataException($"The $filter node {node.Kind} is not supported.");
            }
        }

        private string Binary(Context context, BinaryOperatorNode binary)
        {
            // Both sides are translated before the null check. A null constant returns the null
            // symbol before the parameter path, so it never takes a parameter name.
            var left = Node(context, binary.Left);
            var right = Node(context, binary.Right);
            // Only a null on the right side turns Equal and NotEqual into IS NULL and IS NOT NULL;
            // a null on the left is compared with the normal symbol.
            var rightIsNull = IsNull(binary.Right);
            switch (binary.OperatorKind)
            {
                // And and Or are parenthesised so that nested conditions keep the grouping of the
                // parse tree. Comparisons are not parenthesised and rely on SQL precedence.
                case BinaryOperatorKind.And: return $"({left} {Symbols.SQLAndSymbol} {right})";
                case BinaryOperatorKind.Or: return $"({left} {Symbols.SQLOrSymbol} {right})";
                case BinaryOperatorKind.Equal: return rightIsNull ? $"{left} IS NULL" : $"{left} {Symbols.SQLEqualSymbol} {right}";
                case BinaryOperatorKind.NotEqual: return rightIsNull ? $"{left} IS NOT NULL" : $"{left} {Symbols.SQLNotEqualSymbol} {right}";
                case BinaryOperatorKind.GreaterThan: return $"{left} {Symbols.SQLGreaterThanSymbol} {right}";
                case BinaryOperatorKind.GreaterThanOrEqual: return $"{left} {Symbols.SQLGreaterThanOrEqualSymbol} {right}";
                case BinaryOperatorKind.LessThan: return $"{left} {Symbols.SQLLessThanSymbol} {right}";
                case BinaryOperatorKind.LessThanOrEqual: return $"{left} {Symbols.SQLLessThanOrEqualSymbol} {right}";
                case BinaryOperatorKind.Add: return $"({left} + {right})";
                case BinaryOperatorKind.Subtract: return $"({left} - {right})";
                case BinaryOperatorKind.Multiply: return $"({left} * {right})";
                case BinaryOperatorKind.Divide: return $"({left} / {right})";
                // Modulo is written as the MOD function rather than an operator symbol.
                case BinaryOperatorKind.Modulo: return $"MOD({left}, {right})";
                default: throw new ODataException($"The $filter operator {binary.OperatorKind} is not supported.");
            }
        }

        /// <summary>
        /// The check looks through any chain of Convert wrappers, because the parser can wrap a
        /// null literal in a conversion to the other side's type.
        /// </summary>
        private static bool IsNull(QueryNode node) =>
            node is ConstantNode constant ? constant.Value == null : node is ConvertNode convert && IsNull(convert.Source);

        private string Constant(Context context, object value, bool bareString)
        {
            // A null value returns before the parameter path, so it is always written as the null
            // symbol.
            if (value == null) return Symbols.SQLNull;
            // Enum values are turned into their stored form before they are parameterised or
            // written, so both paths see the translated value.
            if (value is ODataEnumValue enumValue) value = _formatter.TranslateEnumValue(enumValue.Value, null);
            if (context.Parameters != null && !bareString)
            {
                // Names follow the dictionary's current size: after @p0 and @p1 the next name is
                // @p2. If the caller's dictionary already holds other entries, a generated name
                // can overwrite an existing one.
                var name = "@p" + context.Parameters.Count;
                context.Parameters[name] = value;
                return name;
            }
            switch (value)
            {
                case string text:
                    // Single quotes are doubled, so O'Neil becomes 'O''Neil'.
                    var escaped = text.Replace("'", "''");
                    return bareString ? escaped : $"'{escaped}'";
                case bool flag:
                    // Booleans are written as 1 and 0, not as a boolean literal.
                    return flag ? "1" : "0";
                case DateTimeOffset dateTimeOffset:
                    // The value is moved to UTC before it is formatted, so the offset is lost: a
                    // +02:00 value is written two hours earlier. Fractions of a second are
                    // dropped.
                    return $"'{dateTimeOffset.UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'";
                // DateTime and DateTimeOffset must stay above the IFormattable case, which would
                // otherwise catch them first.
                case DateTime dateTime:
                    // The value is written as it is, whatever its Kind, to whole seconds.
                    return $"'{dateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'";
                case Microsoft.OData.Edm.Date date:
                    return $"'{date.ToString()}'";
                case IFormattable number:
                    // Invariant culture keeps the decimal separator a dot whatever the server
                    // culture is.
                    return number.ToString(null, CultureInfo.InvariantCulture);
                default:
                    // Any other value is quoted with its ToString text, with its single quotes
                    // doubled.
                    return $"'{value.ToString().Replace("'", "''")}'";
            }
        }
    }
}
