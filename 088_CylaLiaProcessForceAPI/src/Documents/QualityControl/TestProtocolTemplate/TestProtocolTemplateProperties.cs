/*
 * Holds the property rows of a test protocol template as a typed child collection built on
 * ChildBeans, with each column read and written through FieldDictionary. InitChild declares the
 * extra data-source columns and subscribes to value changes before the base setup runs. When a
 * row's property code changes, the matching test property document is loaded and its business
 * partner relations are copied into the parent template. Before add and update, the row's validity
 * date range is checked, and rows added interactively while still empty get the next sequence
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Core.Factory;
using static CylaLia.ProcessForce.API.Core.ObjectTypes;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProperty;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents._Other_.BusinessPartnerRelations;
using CylaLia.Core.Translations;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate
{
    [ExtensionOf(typeof(ITestProtocolTemplateProperties))]
    internal class TestProtocolTemplateProperties : ChildBeans, ITestProtocolTemplateProperties
    {
        #region Constructors
        public TestProtocolTemplateProperties(ChildBeans childBeans) : base(childBeans)
        {
        }

        public TestProtocolTemplateProperties(bool master) : base(master)
        {
        }

        public TestProtocolTemplateProperties(bool master, IUDOBean masterbean) : base(master, masterbean)
        {
        }
        #endregion
        #region Methods
        public override void InitChild()
        {
            try
            {
                // The row-number data-source name and the declarations below are set before
                // base.InitChild runs, so the base setup sees them.
                RowNumUDS = "PrpRowDs";
                // Each declaration pairs a property name with a short data-source identifier and a
                // type. All six are strings, including the create and update dates.
                UDSDeclaration.Add(new UDSDeclaration("DS_PropertyTableCode", "PrpCodDs", typeof(System.String)));
                UDSDeclaration.Add(new UDSDeclaration("DS_PropertyName", "PrpNamDs", typeof(System.String)));
                UDSDeclaration.Add(new UDSDeclaration("DS_ReferenceTableCode", "PrpRfCdDs", typeof(System.String)));
                UDSDeclaration.Add(new UDSDeclaration("DS_ReferenceName", "PrpRfNmDs", typeof(System.String)));
                UDSDeclaration.Add(new UDSDeclaration("DS_CreateDate", "PrpCrDDs", typeof(System.String)));
                UDSDeclaration.Add(new UDSDeclaration("DS_UpdateDate", "PrpUpDDs", typeof(System.String)));
                // The handler is attached here, so value changes are routed to it only after
                // InitChild has run.
                this.ValueChanged += new PropertyChangedEventHandler(TestProtocolTemplateProperties_ValueChanged);
                base.InitChild();
            }
            catch (Exception ex)
            {
                // A bare throw rethrows with the original stack trace, so the catch adds no
                // handling of its own. The same pattern appears in the other methods.
                throw;
            }
        }

        void TestProtocolTemplateProperties_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var name = eventArgs.PropertyName;
            // Only a change to U_PrpCode triggers work; changes to any other field fall to the
            // default branch and are ignored.
            switch (name)
            {
                case "U_PrpCode":
                    TestProtocolTemplateProperties_U_PrpCodeChanged(sender, eventArgs);
                    break;
                default:
                    break;
            }
        }

        void TestProtocolTemplateProperties_U_PrpCodeChanged(object sender, System.EventArgs e)
        {
            // A new test property document is created through the factory for the current Token,
            // to be loaded by key below.
            ITestProperty _testprop = (ITestProperty)UdoFactoryClass.CreateDocument(Token, ObjectTypes.TestProperty);
 
          
            // The key is the Code found in @CT_PF_OTPR for the row whose U_TestPrpCode equals this
            // row's U_PrpCode. Relations are copied only when GetByKey returns 0; any other result
            // leaves the template's relations unchanged.
            if (_testprop.GetByKey(QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OTPR", "Code", "U_TestPrpCode", this.U_PrpCode)) == 0)
            {
                var tempBP = this.BaseUdo as ITestProtocolTemplate;

                // The property's relations are copied into the parent template's relation
                // collection, tagged with this row's U_LineNum, so they stay tied to this line.
                BusinessPartnerRelationsHelper.CopyRelations(_testprop.BusinessPartnerRelations, tempBP.BusinessPartnerRelations, U_LineNum);
            }
        }


        public override bool IsRowFilled()
        {
            try
            {
                // A row counts as filled only if it has a property code and its dates pass
                // ValidateDates. A row with a code but a reversed date range counts as unfilled.
                if (!string.IsNullOrEmpty(this.U_PrpCode)
                    && ValidateDates(this.U_ValidFromDate, this.U_ValidToDate))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public override bool BeforeAdd()
        {
            try
            {
                // A reversed date range stops the add with a translated message tied to the
                // CT_PF_TestTempl object, so base.BeforeAdd is never reached.
                if (!ValidateDates(U_ValidFromDate, U_ValidToDate))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolTemplateUDOProperties_InvalidDateRange"), "CT_PF_TestTempl");
                }
                return base.BeforeAdd();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public override bool BeforeUpdate()
        {
            try
            {
                // This is the same check as in BeforeAdd, so an existing row cannot be saved with
                // its dates reversed.
                if (!ValidateDates(U_ValidFromDate, U_ValidToDate))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolTemplateUDOProperties_InvalidDateRange"), "CT_PF_TestTempl");
                }
                return base.BeforeUpdate();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns false only when both dates are set and the from date is later than the to date.
        /// MinValue or MaxValue on either side counts as unset and passes. Because the test is
        /// strict, equal dates pass too.
        /// </summary>
        private bool ValidateDates(DateTime from, DateTime to)
        {

            if (from != DateTime.MinValue
                && from != DateTime.MaxValue
                && to != DateTime.MinValue
                && to != DateTime.MaxValue
                && from > to)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public override void Added(UdoEventArguments e)
        {
            try
            {
                // Rows added by internal operations, and rows already filled, keep their sequence.
                // Otherwise the sequence is the current maximum U_Sequence plus 10, so existing
                // values 10, 20 and 30 give the new row 40.
                if (!e.Internal && !this.IsRowFilled())
                    this.U_Sequence = this.GetMaxValue<int>("U_Sequence") + 10;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Each property reads and writes the FieldDictionary entry whose key is the property name.
        /// The key string has to match that field name exactly.
        /// </summary>
        public  System.String Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
           }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }
        public  System.String DS_CreateDate
        {
            get
            {
                return FieldDictionary["DS_CreateDate"].Value;
           }
            set
            {
                FieldDictionary["DS_CreateDate"].Value = value;
            }
        }
        public  System.String DS_PropertyName
        {
            get
            {
                return FieldDictionary["DS_PropertyName"].Value;
           }
            set
            {
                FieldDictionary["DS_PropertyName"].Value = value;
            }
        }
        public  System.String DS_PropertyTableCode
        {
            get
            {
                return FieldDictionary["DS_PropertyTableCode"].Value;
           }
            set
            {
                FieldDictionary["DS_PropertyTableCode"].Value = value;
            }
        }
        public  System.String DS_ReferenceName
        {
            get
            {
                return FieldDictionary["DS_ReferenceName"].Value;
           }
            set
            {
                FieldDictionary["DS_ReferenceName"].Value = value;
            }
        }
        public  System.String DS_ReferenceTableCode
        {
            get
            {
                return FieldDictionary["DS_ReferenceTableCode"].Value;
           }
            set
            {
                FieldDictionary["DS_ReferenceTableCode"].Value = value;
            }
        }
        public  System.String DS_UpdateDate
        {
            get
            {
                return FieldDictionary["DS_UpdateDate"].Value;
           }
            set
            {
                FieldDictionary["DS_UpdateDate"].Value = value;
            }
        }
        public  System.Int32 LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
           }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }
        public  System.Int32 LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
           }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }
        public  System.String Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
           }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }
        /// <summary>
        /// The stored value is exposed as the ConditionType enumerator rather than as a raw number
        /// or string.
        /// </summary>
        public  CylaLia.ProcessForce.API.Enumerators.ConditionType U_Expression
        {
            get
            {
                return FieldDictionary["U_Expression"].Value;
           }
            set
            {
                FieldDictionary["U_Expression"].Value = value;
            }
        }
        /// <summary>
        /// Assigning a new code here is the field change that the ValueChanged handler reacts to by
        /// copying business partner relations.
        /// </summary>
        public  System.String U_PrpCode
        {
            get
            {
                return FieldDictionary["U_PrpCode"].Value;
           }
            set
            {
                FieldDictionary["U_PrpCode"].Value = value;
            }
        }
        public  System.Double U_RangeValueFrom
        {
            get
            {
                return FieldDictionary["U_RangeValueFrom"].Value;
           }
            set
            {
                FieldDictionary["U_RangeValueFrom"].Value = value;
            }
        }
        public  System.Double U_RangeValueTo
        {
            get
            {
                return FieldDictionary["U_RangeValueTo"].Value;
           }
            set
            {
                FieldDictionary["U_RangeValueTo"].Value = value;
            }
        }
        public  System.String U_RefCode
        {
            get
            {
                return FieldDictionary["U_RefCode"].Value;
           }
            set
            {
                FieldDictionary["U_RefCode"].Value = value;
            }
        }
        /// <summary>
        /// Added sets this field from the highest existing value plus 10, which leaves gaps of 10
        /// between rows added interactively.
        /// </summary>
        public  System.Int32 U_Sequence
        {
            get
            {
                return FieldDictionary["U_Sequence"].Value;
           }
            set
            {
                FieldDictionary["U_Sequence"].Value = value;
            }
        }
        public  System.String U_UnitOfMeasure
        {
            get
            {
                return FieldDictionary["U_UnitOfMeasure"].Value;
           }
            set
            {
                FieldDictionary["U_UnitOfMeasure"].Value = value;
            }
        }
        /// <summary>
        /// DateTime.MinValue or MaxValue here means no lower bound, because ValidateDates skips the
        /// comparison for them.
        /// </summary>
        public  System.DateTime U_ValidFromDate
        {
            get
            {
                return FieldDictionary["U_ValidFromDate"].Value;
           }
            set
            {
                FieldDictionary["U_ValidFromDate"].Value = value;
            }
        }
        /// <summary>
        /// As with the from date, MinValue or MaxValue means no upper bound for the range check.
        /// </summary>
        public  System.DateTime U_ValidToDate
        {
            get
            {
                return FieldDictionary["U_ValidToDate"].Value;
           }
            set
            {
                FieldDictionary["U_ValidToDate"].Value = value;
            }
        }
        #endregion
        #region IEnumerable<ITestProtocolTemplateProperties> Members

        /// <summary>
        /// The new keyword hides the base enumerator, so iterating through this type yields rows
        /// typed as ITestProtocolTemplateProperties, wrapped by ChildBeansEnum.
        /// </summary>
        public new IEnumerator<ITestProtocolTemplateProperties> GetEnumerator()
        {
            try
            {
                return new ChildBeansEnum<ITestProtocolTemplateProperties>(this);
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        /// <summary>
        /// The non-generic interface forwards to the typed enumerator, so both kinds of iteration
        /// walk the same rows.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
