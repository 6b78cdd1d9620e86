/*
 * Maps one record of the CT_PF_OTTM user table to typed properties, each of which reads and writes
 * an entry of the inherited FieldDictionary under its column name. The constructor sets the record
 * up with no document type and with empty child collections. CanDelete always answers true.
 * BeforeAdd returns true without calling the base class hook, while BeforeUpdate defers to the
 * base class.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Other.TempTablesManager
{
    [RequireLicence(RequiredLicenceType.Basic)]
    class TempTables : AutoIncrementUDOBean, ITempTables
    {
        public TempTables()
        {
            CylaLia.ProcessForce.API.Core.UDOTypes uDOTypes = CylaLia.ProcessForce.API.Core.UDOTypes.NoObject;
            this.NewMechanism = true;
            this.DocumentType = uDOTypes;
            // A capacity of 0 starts both maps empty, so no child tables are attached to this
            // record.
            this.Childs = new Dictionary<string, ChildBeans>(0);
            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(0);

            // The UDO code and the table name use the same string here.
            UDOCode = "CT_PF_OTTM";
            TableName = "CT_PF_OTTM";
        }

        public override bool CanDelete()
        {
            // Deletion is allowed for every record, whatever its field values.
            return true;
        }
        protected override bool BeforeUpdate()
        {
            return base.BeforeUpdate();
        }
        protected override bool BeforeAdd()
        {
            // Returning true lets every add go ahead, since the base class hook is not called.
            return true;
        }

        public int Code
        {
            // The property hands back the stored Value as an int, so the entry held under "Code"
            // has to be convertible to int.
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }
      
        public string U_Prefix
        {
            get { return FieldDictionary["U_Prefix"].Value; }
            set { FieldDictionary["U_Prefix"].Value = value; }
        }

        public string U_Name
        {
            get { return FieldDictionary["U_Name"].Value; }
            set { FieldDictionary["U_Name"].Value = value; }
        }

        public DateTime U_CreateDate
        {
            get { return FieldDictionary["U_CreateDate"].Value; }
            set { FieldDictionary["U_CreateDate"].Value = value; }
        }
        public DateTime U_DeleteDate
        {
            get { return FieldDictionary["U_DeleteDate"].Value; }
            set { FieldDictionary["U_DeleteDate"].Value = value; }
        }
    }

  
}
