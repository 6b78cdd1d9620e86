/*
 * Builds a WHERE clause body from a list of Condition objects. It binds each condition's parameter
 * on the given QueryManager and joins the fragments with " AND ". An empty list gives an empty
 * string and binds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.AppEngine.BulkChangePlugin.Tools;
using CylaLia.AppEngine.BulkChangePlugin.Tools.Query;
using CylaLia.Core2.DI.Attributes;

namespace CylaLia.AppEngine.BulkChangePlugin.Tools
{
    public class QueryTools : IQueryTools
    {
        public string GetWhereStatementForConditions(ref CylaLia.Core2.DI.Database.QueryManager qm, List<Condition> conditonsList)
        {
            var builder = new StringBuilder();

            if (conditonsList.Count > 0)
            {
                for (int i = 0; i < conditonsList.Count; i++)
                {
                    var stm = conditonsList[i].Statement;

                    var command = stm.Command;
                    var parameter = stm.ParameterName;
                    var value = stm.Value;
                    var values = stm.Values;
                    var inStatement = stm.InStatement;

                    if (inStatement)
                    {

                        // An IN condition built with a single object has no Values list, so it is
                        // rejected here instead of being bound.
                        if (values == null)
                            throw new Exception("Value provided for parameter " + parameter + " needs to be List");

                        // The list is turned into one IN-list value by
                        // QueryManager.GenerateSqlInStatment and bound under the condition's
                        // parameter name.
                        qm.AddParameter(parameter, CylaLia.Core2.DI.Database.QueryManager.GenerateSqlInStatment(values));
                    }
                    else
                    {
                        qm.AddParameter(parameter, value);
                    }
                        builder.Append(command);

                    // " AND " goes only between fragments, so two conditions give "cmd1 AND cmd2"
                    // with no trailing connector.
                    if (i + 1 < conditonsList.Count)
                        builder.Append(" AND ");
                }
            }

            return builder.ToString();
        }
    }
}
