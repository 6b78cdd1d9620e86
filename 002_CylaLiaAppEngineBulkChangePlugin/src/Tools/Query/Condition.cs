/*
 * Describes one column comparison of a SQL WHERE clause and renders it as a fragment with a named
 * parameter plus the value or value list to bind. The public constructors chain to a private one
 * that sets alias, column and operator; the two-argument forms default the alias to "H". An
 * optional parameter name replaces the column in the parameter name. QueryTools reads Statement to
 * bind the values and join the fragments.
 */
using CylaLia.Core2.DI.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools.Query
{
    public class Condition
    {
        private readonly string TableAlias;
        private readonly string ColumnName;
        private readonly Operator Operator;

        private readonly object Value = null;
        private readonly List<string> Values = null;

        private readonly string ParameterName = null; 
        /// <summary>
        /// Only IN conditions are rendered with parentheses and bound from Values rather than
        /// Value.
        /// </summary>
        private bool InStatement => Operator == Operator.IN;

        /// <summary>
        /// The operator's SQL text comes from the EnumType attribute on Operator, the same lookup
        /// CommonTools uses for stored codes.
        /// </summary>
        private string SQLOperator => ((EnumType)Operator.GetType().GetCustomAttributes(typeof(EnumType),true)[0]).getString((int)Operator);

        public Condition(string ColumnName, Operator Operator, object Value)
            :this(ColumnName,Operator,Value,"H")
        {
        }
        public Condition(string ColumnName, Operator Operator, List<string> Values)
            : this(ColumnName, Operator, Values, "H")
        {

        }

        private Condition(string ColumnName, Operator Operator, string TableAlias)
        {
            this.TableAlias = TableAlias;
            this.ColumnName = ColumnName;
            this.Operator = Operator;
        }

        public Condition(string ColumnName, Operator Operator, object Value, string TableAlias)
            :this(ColumnName ,Operator ,TableAlias)
        {
            this.Value = Value;
        }

        public Condition(string ColumnName, Operator Operator, object Value, string TableAlias, string ParameterName)
             : this(ColumnName, Operator, Value, TableAlias)
        {
            this.ParameterName = ParameterName;
        }
        public Condition(string ColumnName, Operator Operator, List<string> Values, string TableAlias)
            : this(ColumnName, Operator, TableAlias)
        {
            this.Values = Values;
        }

        public Condition(string ColumnName, Operator Operator, List<string> Values, string TableAlias, string ParameterName)
            : this(ColumnName, Operator, Values, TableAlias)
        {
            this.ParameterName = ParameterName;
        }

        public (string Command, string ParameterName, object Value, List<string> Values, bool InStatement) Statement
        {
            get
            {
                var SQL = new StringBuilder();
                // The parameter is named alias + "__" + column unless ParameterName is set. For
                // example, alias "H" and column "U_ItemCode" give H__U_ItemCode. A ParameterName
                // such as "From" gives H__From instead, which lets one column appear in two
                // conditions with distinct parameters.
                string parameterName = TableAlias + "__" + ColumnName;

                if(!string.IsNullOrWhiteSpace(ParameterName))
                {
                    parameterName = TableAlias + "__" + ParameterName;
                }

                var inStatement = this.InStatement;
                if (inStatement)
                {
                    // Produces text like ` H."U_ItemCode" <op> (@H__U_ItemCode) `: the column name
                    // is quoted, and the IN list is bound as a single parameter inside
                    // parentheses.
                    SQL.Append(" " + TableAlias + ".\"" + ColumnName + "\" " + SQLOperator + " (@" + parameterName + ") ");
                }
                else
                {
                    SQL.Append(" " + TableAlias + ".\"" + ColumnName + "\" " + SQLOperator + " @" + parameterName + " ");
                }

                // Value and Values are both returned, and one of them is null depending on the
                // constructor used; the caller picks between them using inStatement.
                return (SQL.ToString(), parameterName, Value, Values, inStatement);
            }
        }
    }
}
