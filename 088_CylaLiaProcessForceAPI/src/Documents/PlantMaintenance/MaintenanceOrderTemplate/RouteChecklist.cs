/*
 * Holds the checklist rows of a maintenance order template route, each row read and written
 * through a field dictionary on a user-defined object bean. InitChild maps the row-number field,
 * declares four extra string data sources and then subscribes to value changes. When the check
 * code, aspect or point type of a row changes, the matching handler loads that record through the
 * UDO factory and copies its values onto the row. A check code lookup fills most of the row,
 * including a derived sequence and follow-up fields chosen by the follow-up source. IsRowFilled
 * marks a row as usable only once it has both a route task line and a check code.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    using System;
    using System.Collections.Generic;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Core.Factory;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint;
    using CylaLia.ProcessForce.API.Enumerators;
    using System.Linq;
    using CylaLia.ProcessForce.API.Core.Structures;
    using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;

    /// <summary>
    /// Row collection for route checklists; UdsRowNo is derived from CurrentPos, so the row
    /// properties act on the row at the current position.
    /// </summary>
    class RouteChecklist : ChildBeans, IRouteChecklist
    {
        /// <summary>
        /// The constructors only pass their arguments to ChildBeans.
        /// </summary>
        public RouteChecklist( bool master, IUDOBean bean ) : base( master, bean )
        {
        }

        public RouteChecklist( bool master ) : base( master )
        {
        }

        public RouteChecklist( ChildBeans b ) : base( b )
        {
        }

        /// <summary>
        /// Hides the base enumerator so that foreach and LINQ yield IRouteChecklist, which the
        /// sequence calculation in OnCheckCodeChanged relies on.
        /// </summary>
        public new IEnumerator<IRouteChecklist> GetEnumerator()
        {
            return new ChildBeansEnum<IRouteChecklist>( this );
        }

        public string UdsRowNo
        {
            // One-based row number as text: position 0 gives "1", position 4 gives "5".
            get { return ( this.CurrentPos + 1 ).ToString(); }
        }

        /// <summary>
        /// The non-generic enumerator returns the typed one, so both paths walk the rows the same
        /// way.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public override void InitChild()
        {
            // Binds UdsRowNo to the MOT8_RowNo column and marks that column as the row-number
            // source.
            this.List_DynamicFields.Add( "UdsRowNo", "MOT8_RowNo" );
            RowNumUDS = "MOT8_RowNo";
            
            // Each declaration pairs a DS_ property name with a column and stores its value as a
            // string.
            var dS_EntryType = new UDSDeclaration( "DS_EntryType", "MOT10EType", typeof( string ) );
            this.UDSDeclaration.Add( dS_EntryType );

            var dS_MeterUnit = new UDSDeclaration( "DS_MeterUnit", "MOT10MetUn", typeof( string ) );
            this.UDSDeclaration.Add( dS_MeterUnit );

            var dS_PhysicalMICode = new UDSDeclaration( "DS_PhysicalMICode", "MOT10PhMi", typeof( string ) );
            this.UDSDeclaration.Add( dS_PhysicalMICode );

            var dS_UoM = new UDSDeclaration( "DS_UoM", "MOT10UoM", typeof( string ) );
            this.UDSDeclaration.Add( dS_UoM );

            // Subscribing last means values written while declaring the sources raise no lookups.
            this.ValueChanged += OnValueChanged;
        }

        private void OnValueChanged( object sender, PropertyChangedEventArgs eventArgs )
        {
            // nameof keeps these cases in step with the property names; changes to any other
            // property are ignored.
            switch ( eventArgs.PropertyName )
            {
                case nameof( this.U_CheckCode ):
                    this.OnCheckCodeChanged( sender, eventArgs );
                    break;
                case nameof( this.U_Aspect ):
                    this.OnU_AspectCodeChanged( sender, eventArgs );
                    break;
                case nameof (this.U_PointType):
                    this.OnU_PointTypeChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnCheckCodeChanged( object sender, PropertyChangedEventArgs eventArgs )
        {
            // An empty or null check code skips the lookup, so clearing the code leaves the other
            // fields as they were.
            if(string.IsNullOrEmpty(this.U_CheckCode))
                return;
            // A new checkpoint document is created on every change.
            var checkpointDoc =
                    UdoFactoryClass.CreateDocument( Token, ObjectTypes.TemplateCheckpoint ) as
                            ITemplateCheckpoint;
                // The copy runs only when GetByKey returns 0; any other result leaves the row
                // unchanged.
                if ( checkpointDoc.GetByKey( this.U_CheckCode ) == 0 )
                {
                    // A zero sequence becomes the highest sequence among rows of the same route
                    // task line plus 10: rows holding 0, 10 and 20 give 30, and a task whose rows
                    // all hold 0 gives 10.
                    if(this.U_Sequence == 0)
                        this.U_Sequence = this.Where( x => x.U_RouteTaskLineNum == this.U_RouteTaskLineNum ).Select( x => x.U_Sequence ).Max() + 10;
                    // The code is written back from the loaded checkpoint, so the row holds the
                    // checkpoint's own Code.
                    this.U_CheckCode = checkpointDoc.Code;
                    this.U_CheckScope = checkpointDoc.U_CheckScope;
                    this.U_Type = checkpointDoc.U_Type;
                    this.U_RequiredEntry = checkpointDoc.U_RequiredEntry;
                    this.U_MeterType = checkpointDoc.U_MeterType;
                    this.U_MICode = checkpointDoc.U_MICode;
                    this.U_Aspect = checkpointDoc.U_Aspect;
                    this.U_AspectDescription = checkpointDoc.U_AspectDescription;
                    this.U_PointType = checkpointDoc.U_PointType;
                    this.U_PointTypeDescription = checkpointDoc.U_PointTypeDescription;
                    this.U_FollowUp = checkpointDoc.U_FollowUp;
                    this.U_SourceFollowUp = checkpointDoc.U_SourceFollowUp;
                    // Follow-up flags: with follow-up Yes and source Header both are true; with
                    // Yes and source AspectPoint only the memo is copied; with follow-up No the
                    // memo is copied but the main order fields are cleared; with Yes and either
                    // other source both are false.
                    var isfollowup = this.U_FollowUp == YesNoType.Yes;
                    var mainOrderEnable = isfollowup && this.U_SourceFollowUp == FollowUpSource.Header;
                    var isUDOEnabled = !isfollowup || this.U_SourceFollowUp == FollowUpSource.Header || this.U_SourceFollowUp == FollowUpSource.AspectPoint;
                    // The memo is copied only when isUDOEnabled is true, otherwise it is cleared.
                    this.U_MemoFollowUp = isUDOEnabled ? checkpointDoc.U_Memo : "";
                    this.U_Remarks = checkpointDoc.U_Remarks;
                    // Main order template, status and priority are taken from the checkpoint only
                    // for a Header-sourced follow-up.
                    this.U_TemplateMO = mainOrderEnable ? checkpointDoc.U_TemplateMainOrder : "";
                    // A disabled main order resets the status to the zero value of the enum.
                    this.U_MainOrderStatus = mainOrderEnable ? checkpointDoc.U_MainOrderStatus : default( MaintenanceOrderStatus );
                    this.U_MainOrderPriority = mainOrderEnable ? checkpointDoc.U_MainOrderPriority : "";
                }
        }

        private void OnU_AspectCodeChanged( object sender, PropertyChangedEventArgs eventArgs )
        {
            // An empty aspect skips the lookup, which also stops the reset in the catch block from
            // starting another one.
            if(string.IsNullOrEmpty(this.U_Aspect))
                return;
            try
            {
                var aspect = UdoFactoryClass.CreateDocument( Token, ObjectTypes.InspectionAspect ) as IAspect;

                // The description is updated only when GetByKey returns 0; otherwise the previous
                // description stays.
                if ( aspect.GetByKey( this.U_Aspect ) == 0 )
                {
                    this.U_AspectDescription = aspect.U_Description;
                }
            }
            catch (Exception e)
            {
                // Any failure while creating or loading the aspect clears the aspect code and
                // leaves its description untouched.
                this.U_Aspect = "";
            }
        }

        private void OnU_PointTypeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty point type skips the lookup, so the reset in the catch block ends here.
            if (string.IsNullOrEmpty(this.U_PointType))
                return;
            try
            {
                var pointtype = UdoFactoryClass.CreateDocument(Token, ObjectTypes.InspectionPointType) as IPointType;

                // The description is copied only when GetByKey returns 0.
                if (pointtype.GetByKey(this.U_PointType) == 0)
                {
                    this.U_PointTypeDescription = pointtype.U_Description;
                }
            }
            catch (Exception e)
            {
                // Any failure while creating or loading the point type clears the code and keeps
                // the previous description.
                this.U_PointType = "";
            }
        }

        public override bool IsRowFilled()
        {
            return ( this.U_RouteTaskLineNum > 0 && !string.IsNullOrEmpty(this.U_CheckCode) );
        }

        #region FIELDS

        
        /// <summary>
        /// Each property reads and writes the FieldDictionary entry whose key equals its own name.
        /// </summary>
        public string Code
        {
            get => this.FieldDictionary["Code"].Value;
            set => this.FieldDictionary["Code"].Value = value;
        }

        public int LineId
        {
            // Row line number read from and written to the "LineId" entry.
            get => this.FieldDictionary["LineId"].Value;
            set => this.FieldDictionary["LineId"].Value = value;
        }

        public string Object
        {
            get => this.FieldDictionary["Object"].Value;
            set => this.FieldDictionary["Object"].Value = value;
        }

        public int LogInst
        {
            get => this.FieldDictionary["LogInst"].Value;
            set => this.FieldDictionary["LogInst"].Value = value;
        }

        public int U_RouteTaskLineNum
        {
            get => this.FieldDictionary["U_RouteTaskLineNum"].Value;
            set => this.FieldDictionary["U_RouteTaskLineNum"].Value = value;
        }

        /// <summary>
        /// Order of the row within its route task line; OnCheckCodeChanged fills it when it is 0.
        /// </summary>
        public int U_Sequence
        {
            get => this.FieldDictionary["U_Sequence"].Value;
            set => this.FieldDictionary["U_Sequence"].Value = value;
        }

        public string U_CheckCode
        {
            get => this.FieldDictionary["U_CheckCode"].Value;
            set => this.FieldDictionary["U_CheckCode"].Value = value;
        }

        public string U_CheckScope
        {
            get => this.FieldDictionary["U_CheckScope"].Value;
            set => this.FieldDictionary["U_CheckScope"].Value = value;
        }

        /// <summary>
        /// DefaultValue gives ChecklistItem as the declared default type.
        /// </summary>
        [System.ComponentModel.DefaultValue(CheckpointType.ChecklistItem)]
        public CheckpointType U_Type
        {
            get => this.FieldDictionary["U_Type"].Value;
            set => this.FieldDictionary["U_Type"].Value = value;
        }

        /// <summary>
        /// Required entry, with No declared as the default.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_RequiredEntry
        {
            get => this.FieldDictionary["U_RequiredEntry"].Value;
            set => this.FieldDictionary["U_RequiredEntry"].Value = value;
        }

        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_Done
        {
            get => this.FieldDictionary["U_Done"].Value;
            set => this.FieldDictionary["U_Done"].Value = value;
        }

        public string U_MeterType
        {
            get => this.FieldDictionary["U_MeterType"].Value;
            set => this.FieldDictionary["U_MeterType"].Value = value;
        }

        public string U_Aspect
        {
            get => this.FieldDictionary["U_Aspect"].Value;
            set => this.FieldDictionary["U_Aspect"].Value = value;
        }

        public string U_AspectDescription
        {
            get => this.FieldDictionary["U_AspectDescription"].Value;
            set => this.FieldDictionary["U_AspectDescription"].Value = value;
        }

        public string U_PointType
        {
            get => this.FieldDictionary["U_PointType"].Value;
            set => this.FieldDictionary["U_PointType"].Value = value;
        }

        public string U_PointTypeDescription
        {
            get => this.FieldDictionary["U_PointTypeDescription"].Value;
            set => this.FieldDictionary["U_PointTypeDescription"].Value = value;
        }

        public string U_Findings
        {
            get => this.FieldDictionary["U_Findings"].Value;
            set => this.FieldDictionary["U_Findings"].Value = value;
        }

        public string U_MICode
        {
            get => this.FieldDictionary["U_MICode"].Value;
            set => this.FieldDictionary["U_MICode"].Value = value;
        }

        /// <summary>
        /// Follow-up flag; together with U_SourceFollowUp it decides which checkpoint fields
        /// OnCheckCodeChanged copies.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        public YesNoType U_FollowUp
        {
            get => this.FieldDictionary["U_FollowUp"].Value;
            set => this.FieldDictionary["U_FollowUp"].Value = value;
        }

        /// <summary>
        /// EnumType maps enum values 0 to 3 onto the stored codes H, F, V and A.
        /// </summary>
        [System.ComponentModel.DefaultValue(FollowUpSource.Header)]
        [CylaLia.Core.DI.Attributes.EnumType(new[] { 0, 1, 2, 3 }, new[] { "H", "F", "V", "A" }, 0)]
        public FollowUpSource U_SourceFollowUp
        {
            get => this.FieldDictionary["U_SourceFollowUp"].Value;
            set => this.FieldDictionary["U_SourceFollowUp"].Value = value;
        }

        /// <summary>
        /// Filled from the checkpoint memo only when the follow-up is off or its source is Header
        /// or AspectPoint.
        /// </summary>
        public string U_MemoFollowUp
        {
            get => this.FieldDictionary["U_MemoFollowUp"].Value;
            set => this.FieldDictionary["U_MemoFollowUp"].Value = value;
        }

        public string U_Remarks
        {
            get => this.FieldDictionary["U_Remarks"].Value;
            set => this.FieldDictionary["U_Remarks"].Value = value;
        }

        /// <summary>
        /// Kept empty unless the checkpoint sets a Header-sourced follow-up.
        /// </summary>
        public string U_TemplateMO
        {
            get => this.FieldDictionary["U_TemplateMO"].Value;
            set => this.FieldDictionary["U_TemplateMO"].Value = value;
        }

        /// <summary>
        /// EnumType maps enum values 1 to 9 onto two-letter stored codes.
        /// </summary>
        [System.ComponentModel.DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        [CylaLia.Core.DI.Attributes.EnumType(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { "WR", "NS", "SC", "RL", "ST", "ON", "FN", "CL", "CN" }, 1)]
        public MaintenanceOrderStatus U_MainOrderStatus
        {
            get => this.FieldDictionary["U_MainOrderStatus"].Value;
            set => this.FieldDictionary["U_MainOrderStatus"].Value = value;
        }

        public string U_MainOrderPriority
        {
            get => this.FieldDictionary["U_MainOrderPriority"].Value;
            set => this.FieldDictionary["U_MainOrderPriority"].Value = value;
        }

        /// <summary>
        /// EnumType maps enum values 1 to 3 onto N, R and D; its data source MOT10EType is declared
        /// in InitChild as a string.
        /// </summary>
        [System.ComponentModel.DefaultValue(EntryType.NotSet)]
        [CylaLia.Core.DI.Attributes.EnumType(new[] { 1, 2, 3 }, new[] { "N", "R", "D" }, 1)]
        public EntryType DS_EntryType
        {
            get => this.FieldDictionary["DS_EntryType"].Value;
            set => this.FieldDictionary["DS_EntryType"].Value = value;
        }

        /// <summary>
        /// Backed by the MOT10PhMi data source declared in InitChild.
        /// </summary>
        public string DS_PhysicalMICode
        {
            get => this.FieldDictionary["DS_PhysicalMICode"].Value;
            set => this.FieldDictionary["DS_PhysicalMICode"].Value = value;
        }

        /// <summary>
        /// Backed by the MOT10MetUn data source declared in InitChild.
        /// </summary>
        public string DS_MeterUnit
        {
            get => this.FieldDictionary["DS_MeterUnit"].Value;
            set => this.FieldDictionary["DS_MeterUnit"].Value = value;
        }

        /// <summary>
        /// Backed by the MOT10UoM data source declared in InitChild.
        /// </summary>
        public string DS_UoM
        {
            get => this.FieldDictionary["DS_UoM"].Value;
            set => this.FieldDictionary["DS_UoM"].Value = value;
        }
        #endregion
    }
}
