/*
 * Holds one record of table CT_WMS_OBDA as typed properties: an order id, a transaction, a form
 * id, a condition and a barcode decoder code. Each property reads or writes the FieldDictionary
 * entry under its column key. The constructor registers no child collections, and just before the
 * record is added, BeforeAdd gives it a newly generated Code.
 */
using CylaLia.Core2.Beans;

namespace CylaLia.WMS.API.BusinessObjects.Barcoder
{
    public class BarcodeDecoderAssignmentUDO : UDOBean , IBarcodeDecoderAssignmentUDO
    {
        public BarcodeDecoderAssignmentUDO()
            : base()
        {
            // Childs and ChildDictionary are both left empty, so no child rows are attached to
            // this record, unlike BarcodeDecoderUDO, which registers two collections.
            this.Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            // The object code and the table name are set to the same string.
            this.UDOCode = "CT_WMS_OBDA";
            this.TableName = "CT_WMS_OBDA";
            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
        }

        protected override bool BeforeAdd()
        {
            // The code is generated here, just before the add, so any Code a caller set beforehand
            // is replaced.
            var code = new UDOCodeGeneratorEx(this, false, "Code").NextCode();
            Code = code;
            // The base result is returned unchanged, so the base class can still refuse the add
            // after the Code has been assigned.
            return base.BeforeAdd();
        }

        public string Code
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

        public int OrderId
        {
            get
            {
                return FieldDictionary["U_OrderId"].Value;
            }
            set
            {
                FieldDictionary["U_OrderId"].Value = value;
            }
        }

		public string WMSTransaction
		{
			get
			{
				return FieldDictionary["U_WMSTransaction"].Value;
			}
			set
			{
				FieldDictionary["U_WMSTransaction"].Value = value;
			}
		}

		public string WMSFormId
		{
			get
			{
				return FieldDictionary["U_WMSFormId"].Value;
			}
			set
			{
				FieldDictionary["U_WMSFormId"].Value = value;
			}
		}

		public string Condition
		{
			get
			{
				return FieldDictionary["U_Condition"].Value;
			}
			set
			{
				FieldDictionary["U_Condition"].Value = value;
			}
		}


		public string BarcodeDecoderCode
		{
			get
			{
				return FieldDictionary["U_BarcodeDecoderCode"].Value;
			}
			set
			{
				FieldDictionary["U_BarcodeDecoderCode"].Value = value;
			}
		}
    }
}
