/*
 * Wraps a recordset obtained from the company connection for a token and exposes it through the
 * CTRecordset contract. A query runs on the wrapped recordset, and its field collection and record
 * count are captured at that point. Navigation and BoF/EoF pass straight through. Field wrappers
 * live in two dictionaries, keyed by index and by name, and are disposed before each re-query and
 * on cleanup. Fields is built lazily on first access.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database.SAP;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Connection;
using NLog;

namespace CylaLia.Core.DI.Database
{
    public class SAPRecordset : CTRecordset
    {
        private string _LastQuery;
        private static NLog.Logger _logger = LogManager.GetLogger("QueryNLogger");

        public override int RecordCount
        {
            get
            {
                // Snapshot taken by the last DoQueryExecute; zero before any query, and navigation
                // does not change it.
                return recordCount;
            }
        }


        private bool Executed = false;
        protected int recordCount = 0;
        public SAPbobsCOM.Recordset origRec;
        internal Dictionary<string, SAPField> ComDictionary;
        internal Dictionary<int, SAPField> IntComDictionary;
        /// <summary>
        /// COM objects released by CleanMemory; the constructor adds origRec as the first entry.
        /// </summary>
        public List<object> casulaComList;
        internal SAPbobsCOM.Fields __Fields;


        public SAPRecordset(string token) : base()
        {
            Token = token;
            _logger.Log(LogLevel.Info, "handlign Query by SAPRecordset");
            casulaComList = new List<object>(2);
            IntComDictionary = new Dictionary<int, SAPField>(10);
            ComDictionary = new Dictionary<string, SAPField>(10);
            // Token must already be assigned here, since the company lookup uses it.
            origRec = ConnectionHolder.GetCompany(Token).GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
            casulaComList.Add(origRec);
        }

        public override string GetAsXML()
        {
            WaitForpendingDataLoad();
            return origRec.GetAsXML();
        }

        public override void DoQueryExecute(string Query)
        {
            _LastQuery = Query;
            // On the first call the dictionaries are still empty, so cleanup is only needed once a
            // previous result's field wrappers exist.
            if (Executed)
            {
                CleanFields();
            }
            origRec.DoQuery(Query);
            // The field collection is read once per query and kept for release in CleanMemory.
            __Fields = origRec.Fields;
            recordCount = origRec.RecordCount;
            Executed = true;
        }

        public override void MoveFirst()
        {
            origRec.MoveFirst();
        }

        public override void MoveLast()
        {
            origRec.MoveLast();
        }

        public override void MoveNext()
        {
            origRec.MoveNext();
        }

        public override void MovePrevious()
        {
            origRec.MovePrevious();
        }

        public override bool BoF
        {
            get
            {
                return origRec.BoF;
            }
        }

        public override bool EoF
        {
            get
            {
                return origRec.EoF;
            }
        }

        protected void CleanFields()
        {
            foreach (SAPField field in this.IntComDictionary.Values)
            {
                field.Dispose();
            }
            this.IntComDictionary.Clear();

            foreach (KeyValuePair<string, SAPField> field2 in this.ComDictionary)
            {
                field2.Value.Dispose();
            }
            this.ComDictionary.Clear();
        }

        public override void CleanMemory()
        {
            foreach (SAPField field in this.IntComDictionary.Values)
            {
                field.Dispose();
            }
            this.IntComDictionary.Clear();

            foreach (KeyValuePair<string, SAPField> field2 in this.ComDictionary)
            {
                field2.Value.Dispose();
            }
            this.ComDictionary.Clear();

            // This releases origRec as well, so the recordset cannot run queries after cleanup.
            foreach (var item in this.casulaComList)
            {
                Tools.Memory.ReleaseComObject(item);
            }
            Tools.Memory.ReleaseComObject(__Fields);
            // Clearing the cache makes the Fields getter build a new SAPFields on its next access.
            _Fields = null;
        }

        public override void Dispose()
        {
            CleanMemory();
        }


        protected ICTFields _Fields;

        public override ICTFields Fields
        {
            get
            {
                if (_Fields == null)
                    _Fields = new SAPFields(this);
                return _Fields;
            }
        }
    }
}
