/*
 * Holds the reason lines of an NCMR transaction as a collection of child rows whose columns live
 * in a shared FieldDictionary. InitChild registers the row-number name and two extra string-typed
 * declarations, then hands over to the base setup. Each typed property is a keyed read or write on
 * that dictionary. IsRowFilled decides from the reason code alone whether a row counts, and
 * enumeration yields the rows typed as INcmrTransactionReasons.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.NcmrTransaction
{
    internal class NcmrTransactionReasons : ChildBeans, INcmrTransactionReasons
    {
        public NcmrTransactionReasons(bool master) : base(master)
        {
        }

        public NcmrTransactionReasons(ChildBeans childBeans) : base(childBeans)
        {
        }

        public NcmrTransactionReasons(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }

        [LogException, Log]
        public override void InitChild()
        {
            // All three settings are made before base.InitChild() is called, so they are already
            // in place when it runs.
            RowNumUDS = "RsnRowNoDs";
            // Each declaration pairs a field key, the same key read by the matching DS_ property
            // below, with a string-typed source name.
            UDSDeclaration udsDeclaration = new UDSDeclaration("DS_NcmrReasonTableCode", "RsnTCodeDs", typeof(string));
            UDSDeclaration.Add(udsDeclaration);
            UDSDeclaration udsDeclaration1 = new UDSDeclaration("DS_NcmrReasonName", "RsnNameDs", typeof(string));
            UDSDeclaration.Add(udsDeclaration1);
            base.InitChild();
        }


        [LogException, Log]
        public override bool IsRowFilled()
        {
            // A row counts as filled only when its reason code is non-empty; a code of null or ""
            // gives false.
            return !string.IsNullOrEmpty(this.U_NcmrRsnCode);
        }

        public int DocEntry
        {
            // Each property reads and writes the FieldDictionary entry of the same name and casts
            // the stored object, so the entry must hold the matching type.
            get { return (int) FieldDictionary["DocEntry"].Value; }
            set { FieldDictionary["DocEntry"].Value = value; }
        }

        public string DS_NcmrReasonName
        {
            get { return (string) FieldDictionary["DS_NcmrReasonName"].Value; }
            set { FieldDictionary["DS_NcmrReasonName"].Value = value; }
        }

        public string DS_NcmrReasonTableCode
        {
            get { return (string) FieldDictionary["DS_NcmrReasonTableCode"].Value; }
            set { FieldDictionary["DS_NcmrReasonTableCode"].Value = value; }
        }

        public int LineId
        {
            get { return (int) FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public int LogInst
        {
            get { return (int) FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public string Object
        {
            get { return (string) FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int U_NcmrNo
        {
            get { return (int) FieldDictionary["U_NcmrNo"].Value; }
            set { FieldDictionary["U_NcmrNo"].Value = value; }
        }

        public string U_NcmrRsnCode
        {
            get { return (string) FieldDictionary["U_NcmrRsnCode"].Value; }
            set { FieldDictionary["U_NcmrRsnCode"].Value = value; }
        }

        public int VisOrder
        {
            get { return (int) FieldDictionary["VisOrder"].Value; }
            set { FieldDictionary["VisOrder"].Value = value; }
        }

        [LogException, Log]
        public new IEnumerator<INcmrTransactionReasons> GetEnumerator()
        {
            return new ChildBeansEnum<INcmrTransactionReasons>(this);
        }


        /// <summary>
        /// The non-generic path delegates to the typed one, so both kinds of enumeration behave the
        /// same.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
