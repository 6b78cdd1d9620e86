/*
 * Renders one SQL condition fragment: either an aliased, double-quoted column compared with a raw
 * value, or an IN list of quoted strings. The statement property pads the fragment with spaces on
 * both sides so fragments can be joined directly.
 */
using System.Collections.Generic;
using System.Text;

namespace CylaLia.AppEngine.MRPPlugin.Tools.Query
{
    class Condition
    {
        private string TableAlias;
        private string ColumnName;
        private string Operator;
        private string Value;


        private bool inStatement = false;
        private List<string> Values;


        /// <summary>
        /// The table alias defaults to "H".
        /// </summary>
        public Condition(string ColumnName, string Operator, string Value)
            : this(ColumnName, Operator, Value, "H")
        {

        }
        public Condition(string ColumnName, string Operator, string Value, string TableAlias)
        {
            this.TableAlias = TableAlias;
            this.ColumnName = ColumnName;
            this.Operator = Operator;
            this.Value = Value;
        }



        /// <summary>
        /// IN form; operator and value stay unset and are not used when rendering.
        /// </summary>
        public Condition(string ColumnName, List<string> InValues, string TableAlias)
        {
            this.TableAlias = TableAlias;
            this.ColumnName = ColumnName;
            this.inStatement = true;
            this.Values = InValues;
        }


        public string statement
        {
            get
            {

                StringBuilder query = new StringBuilder();

                if (inStatement)
                {
                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < Values.Count; i++)
                    {
                        // Embedded single quotes are doubled, so O'Neil becomes 'O''Neil'; a null
                        // entry renders as ''.
                        builder.Append("'" + Values[i]?.Replace("'", "''") + "'");
                        // A comma separates entries but does not follow the last one.
                        if (i < Values.Count - 1)
                        {
                            builder.Append(",");
                        }
                    }

                    query.Append(string.Format(" {0}.\"{1}\" IN ({2}) ", TableAlias, ColumnName, builder));


                }
                else
                {
                    // Value is inserted verbatim, so a string literal must carry its own quotes:
                    // ("ItemCode", "=", "'A1'") renders H."ItemCode" = 'A1'.
                    query.Append(" " + TableAlias + ".\"" + ColumnName + "\" " + Operator + " " + Value + " ");
                }
                return query.ToString();
            }
        }
    }
}
