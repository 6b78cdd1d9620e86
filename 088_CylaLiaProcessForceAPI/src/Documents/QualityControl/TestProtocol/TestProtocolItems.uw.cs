/*
 * Holds the item rows of a test protocol document as child beans, where every typed property reads
 * and writes its value by name in FieldDictionary. InitChild sets the row-number key and adds four
 * string fields before the base initialisation runs. IsRowFilled counts a row as filled only when
 * it has an item code, a warehouse code, a positive quantity and a consistent date range.
 * BeforeAdd and BeforeUpdate both throw a translated UDOException on an inverted date range;
 * otherwise they return the base result. The two enumerators walk the rows through ChildBeansEnum.
 */
using System;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
	internal class TestProtocolItems : ChildBeans, ITestProtocolItems
    {
		public TestProtocolItems(ChildBeans childBeans) : base(childBeans)
		{
		}

		public TestProtocolItems(bool master) : base(master)
		{
		}

		public TestProtocolItems(bool master, IUDOBean masterbean) : base(master, masterbean)
		{
		}

		public override void InitChild()
		{
			// The row-number key and the four declarations are set before base.InitChild is
			// called, so they are already in place when the base initialisation runs.
			RowNumUDS = "ItmRowDs";
			// Each declaration is given a property name, a short key and a type. Both dates here
			// are declared as strings, unlike U_ValidFrom and U_ValidTo, which are DateTime.
			var ItmNamDs = new UDSDeclaration("DS_ItemName", "ItmNamDs", typeof(string));
			this.UDSDeclaration.Add(ItmNamDs);
			var ItmUoMDs = new UDSDeclaration("DS_ItemUnitOfMeasure", "ItmUoMDs", typeof(string));
			this.UDSDeclaration.Add(ItmUoMDs);
			var ItmCrDDs = new UDSDeclaration("DS_CreateDate", "ItmCrDDs", typeof(string));
			this.UDSDeclaration.Add(ItmCrDDs);
			var ItmUpDDs = new UDSDeclaration("DS_UpdateDate", "ItmUpDDs", typeof(string));
			this.UDSDeclaration.Add(ItmUpDDs);
			base.InitChild();
		}
		public override bool IsRowFilled()
		{
			bool result;
			// A null or empty code fails, and so does a quantity of zero or less. For example,
			// item "A", warehouse "01" and quantity 0 give false, while quantity 2 with a valid
			// range gives true.
			result = !string.IsNullOrEmpty(this.U_ItemCode) && !string.IsNullOrEmpty(this.U_WhsCode) && this.U_Quantity > 0 && ValidateDates(this.U_ValidFrom, this.U_ValidTo);
			return result;
		}
        public override bool BeforeAdd()
        {
            bool result;
            // The check runs before base.BeforeAdd, so an inverted range throws and the base step
            // is never reached.
            if (!ValidateDates(this.U_ValidFrom, this.U_ValidTo))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolUDOItems_InvalidDateRange"), "CT_PF_TestTempl");
            }
            result = base.BeforeAdd();
            return result;
        }

        public override bool BeforeUpdate()
        {
            bool result;
            // This is the same guard as in BeforeAdd, so an update cannot store a range that an
            // add would reject.
            if (!ValidateDates(this.U_ValidFrom, this.U_ValidTo))
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_TestProtocolUDOItems_InvalidDateRange"), "CT_PF_TestTempl");
            }
            result = base.BeforeUpdate();
            return result;
        }
        private bool ValidateDates(DateTime from, DateTime to)
        {
            // A date equal to MinValue or MaxValue on either side counts as open, and the range
            // passes. Equal dates also pass. Only two set dates with from later than to fail, for
            // example from on day 10 and to on day 5.
            if (from != DateTime.MinValue && from != DateTime.MaxValue && to != DateTime.MinValue && to != DateTime.MaxValue && from > to)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each getter casts the stored value to its declared type. For the int, double and
        /// DateTime properties, a stored null or a value of another type makes the cast throw.
        /// </summary>
        public string Code { get { return (string)this.FieldDictionary[nameof(this.Code)].Value; } set { this.FieldDictionary[nameof(this.Code)].Value = (string)value; ; } }
		public string DS_CreateDate { get { return (string)this.FieldDictionary[nameof(this.DS_CreateDate)].Value; } set { this.FieldDictionary[nameof(this.DS_CreateDate)].Value = (string)value; ; } }
		public string DS_ItemName { get { return (string)this.FieldDictionary[nameof(this.DS_ItemName)].Value; } set { this.FieldDictionary[nameof(this.DS_ItemName)].Value = (string)value; ; } }
		public string DS_ItemUnitOfMeasure { get { return (string)this.FieldDictionary[nameof(this.DS_ItemUnitOfMeasure)].Value; } set { this.FieldDictionary[nameof(this.DS_ItemUnitOfMeasure)].Value = (string)value; ; } }
		public string DS_UpdateDate { get { return (string)this.FieldDictionary[nameof(this.DS_UpdateDate)].Value; } set { this.FieldDictionary[nameof(this.DS_UpdateDate)].Value = (string)value; ; } }
		public int LineId { get { return (int)this.FieldDictionary[nameof(this.LineId)].Value; } set { this.FieldDictionary[nameof(this.LineId)].Value = (int)value; ; } }
		public int LogInst { get { return (int)this.FieldDictionary[nameof(this.LogInst)].Value; } set { this.FieldDictionary[nameof(this.LogInst)].Value = (int)value; ; } }
		public string Object { get { return (string)this.FieldDictionary[nameof(this.Object)].Value; } set { this.FieldDictionary[nameof(this.Object)].Value = (string)value; ; } }
		public string U_ItemCode { get { return (string)this.FieldDictionary[nameof(this.U_ItemCode)].Value; } set { this.FieldDictionary[nameof(this.U_ItemCode)].Value = (string)value; ; } }
		public double U_Quantity { get { return (double)this.FieldDictionary[nameof(this.U_Quantity)].Value; } set { this.FieldDictionary[nameof(this.U_Quantity)].Value = (double)value; ; } }
		public string U_Remarks { get { return (string)this.FieldDictionary[nameof(this.U_Remarks)].Value; } set { this.FieldDictionary[nameof(this.U_Remarks)].Value = (string)value; ; } }
		public DateTime U_ValidFrom { get { return (DateTime)this.FieldDictionary[nameof(this.U_ValidFrom)].Value; } set { this.FieldDictionary[nameof(this.U_ValidFrom)].Value = (DateTime)value; ; } }
		public DateTime U_ValidTo { get { return (DateTime)this.FieldDictionary[nameof(this.U_ValidTo)].Value; } set { this.FieldDictionary[nameof(this.U_ValidTo)].Value = (DateTime)value; ; } }
		public string U_WhsCode { get { return (string)this.FieldDictionary[nameof(this.U_WhsCode)].Value; } set { this.FieldDictionary[nameof(this.U_WhsCode)].Value = (string)value; ; } }
		/// <summary>
		/// The rows are walked by a ChildBeansEnum built over this collection and typed to the
		/// interface.
		/// </summary>
		public IEnumerator<ITestProtocolItems> GetEnumerator()
		{
			IEnumerator<ITestProtocolItems> result;
			result = new ChildBeansEnum<ITestProtocolItems>(this);
			return result;
		}
		/// <summary>
		/// The non-generic enumerator hands back the generic one, so both walk the rows the same
		/// way.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			IEnumerator result;
			result = GetEnumerator();
			return result;
		}
    }
}
