/*
 * Runs stored, named SQL queries about quantities on related document lines and about item codes,
 * all in the same way. A fresh QueryManager takes its command text from QueryResourceManager by a
 * key equal to the method name, binds the method's arguments as named parameters, and executes
 * with the caller's token. No state is shared between calls, so the methods can be called in any
 * order. Each returns the CTRecordset from Execute and rethrows any exception unchanged.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        /// <summary>
        /// The token is marked NotLogged so PostSharp diagnostics leave it out of logged arguments;
        /// type is bound here alongside docEntry and lineNum, unlike the Parent variant.
        /// </summary>
        public CTRecordset GetSumOfAllExtendedMorRelationsQuantitiesChild([NotLogged] string token, int docEntry, string type, int lineNum)
        {
            try
            {
                QueryManager qm = new QueryManager();
                // The key must name a stored query whose placeholders use the parameter names
                // bound below; changing the key or a name changes which SQL runs or what it
                // receives.
                qm.CommandText = QueryResourceManager.GetResurce("GetSumOfAllExtendedMorRelationsQuantitiesChild");
                qm.AddParameter("docEntry", docEntry);
                qm.AddParameter("type", type);
                qm.AddParameter("lineNum", lineNum);

                return qm.Execute(token);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same flow as the Child query but binds no type, only docEntry and lineNum.
        /// </summary>
        public CTRecordset GetSumOfAllExtendedMorRelationsQuantitiesParent([NotLogged] string token, int docEntry, int lineNum)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("GetSumOfAllExtendedMorRelationsQuantitiesParent");
                qm.AddParameter("docEntry", docEntry);
                qm.AddParameter("lineNum", lineNum);

                return qm.Execute(token);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Binds a second docEntry and lineNum pair under Except names on top of the Child
        /// parameters; the stored query text decides how that pair is used.
        /// </summary>
        public CTRecordset GetSumOfAllExtendedMorRelationsQuantitiesChildExcept([NotLogged] string token, int docEntry, string type, int lineNum, int docEntryExcept, int lineNumExcept)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("GetSumOfAllExtendedMorRelationsQuantitiesChildExcept");
                qm.AddParameter("docEntry", docEntry);
                qm.AddParameter("type", type);
                qm.AddParameter("lineNum", lineNum);
                qm.AddParameter("docEntryExcept", docEntryExcept);
                qm.AddParameter("lineNumExcept", lineNumExcept);

                return qm.Execute(token);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Here the excepted line carries its own type, typeExcept, while the main line is given
        /// none.
        /// </summary>
        public CTRecordset GetSumOfAllExtendedMorRelationsQuantitiesParentExcept([NotLogged] string token, int docEntry, int lineNum, int docEntryExcept, string typeExcept, int lineNumExcept)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("GetSumOfAllExtendedMorRelationsQuantitiesParentExcept");
                qm.AddParameter("docEntry", docEntry);
                qm.AddParameter("lineNum", lineNum);
                qm.AddParameter("docEntryExcept", docEntryExcept);
                qm.AddParameter("typeExcept", typeExcept);
                qm.AddParameter("lineNumExcept", lineNumExcept);

                return qm.Execute(token);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public CTRecordset MORRelationsAssignChild([NotLogged] string Token, List<string> itemCodes)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("MORRelationsAssignChild");
                // GenerateSqlInStatment turns the whole list into one value bound under a single
                // parameter name, rather than one parameter per item code.
                qm.AddParameter("itemCodes", QueryManager.GenerateSqlInStatment(itemCodes));

                return qm.Execute(Token);
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
