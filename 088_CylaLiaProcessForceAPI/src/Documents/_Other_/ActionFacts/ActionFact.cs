/*
 * Maps one record of the CT_PF_OFCT table onto typed properties. The constructor sets the table
 * and object code with no child tables, and each property reads or writes its column through the
 * inherited FieldDictionary, casting the stored value.
 */
namespace CylaLia.ProcessForce.API.Documents._Other_.ActionFacts
{
    using System;
    using PostSharp.Patterns.Diagnostics;
    using CylaLia.ProcessForce.API.Core;
    internal class ActionFact : AutoIncrementUDOBean, IActionFact
    {
        public ActionFact()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.NoObject;
            // Both child maps start empty, with a capacity of one, so this record has no child
            // tables.
            Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
            UDOCode = "CT_PF_OFCT";
            TableName = "CT_PF_OFCT";
        }

        [Log("extreeme")]
        public override bool CanDelete()
        {
            // Deletion is permitted without checking any state.
            return true;
        }

        [Log("detailed")]
        protected override bool BeforeAdd()
        {
            // Returns true without calling the base method, so any inherited pre-add check is
            // skipped, unlike BeforeUpdate.
            return true;
        }

        [Log("detailed")]
        protected override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }

        public int Code
        {
            get
            {
                // The cast needs the stored value to be a boxed int; null or another type throws.
                return (int)FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }
        public string U_ActionID
        {
            get
            {
                return (string)FieldDictionary["U_ActionID"].Value;
            }
            set
            {
                FieldDictionary["U_ActionID"].Value = value;
            }
        }
        public System.DateTime U_Date
        {
            get
            {
                return (System.DateTime)FieldDictionary["U_Date"].Value;
            }
            set
            {
                FieldDictionary["U_Date"].Value = value;
            }
        }
        public int U_Time
        {
            get
            {
                return (int)FieldDictionary["U_Time"].Value;
            }
            set
            {
                FieldDictionary["U_Time"].Value = value;
            }
        }
    }
}
