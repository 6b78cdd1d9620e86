/*
 * Runs named SQL queries, whose text comes from a resource store, against the database session
 * given by a token, and returns technology and manufacturing rows that are unsynchronized or due
 * for rescheduling. Each method builds a fresh QueryManager, binds any parameters and executes it.
 * The list methods read one column from each row and then dispose the recordset, while the
 * recordset methods hand it to the caller.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        /// <summary>
        /// Returns the open recordset for one DocEntry, and the caller owns it and must dispose it,
        /// unlike the list methods below.
        /// </summary>
        [Log]
        public CTRecordset ManufacturingActualTasksQuery(string token, int docEntry)
        {
            try
            {
                var qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("ManufacturingActualTasksQuery"),
                };
                // The parameter name must match the placeholder in the resource query text.
                qm.AddParameter("DocEntry", docEntry);
                return qm.Execute(token);
            }
            catch (Exception)
            {
                // Rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        [Log]
        public List<int> GetUnsynchronizedMOR_WOR(string Token)
        {
            try
            {
                List<int> Result = new List<int>();
                var qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetUnsynchronizedMOR_WOR"),
                };

                using (var rs = qm.Execute(Token))
                {
                    // Reads exactly RecordCount rows and advances after each read, starting from
                    // the row the cursor is on after Execute. An empty result gives an empty list.
                    for (var i = 0; i < rs.RecordCount; i++)
                    {
                        // The value goes straight into a List<int>, so this column must hold an
                        // integer.
                        Result.Add(rs.Fields.Item("MORXDocEntry").Value);
                        rs.MoveNext();
                    }
                }
                return Result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log]
        public List<string> GetUnsynchronizedBOM(string Token)
        {
            try
            {
                List<string> Result = new List<string>();
                var qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetUnsynchronizedBOM"),
                };

                using (var rs = qm.Execute(Token))
                {
                    for (var i = 0; i < rs.RecordCount; i++)
                    {
                        Result.Add(rs.Fields.Item("Code_HR").Value);
                        rs.MoveNext();
                    }
                }
                return Result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log]
        public List<string> GetBomsToReschedule(string Token)
        {
            try
            {
                List<string> Result = new List<string>();
                var qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetBomsToReschedule"),
                };

                using (var rs = qm.Execute(Token))
                {
                    for (var i = 0; i < rs.RecordCount; i++)
                    {
                        // Each row adds one Code entry, and duplicates are kept.
                        Result.Add(rs.Fields.Item("Code").Value);
                        rs.MoveNext();
                    }
                }
                return Result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log]
        public CTRecordset GetPotentialProblematicBoms(string Token)
        {
            try
            {
                // Uses the GetBomsToReschedule resource, so it gets that method's rows as a
                // recordset the caller must dispose.
                var qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetBomsToReschedule"),
                };
                return qm.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
