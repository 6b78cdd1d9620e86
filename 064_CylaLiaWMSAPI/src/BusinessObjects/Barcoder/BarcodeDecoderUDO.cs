/*
 * Holds one barcode decoder header of table CT_WMS_OBAR, with two child collections, Rules and
 * BarcodeVariables. The constructor registers each child bean under a key and maps each child
 * table name to that key, so a table name leads to a key and the key leads to the child bean. The
 * Rules and BarcodeVariables properties expose the current row of each collection, and BeforeAdd
 * assigns a generated Code before the base add runs.
 */
using CylaLia.Core2.Beans;

namespace CylaLia.WMS.API.BusinessObjects.Barcoder
{
    public class BarcodeDecoderUDO : UDOBean, IBarcodeDecoderUDO
    {
        public BarcodeDecoderUDO()
            : base()
        {
            this.Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>();
            this.UDOCode = "CT_WMS_OBAR";
            this.TableName = "CT_WMS_OBAR";
            // Both child beans are built with (true, this), passing this header to them.
            this.Childs.Add("Rules", new BarcodeDecoderRulesUDO(true, this));
            this.Childs.Add("BarcodeVariables", new BarcodeVariableUDO(true, this));
            this.ChildDictionary = new System.Collections.Generic.Dictionary<string, string>();
            // Each value here must equal a key added to Childs. For example, "CT_WMS_BAR2" maps to
            // "BarcodeVariables", which maps to the BarcodeVariableUDO instance.
            ChildDictionary.Add("CT_WMS_BAR1", "Rules");
            ChildDictionary.Add("CT_WMS_BAR2", "BarcodeVariables");
        }

        protected override bool BeforeAdd()
        {
            // Any Code set before the add is overwritten by the generated value.
            var code = new UDOCodeGeneratorEx(this, false, "Code").NextCode();
            this.Code = code;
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

        public string Name
        {
            get
            {
                // The header's Name uses the unprefixed key "Name", whereas a rule row's Name is
                // stored under "U_Name".
                return FieldDictionary["Name"].Value;
            }
            set
            {
                FieldDictionary["Name"].Value = value;
            }
        }

        public int Enabled
        {
            get
            {
                return FieldDictionary["U_Enabled"].Value;
            }
            set
            {
                FieldDictionary["U_Enabled"].Value = value;
            }
        }

        public int UseGs1Decoder
        {
            get
            {
                return FieldDictionary["U_UseGs1Decoder"].Value;
            }
            set
            {
                FieldDictionary["U_UseGs1Decoder"].Value = value;
            }
        }

        public IBarcodeDecoderRulesUDO Rules
        {
            get
            {
                // Because the getter uses as, it returns null when the current child is not a
                // rules row. The setter uses a cast, so a non-null value that does not implement
                // IUDOChildBean throws InvalidCastException.
                return Childs["Rules"].CurrentChild as IBarcodeDecoderRulesUDO;
            }
            set
            {
                Childs["Rules"].CurrentChild = (IUDOChildBean)value;
            }
        }

        public IBarcodeVariableUDO BarcodeVariables
        {
            get
            {
                // This property reads and writes in the same way as Rules, but against the
                // BarcodeVariables collection.
                return Childs["BarcodeVariables"].CurrentChild as IBarcodeVariableUDO;
            }
            set
            {
                Childs["BarcodeVariables"].CurrentChild = (IUDOChildBean)value;
            }
        }
    }
}
