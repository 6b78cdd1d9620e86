/*
 * Keeps a supplier score card master-data record in named field entries, with the business partner
 * name held as a display-only user data source rather than a stored field. The constructor
 * registers that name source, one attachments child collection, the UDO code and table, and a
 * handler for value changes. When the form's data sources are filled, the name is looked up in
 * OCRD by the partner code, and any later change of the code clears it. Adding and updating both
 * reject an empty partner code. Adding also assigns the next generated Code before passing to the
 * base checks.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard
{
    class SupplierScoreCard : UDOBean, ISupplierScoreCard
    {
        [Simple]
        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public int DocEntry
        {
            get { return FieldDictionary[@"DocEntry"].Value; }
            set { FieldDictionary[@"DocEntry"].Value = value; }
        }

        public string U_BpCode
        {
            get { return FieldDictionary[@"U_BpCode"].Value; }
            set { FieldDictionary[@"U_BpCode"].Value = value; }
        }

        /// <summary>
        /// Backed by the user data source declared in the constructor, not by a column of
        /// CT_PF_BSSC.
        /// </summary>
        public string DS_BpName
        {
            get { return FieldDictionary[@"DS_BpName"].Value; }
            set { FieldDictionary[@"DS_BpName"].Value = value; }
        }

        public int U_NoOfDaysEarly
        {
            get { return FieldDictionary[@"U_NoOfDaysEarly"].Value; }
            set { FieldDictionary[@"U_NoOfDaysEarly"].Value = value; }
        }

        public int U_NoOfDaysLate
        {
            get { return FieldDictionary[@"U_NoOfDaysLate"].Value; }
            set { FieldDictionary[@"U_NoOfDaysLate"].Value = value; }
        }

        public int U_QuantityOver
        {
            get { return FieldDictionary[@"U_QuantityOver"].Value; }
            set { FieldDictionary[@"U_QuantityOver"].Value = value; }
        }

        public int U_QuantityUnder
        {
            get { return FieldDictionary[@"U_QuantityUnder"].Value; }
            set { FieldDictionary[@"U_QuantityUnder"].Value = value; }
        }

        public string U_Notes
        {
            get { return FieldDictionary[@"U_Notes"].Value; }
            set { FieldDictionary[@"U_Notes"].Value = value; }
        }

#region ChildProperties
        public ISupplierScoreCardAttachments Attachments
        {
            // Returns null when the current child is not an ISupplierScoreCardAttachments, because
            // of the as cast.
            get { return Childs[@"SSCAttMtx"].CurrentChild as ISupplierScoreCardAttachments; }
            set { Childs[@"SSCAttMtx"].CurrentChild = value; }
        }

#endregion
        public SupplierScoreCard()
        {
            this.NewMechanism = true; 
            this.DocumentType = CylaLia.ProcessForce.API.Core.UDOTypes.MasterData; 

            API.Core.Structures.UDSDeclaration aux_UDSDeclaration1 = new API.Core.Structures.UDSDeclaration(@"DS_BpName", @"BpNamDs", typeof (string));
            this.UDSDeclaration.Add(aux_UDSDeclaration1);
            // The key "SSCAttMtx" must match in Childs, in ChildDictionary and in the Attachments
            // property, or the child lookup fails.
            this.Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
            this.Childs.Add(@"SSCAttMtx", new SupplierScoreCardAttachments(true, this));

            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
// Maps the child table CT_PF_SSC1 to the child key registered just above.
this.ChildDictionary.Add(@"CT_PF_SSC1",@"SSCAttMtx");
            UDOCode = @"CT_PF_SupplierSC";

            TableName = @"CT_PF_BSSC";
            // Every field change is routed through OnValueChanged, which reacts only to the
            // partner code.
            ValueChanged+=new PropertyChangedEventHandler(OnValueChanged);


        }
        public override void FillAllUserDataSource(SAPbouiCOM.Form frm)
        {
            base.FillAllUserDataSource(frm);

            // An empty partner code clears the name without running a query.
            if (string.IsNullOrEmpty(this.U_BpCode))
            {
                this.DS_BpName = "";
            }
            else
            {
                QueryManager qM = new QueryManager();
                qM.SimpleTableName = "OCRD";
                qM.SetSimpleResultFields("CardName");
                qM.SetSimpleWhereFields("CardCode");
                // Reads CardName from OCRD where CardCode equals U_BpCode, and the using block
                // disposes the recordset afterwards.
                using (var recordset = qM.ExecuteSimpleParameters(this.Token, this.U_BpCode))
                {


                    // An unknown partner code leaves the name empty instead of raising an error.
                    if (recordset.RecordCount == 0)
                    {
                        this.DS_BpName = "";
                    }
                    else
                    {
                        this.DS_BpName = recordset.Fields.Item("CardName").Value;
                    }
                }
            }
        }
        

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var propertyName = eventArgs.PropertyName;
            
           

            // Changes to any other property fall through the switch and are ignored.
            switch (propertyName)
            {

                case @"U_BpCode":
                    OnBusinessPartnerCodeChanged(sender,eventArgs);
                    break;
            }

        }
        public override bool CanDelete()
        {
            // No condition blocks deletion of a score card.
            return true;
        }

        protected override bool BeforeAdd()
        {
            // The check runs before code generation, so a record without a partner code never gets
            // a Code assigned.
            if (string.IsNullOrEmpty(this.U_BpCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_SupplierScoreCardUDO_InvalidBpCode"), "CT_PF_SupplierSC");

            }
            // Overwrites any Code the caller set with the generator's next value for the Code
            // field.
            UDOCodeGeneratorEx codeGen = new UDOCodeGeneratorEx(this, true, "Code");
            var newID = codeGen.NextCode();
            this.Code = newID;

            
            return base.BeforeAdd();
        }

        protected override bool BeforeUpdate()
        {
            // Updates apply the same partner-code rule as adds but keep the existing Code.
            if (string.IsNullOrEmpty(this.U_BpCode))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_SupplierScoreCardUDO_InvalidBpCode"), "CT_PF_SupplierSC");

            }

            return base.BeforeUpdate();
        }

        private void OnBusinessPartnerCodeChanged (object sender, EventArgs e)
        {
       
            // Clearing stops the name of the old partner from showing. It is filled in again on
            // the next FillAllUserDataSource call.
            this.DS_BpName = "";
            

        }
        
    }
}
