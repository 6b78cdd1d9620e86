/*
 * Represents one item-property row of a test protocol, storing every value in the inherited
 * FieldDictionary under its field name. InitChild registers the display-only DS_ fields as user
 * data sources and subscribes OnValueChanged, which reacts only to U_PrpCode. When the property
 * code changes and the change did not come from the owning protocol, the matching item property is
 * loaded and its business partner relations are copied into the protocol under this row's line
 * number. Before adding or updating, the valid-from and valid-to dates must form an ordered range,
 * and Added gives new empty rows a sequence ten above the current highest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.ItemProperty;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Model;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    /// <exclude />
    [ExcludeFromResourcesGeneration]
    [NotUDOHeaderClass]
    [StopValidationOnFail]
    [PageFlowEnable(false)]
    [ControlManagers(null, @"
     <ControlManagers>
        <ControlManager ProxyNamespace='CylaLia.ProcessForce.Proxy.Enumerators' ProxyType='ConditionType' ControlType='Matrix' ColumnIndex='4' FieldID='U_Expression' NewPosition='false' HeightInPixels='1'  >
            <Settings Enabled='true' ValueType='String' DescriptionField='Description'>
                <FieldsToBeFilled  />
                <ValidValues  >
                <ValidValue>
                   <Value>OR</Value>
                   <Description>@IPrOR</Description>
                </ValidValue>
                <ValidValue>
                   <Value>AND</Value>
                   <Description>@IPrAND</Description>
                </ValidValue>
                <ValidValue>
                   <Value>N/A</Value>
                   <Description>@IPrNon</Description>
                </ValidValue>
                </ValidValues>
            </Settings>
        </ControlManager>
            <ControlManager ControlType='Matrix' FieldID='U_PrpCode'>
            <Settings Enabled='true' ValueType='String'>
                <FieldsToBeFilled >
                    <Field  TableFieldPair='DS_PropertyTableCode=@CT_PF_OIPR.U_TabCode' />
                    <Field  TableFieldPair='DS_PropertyName=@CT_PF_OIPR.U_PrpName' />
                    <Field TableFieldPair='DS_UnitOfMeasure=@CT_PF_OIPR.U_UnitM' />
                    <Field TableFieldPair='DS_ReferenceTableCode=@CT_PF_OIPR.U_RefTab' />
                    <Field TableFieldPair='DS_ReferenceName=@CT_PF_OIPR.U_RefName' />
                    <Field TableFieldPair='DS_CreateDate=@CT_PF_OIPR.CreateDate' />
                    <Field TableFieldPair='DS_UpdateDate=@CT_PF_OIPR.UpdateDate' />
                </FieldsToBeFilled>
            </Settings>
        </ControlManager>
    </ControlManagers>")]
    [CylaLia.ProcessForce.API.Core.UdoObject(true, "@CT_PF_OTPRPR", "No", "TestPropE", "No", true, true, true)]
    [MasterUDO(typeof(CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.ITestProtocol))]
    [UdtDoubleField("U_RangeValueFrom")]
    [UdtDoubleField("U_RangeValueTo")]
    internal class TestProtocolItemProperties : CylaLia.ProcessForce.API.Core.ChildBeans, ITestProtocolItemProperties
    {
        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("Code", "@IPrCod", typeof(string))]
        public string Code
        {
            // Each accessor reads and writes the FieldDictionary entry whose key is the same
            // string as the field name in its UdfAttribute, so the two are kept identical.
            set { FieldDictionary["Code"].Value = value; }
            get { return FieldDictionary["Code"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("DS_CreateDate", "@IPrCrD", typeof(string))]
        public string DS_CreateDate
        {
            // The DS_ properties are registered as user data sources in InitChild. The
            // ControlManagers attribute fills them from the matching @CT_PF_OIPR columns when a
            // property code is picked in the matrix.
            set { FieldDictionary["DS_CreateDate"].Value = value; }
            get { return FieldDictionary["DS_CreateDate"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("DS_PropertyName", "@IPrNam", typeof(string))]
        public string DS_PropertyName
        {
            set { FieldDictionary["DS_PropertyName"].Value = value; }
            get { return FieldDictionary["DS_PropertyName"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("DS_PropertyTableCode", "@IPrCod", typeof(string))]
        public string DS_PropertyTableCode
        {
            set { FieldDictionary["DS_PropertyTableCode"].Value = value; }
            get { return FieldDictionary["DS_PropertyTableCode"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("DS_ReferenceName", "@IPrRfNm", typeof(string))]
        public string DS_ReferenceName
        {
            set { FieldDictionary["DS_ReferenceName"].Value = value; }
            get { return FieldDictionary["DS_ReferenceName"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("DS_ReferenceTableCode", "@IPrRfCd", typeof(string))]
        public string DS_ReferenceTableCode
        {
            set { FieldDictionary["DS_ReferenceTableCode"].Value = value; }
            get { return FieldDictionary["DS_ReferenceTableCode"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("DS_UnitOfMeasure", "@IPrUoM", typeof(string))]
        public string DS_UnitOfMeasure
        {
            set { FieldDictionary["DS_UnitOfMeasure"].Value = value; }
            get { return FieldDictionary["DS_UnitOfMeasure"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("DS_UpdateDate", "@IPrUpD", typeof(string))]
        public string DS_UpdateDate
        {
            set { FieldDictionary["DS_UpdateDate"].Value = value; }
            get { return FieldDictionary["DS_UpdateDate"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("LineId", "LineId", typeof(int))]
        public int LineId
        {
            set { FieldDictionary["LineId"].Value = value; }
            get { return FieldDictionary["LineId"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("LogInst", "LogInst", typeof(int))]
        public int LogInst
        {
            set { FieldDictionary["LogInst"].Value = value; }
            get { return FieldDictionary["LogInst"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("Object", "Object", typeof(string))]
        public string Object
        {
            set { FieldDictionary["Object"].Value = value; }
            get { return FieldDictionary["Object"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("U_Expression", "@TPrExpr", typeof(ConditionType), false)]
        [BeanAttribute(BeanAttribute.EDescription.EnumeratorType, BeanAttribute.EDataType.dt_SHORT_TEXT, false)]
        public ConditionType U_Expression
        {
            // Typed as the ConditionType enumerator and stored as short text. The matrix column
            // offers OR, AND and N/A as its valid values.
            set { FieldDictionary["U_Expression"].Value = value; }
            get { return FieldDictionary["U_Expression"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("U_PrpCode", "@IPrCod", typeof(string))]
        public string U_PrpCode
        {
            // OnValueChanged watches this field. A new code triggers the copy of business partner
            // relations in OnPropertyCodeChanged.
            set { FieldDictionary["U_PrpCode"].Value = value; }
            get { return FieldDictionary["U_PrpCode"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("U_RangeValueFrom", "@StPKFrom", typeof(double))]
        public double U_RangeValueFrom
        {
            // The class-level UdtDoubleField attributes declare this field and U_RangeValueTo as
            // double fields.
            set { FieldDictionary["U_RangeValueFrom"].Value = value; }
            get { return FieldDictionary["U_RangeValueFrom"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("U_RangeValueTo", "@StPKTo", typeof(double))]
        public double U_RangeValueTo
        {
            set { FieldDictionary["U_RangeValueTo"].Value = value; }
            get { return FieldDictionary["U_RangeValueTo"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("U_RefCode", "@TPrRfCd", typeof(string))]
        public string U_RefCode
        {
            set { FieldDictionary["U_RefCode"].Value = value; }
            get { return FieldDictionary["U_RefCode"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("U_Remarks", "@TPrRem", typeof(string))]
        public string U_Remarks
        {
            set { FieldDictionary["U_Remarks"].Value = value; }
            get { return FieldDictionary["U_Remarks"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("U_Sequence", "@IPrSeq", typeof(int))]
        public int U_Sequence
        {
            set { FieldDictionary["U_Sequence"].Value = value; }
            get { return FieldDictionary["U_Sequence"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("U_ValidFromDate", "@TPrVFD", typeof(DateTime))]
        public DateTime U_ValidFromDate
        {
            // ValidateDates treats DateTime.MinValue and DateTime.MaxValue in this field or
            // U_ValidToDate as an open bound.
            set { FieldDictionary["U_ValidFromDate"].Value = value; }
            get { return FieldDictionary["U_ValidFromDate"].Value; }
        }

        /// <exclude />
        [CylaLia.ProcessForce.API.Core.UdfAttribute("U_ValidToDate", "@TPrVTD", typeof(DateTime))]
        public DateTime U_ValidToDate
        {
            set { FieldDictionary["U_ValidToDate"].Value = value; }
            get { return FieldDictionary["U_ValidToDate"].Value; }
        }

        /// <exclude />
        [Log]
        public IEnumerator<ITestProtocolItemProperties> GetEnumerator()
        {

            // Enumerates the rows of this child collection through ChildBeansEnum. The PostSharp
            // Log attribute adds diagnostic logging around the call.
            return new ChildBeansEnum<ITestProtocolItemProperties>(this);

        }

        IEnumerator IEnumerable.GetEnumerator()
        {

            // The non-generic IEnumerable form delegates to the typed enumerator, so both walk the
            // same rows.
            return GetEnumerator();

        }

        /// <exclude />
        public TestProtocolItemProperties(ChildBeans childBeans)
        : base(childBeans)
        {

        }

        /// <exclude />
        public TestProtocolItemProperties(bool master)
        : base(master)
        {

        }

        /// <exclude />
        public TestProtocolItemProperties(bool master, IUDOBean masterbean)
        : base(master, masterbean)
        {

        }

        /// <exclude />
        public override void InitChild()
        {

            // Sets the user data source ID for the row number before the field data sources are
            // declared. The base InitChild is called only after all declarations and the event
            // handler are in place.
            RowNumUDS = "IPrRowDs";
            // Each declaration links a DS_ property to a short data source ID and a type. The
            // seven declarations match the seven DS_ properties and the seven fields the control
            // manager fills from @CT_PF_OIPR.
            UDSDeclaration dec1 = new UDSDeclaration("DS_PropertyTableCode", "IPrCodDs", typeof(string));
            UDSDeclaration.Add(dec1);
            UDSDeclaration dec2 = new UDSDeclaration("DS_PropertyName", "IPrNamDs", typeof(string));
            UDSDeclaration.Add(dec2);
            UDSDeclaration dec3 = new UDSDeclaration("DS_UnitOfMeasure", "IPrUoMsDs", typeof(string));
            UDSDeclaration.Add(dec3);
            UDSDeclaration dec4 = new UDSDeclaration("DS_ReferenceTableCode", "IPrRfCdDs", typeof(string));
            UDSDeclaration.Add(dec4);
            UDSDeclaration dec5 = new UDSDeclaration("DS_ReferenceName", "IPrRfNmDs", typeof(string));
            UDSDeclaration.Add(dec5);
            UDSDeclaration dec6 = new UDSDeclaration("DS_CreateDate", "IPrCrDDs", typeof(string));
            UDSDeclaration.Add(dec6);
            UDSDeclaration dec7 = new UDSDeclaration("DS_UpdateDate", "IPrUpDDs", typeof(string));
            UDSDeclaration.Add(dec7);
            // Subscribes to field changes so that a new property code can pull in its business
            // partner relations.
            this.ValueChanged += new PropertyChangedEventHandler(this.OnValueChanged);
            base.InitChild();
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string name = eventArgs.PropertyName;
            // Only a change to U_PrpCode is acted on. Changes to every other field pass through
            // with no effect.
            if (name == "U_PrpCode")
            {
                this.OnPropertyCodeChanged(sender, eventArgs);
            }
        }
        
        private void OnPropertyCodeChanged(object sender, EventArgs e)
        {
            // The copy runs only when the owning TestProtocol's ChangedFromUdo flag is false.
            // Changes raised while that flag is set leave the relations untouched.
            if (!(this.BaseUdo as TestProtocol).ChangedFromUdo)
            {
                // Creates an item property document with the same token as this row, so the lookup
                // and load use the same session.
                IItemProperty itemProp = (IItemProperty)CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(this.Token, CylaLia.ProcessForce.API.Core.ObjectTypes.ItemProperty);
                // Finds the Code in @CT_PF_OIPR whose U_PrpCode equals this row's code, then loads
                // that record by key. The copy goes ahead only when GetByKey returns 0.
                if (((IUDOBean)itemProp).GetByKey(CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OIPR", "Code", "U_PrpCode", this.U_PrpCode)) == 0)
                {
                    ITestProtocol file = this.BaseUdo as ITestProtocol;
                    // Copies the loaded item property's business partner relations into the
                    // protocol's ItemPropertiesBusinessPartnerRelations, tagged with this row's
                    // U_LineNum to tie them to this line.
                    BusinessPartnerRelationsHelper.CopyRelations(itemProp.BusinessPartnerRelations, file.ItemPropertiesBusinessPartnerRelations, this.U_LineNum);
                }
            }
        }

        /// <exclude />
        public override bool IsRowFilled()
        {
            // A row counts as filled only when it has a property code and a valid date range. For
            // example, a row with code set but valid-from later than valid-to is reported as not
            // filled. Added relies on this result to spot new empty rows.
            if (!String.IsNullOrEmpty(this.U_PrpCode) && this.ValidateDates(this.U_ValidFromDate, this.U_ValidToDate))
                return true;
            else
                return false;
        }

        /// <exclude />
        public override bool BeforeAdd()
        {
            // An invalid date range stops the add with a UDOException carrying a translated
            // message. Otherwise the base class decides the result.
            if (!this.ValidateDates(this.U_ValidFromDate, this.U_ValidToDate))
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_TestProtocolUDOProperties_InvalidDateRange"), "CT_PF_TestTempl");
            return base.BeforeAdd();
        }

        /// <exclude />
        public override bool BeforeUpdate()
        {
            // Update applies the same date-range rule as add, so an edited row cannot be saved
            // with a reversed range.
            if (!this.ValidateDates(this.U_ValidFromDate, this.U_ValidToDate))
                throw new UDOException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_TestProtocolUDOProperties_InvalidDateRange"), "CT_PF_TestTempl");
            return base.BeforeUpdate();
        }

        /// <exclude />
        public override void Added(UdoEventArguments e)
        {
            // Runs only for additions not flagged internal and only for rows that are not yet
            // filled. For example, if the highest existing U_Sequence is 30, the new row gets 40.
            if (!e.Internal && !this.IsRowFilled())
            {
                this.U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
            }

        }

        private bool ValidateDates(DateTime from, DateTime to)
        {
            // A range is rejected only when both dates are real values and from is later than to.
            // If either bound is MinValue or MaxValue it is open and passes, and equal dates also
            // pass.
            if (from != DateTime.MinValue && from != DateTime.MaxValue && to != DateTime.MinValue && to != DateTime.MaxValue && from > to)
                return false;
            return true;
        }
    }
}
