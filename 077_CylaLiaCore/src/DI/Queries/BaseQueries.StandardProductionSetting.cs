/*
 * Decides whether standard production is enabled for one user by running a resource-stored query
 * and reading its "ousr", "oudg" and "config" fields as three levels of setting. The first of
 * these levels whose value is neither empty nor "P" decides the result.
 */
using System;
using Aspects = PostSharp.Patterns.Diagnostics;
using CylaLia.Core.Resources;

using CylaLia.Core.DI.Database;


namespace CylaLia.Core.DI.Queries
{
    public partial class BaseQueries
    {
        /// <summary>
        /// Example: ousr "P", oudg "N" and config "Y" gives false, because the group level decides
        /// before config is read.
        /// </summary>
        [Aspects.Log]
        public bool IsStandardProductionEnabledSettingFromThreeLevels(string Token, int User)
        {
            bool result;
            try
            {
                QueryManager queryManager = new QueryManager();
                string commandText = QueryResourceManager.GetResurce("IsStandardProductionEnabledSettingFromThreeLevels");
                queryManager.CommandText = commandText;
                // The user id is the query's only parameter, and Token is passed on to Execute.
                queryManager.AddParameter("userId", User);
                using (var Result = queryManager.Execute(Token))
                {
                    // If the query returns no record, the setting counts as disabled.
                    if (Result.RecordCount == 0)
                        result = false;
                    else
                    {
                        // An empty or "P" user value defers the decision to the group level.
                        if(String.IsNullOrEmpty(Result.Fields.Item("ousr").Value) || Result.Fields.Item("ousr").Value == "P")
                        {
                            // An empty or "P" group value defers the decision to the config level.
                            if (String.IsNullOrEmpty(Result.Fields.Item("oudg").Value) || Result.Fields.Item("oudg").Value == "P")
                            { 
                                // At the last level only "Y" enables the setting, and a missing
                                // value counts as disabled.
                                if (!String.IsNullOrEmpty(Result.Fields.Item("config").Value) && (Result.Fields.Item("config").Value == "Y"))
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                if (Result.Fields.Item("oudg").Value == "Y")
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                        }
                        else
                        {
                            // An explicit user value wins over both lower levels, but only "Y"
                            // enables the setting.
                            if(Result.Fields.Item("ousr").Value == "Y")
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }


        }
    }
}
