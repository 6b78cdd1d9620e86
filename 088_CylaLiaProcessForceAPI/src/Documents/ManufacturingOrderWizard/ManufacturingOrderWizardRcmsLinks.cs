/*
 * Models the RCM link rows of a manufacturing order wizard as child beans, with one class serving
 * as both the row collection and a single row. Each property reads or writes the inherited
 * FieldDictionary entry named after it. Enumeration walks the rows through ChildBeansEnum over
 * this instance.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    internal class ManufacturingOrderWizardRcmsLinks : ChildBeans, IManufacturingOrderWizardRcmsLinks
    {
        #region << Constructors >>

        public ManufacturingOrderWizardRcmsLinks(bool master) : base(master) { }
        public ManufacturingOrderWizardRcmsLinks(ChildBeans childBeans) : base(childBeans) { }
        public ManufacturingOrderWizardRcmsLinks(bool master, IUDOBean masterBean) : base(master, masterBean) { }

        #endregion

        /// <summary>
        /// Hides the base enumerator with new, so foreach over this type yields
        /// IManufacturingOrderWizardRcmsLinks rows; the explicit non-generic version below returns
        /// the same enumerator.
        /// </summary>
        public new IEnumerator<IManufacturingOrderWizardRcmsLinks> GetEnumerator()
        {
            return new ChildBeansEnum<IManufacturingOrderWizardRcmsLinks>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region Additional Methods if This is a ChildBean

        /// <summary>
        /// A row counts as filled whenever U_OrderRcmCode is not null, whatever the other fields
        /// hold.
        /// </summary>
        public override bool IsRowFilled()
        {
            return U_OrderRcmCode != null;
        }

        #endregion
        #region Properties

        public string Code
        {
			get { return FieldDictionary["Code"].Value; }
			set { FieldDictionary["Code"].Value = value;}
        }
		
        public int LineId
        {
			get { return FieldDictionary["LineId"].Value; }
			set { FieldDictionary["LineId"].Value = value;}
        }
		
        /// <summary>
        /// Object and LogInst have getters only, so callers can read them but not set them through
        /// this type.
        /// </summary>
        public string Object
        {
			get { return FieldDictionary["Object"].Value; }
        }
		
        public int LogInst
        {
			get { return FieldDictionary["LogInst"].Value; }
        }
		
        public string U_OrderRcmCode
        {
			get { return FieldDictionary["U_OrderRcmCode"].Value; }
			set { FieldDictionary["U_OrderRcmCode"].Value = value;}
        }
		
        public int U_BaseLineNum
        {
			get { return FieldDictionary["U_BaseLineNum"].Value; }
			set { FieldDictionary["U_BaseLineNum"].Value = value;}
        }
		
        public double U_Qty
        {
			get { return FieldDictionary["U_Qty"].Value; }
			set { FieldDictionary["U_Qty"].Value = value;}
        }
        #endregion
    }
}
