/*
 * Wraps a recordset business object from the company connection named by a token, passing queries,
 * navigation and BoF/EoF checks straight to it. DoQuery runs the query, caches the returned fields
 * collection and the record count, and on every call after the first disposes the field wrappers
 * held in the two dictionaries. CleanMemory, which Dispose also calls, disposes those wrappers,
 * releases each object in casulaComList and the cached fields object, and drops the lazily built
 * Fields wrapper. RecordCount reflects the latest DoQuery and stays 0 before any query.
 */
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database.SAP;
using System;
using System.Collections.Generic;
using CylaLia.Core2.DI.Tools;

namespace CylaLia.Core2.DI.Database
{
    public class SAPRecordset : CTRecordset
    {
        /// <summary>
        /// Stays false until the first DoQuery, so the first query skips field cleanup because no
        /// wrappers exist yet.
        /// </summary>
        private bool Executed = false;
        public CylaLia.BaseLayer.DI.Recordset origRec;
        protected int recordCount = 0;

        internal Dictionary<string, SAPField> ComDictionary;
        // ReSharper disable InconsistentNaming
        internal Dictionary<int, SAPField> IntComDictionary;
        // ReSharper restore InconsistentNaming
        public List<object> casulaComList;
        internal CylaLia.BaseLayer.DI.Fields __Fields;
        public override int RecordCount
        {
            get
            {
                return recordCount;
            }
        }

        protected ICTFields _Fields;

        public override ICTFields Fields
        {
            get
            {
                // Built on first access and reused afterwards; CleanMemory sets _Fields back to
                // null, so the next access builds a new wrapper.
                if (_Fields == null) _Fields = new SAPFields(this);
                return _Fields;
            }
        }

        public SAPRecordset(string Token)
        {
            casulaComList = new List<object>(2);
            IntComDictionary = new Dictionary<int, SAPField>(10);
            ComDictionary = new Dictionary<string, SAPField>(10);            
                origRec = (BaseLayer.DI.Recordset)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.BoRecordset);
                // Adding the recordset here lets CleanMemory release it together with any other
                // object in the list.
                casulaComList.Add(origRec);         
        }

        public override string GetAsXML()
        {
            WaitForpendingDataLoad();
            string return_value = this.origRec.GetAsXML();

           

            return return_value;
        }

        public override void DoQuery(string Query)
        {

            if (Executed)
            {
                // Wrappers from the previous result are disposed and both dictionaries emptied
                // before the new query replaces that result.
                CleanFields();
            }

            this.origRec.DoQuery(Query);
            // The fields collection is cached per query and released later in CleanMemory.
            this.__Fields = this.origRec.Fields;
            // The count is copied once per query; RecordCount returns this copy rather than
            // reading origRec again.
            this.recordCount = this.origRec.RecordCount;
            this.Executed = true;
        }

        public override void MoveFirst()
        {
            this.origRec.MoveFirst();
        }

        public override void MoveLast()
        {
            this.origRec.MoveLast();
        }

        public override void MoveNext()
        {
            this.origRec.MoveNext();
        }

        public override void MovePrevious()
        {
            this.origRec.MovePrevious();
        }

        public override bool BoF
        {
            get
            {
                bool return_value = this.origRec.BoF;

                

                return return_value;
            }
        }

        public override bool EoF
        {
            get
            {
                bool return_value = this.origRec.EoF;

                
                return return_value;
            }
        }


        /// <summary>
        /// Disposes only the field wrappers and leaves origRec and __Fields alone, so the recordset
        /// stays usable for the next query.
        /// </summary>
        protected void CleanFields()
        {
            foreach (SAPField sf in IntComDictionary.Values)
            {
                sf.Dispose();
            }
            IntComDictionary.Clear();
            foreach (KeyValuePair<string, SAPField> kvp in this.ComDictionary)
            {
                kvp.Value.Dispose();                
            }
            ComDictionary.Clear();
        }




        public override void CleanMemory()
        {
            foreach (SAPField sf in IntComDictionary.Values)
            {
                sf.Dispose();
            }
            IntComDictionary.Clear();
            foreach (KeyValuePair<string, SAPField> kvp in this.ComDictionary)
            {
                kvp.Value.Dispose();
            }
            ComDictionary.Clear();

            foreach (object o in casulaComList)
            {
                Memory.ReleaseComObject(o);
            }
            Memory.ReleaseComObject(this.__Fields);
            this._Fields = null;

        }

        public override void Dispose()
        {

            CleanMemory(); 


        }
    }
}
