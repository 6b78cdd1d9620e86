/*
 * Runs named SQL texts from the pick-and-pack resource store through QueryManager, binding
 * parameters and executing them under the caller's token. Most methods hand the resulting
 * recordset back to the caller. One reduces its result to a yes/no check, and one also inserts a
 * procedure name into the text and returns the prepared SQL through an out parameter.
 */
using System;
using CylaLia.Core.DI.Database;

using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Resources.PickAndPack;

using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    public partial class PickAndPackBaseQuerties
    {
        [Log]
        public CTRecordset CreateStlmntJournalOIGE(
            string Token,
            int DocEntry)
        {
            // The recordset is returned unconsumed, so disposing it is left to the caller, as the
            // using block further down does for its own recordset.
            QueryManager queryManager = new QueryManager { CommandText = PickAndPackResourceManager.GetResurce("CreateStlmntJournalOIGE") };
            queryManager.AddParameter("DocEntry", DocEntry);
            return queryManager.Execute(Token);
        }

        [Log]
        public CTRecordset CreateStlmntJournalOIGEParent(
            string Token,
            int DocEntry)
        {
            QueryManager queryManager = new QueryManager { CommandText = PickAndPackResourceManager.GetResurce("CreateStlmntJournalOIGEParent") };
            queryManager.AddParameter("DocEntry", DocEntry);
            return queryManager.Execute(Token);
        }

        [Log]
        public bool AdditionalBatchDetailsMmustBeCreated(
            string Token,
            int absEntry)
        {
            QueryManager queryManager = new QueryManager { CommandText = PickAndPackResourceManager.GetResurce("AdditionalBatchDetailsMmustBeCreated") };
            queryManager.AddParameter("AbsEntry", absEntry);

            // Only the row count is needed, so the recordset is disposed right here. Any returned
            // row yields true, and an empty result yields false.
            using (CTRecordset ctRecordset = queryManager.Execute(Token))
                return ctRecordset.RecordCount > 0;
        }

        [Log]
        public CTRecordset GetPotentialQtyProblem(
            string Token,
            int DocEntry)
        {
            QueryManager queryManager = new QueryManager { CommandText = PickAndPackResourceManager.GetResurce("GetPotentialQtyProblem") };
            queryManager.AddParameter("DocEntry", DocEntry);
            return queryManager.Execute(Token);
        }

        [Log]
        public CTRecordset GenerateSerials(
                string token,
                string procedureName,
                int numberOfSerials,
                int counter,
                string date,
                string classification,
                string itemCode,
                int MORNumber,
                int PickNumber,
                out string callBody)
        {
            QueryManager queryManager = new QueryManager();
            // The procedure name is placed into the command text by String.Format rather than
            // bound as a parameter. The resource text therefore needs a {0} placeholder, and any
            // other unescaped brace in it makes String.Format throw a FormatException.
            queryManager.CommandText = String.Format(
                PickAndPackResourceManager.GetResurce("GenerateSerials"),
                procedureName);
            queryManager.AddParameter("NumberOfSerials", numberOfSerials);
            queryManager.AddParameter("Counter", counter);
            queryManager.AddParameter("Date", date);
            queryManager.AddParameter("Classification", classification);
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("MORNumber", MORNumber);
            queryManager.AddParameter("PickNumber", PickNumber);
            // The prepared SQL is read before execution, so callBody reflects the text and
            // parameters exactly as bound above.
            callBody = queryManager.GetPreparedSQL();
            return queryManager.Execute(token);
        }


    }

}
