/*
 * Sets up a bill-of-materials master-data record and the lookups around it. The constructor maps
 * child table names to collection names, declares extra header fields, and groups collections
 * under two header key fields. It then creates one child collection for every mapped name and
 * hooks the value-change and before-delete events. Later edits to the item code trigger the
 * item-change handler, while quantity or yield edits recompute the total quantity. A static query
 * reads the MRP default flag, and a lookup loads the record by item and revision through a
 * resolved code.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Queries.ItemDetails;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial
    {
        internal VirtualStore<string, string> Store = new VirtualStore<string, string>();

        public BillOfMaterial()
            : base()
        {
            DocumentType = UDOTypes.MasterData;

            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

            // Each value here matches a key added to Childs below, so all thirteen tables have a
            // collection to land in.
            ChildDictionary.Add("CT_PF_BOM1", "Items");
            ChildDictionary.Add("CT_PF_BOM3", "CoProducts");
            ChildDictionary.Add("CT_PF_BOM4", "Scraps");
            ChildDictionary.Add("CT_PF_BOM5", "Phantoms");
            ChildDictionary.Add("CT_PF_BOM7", "Attachment");
            ChildDictionary.Add("CT_PF_BOM11", "Routings");
            ChildDictionary.Add("CT_PF_BOM12", "RtgOperations");
            ChildDictionary.Add("CT_PF_BOM13", "RtgOprProperties");
            ChildDictionary.Add("CT_PF_BOM14", "RtgOprInOut");
            ChildDictionary.Add("CT_PF_BOM15", "RtgOprIOPrp");
            ChildDictionary.Add("CT_PF_BOM16", "RtgOprResource");
            ChildDictionary.Add("CT_PF_BOM17", "RtgOprRscPrp");
            ChildDictionary.Add("CT_PF_BOM20", "operRelations");


            UDOCode = "CT_PF_OBOMCode";
            TableName = "CT_PF_OBOM";
            
            List_DynamicFields = new Dictionary<string, string>();
            // Each declaration pairs a property name with a second name and a type, and the
            // property name becomes the FieldDictionary key read by the accessors at the end of
            // the file. TotalQuantity is the only one declared as double.
            UDSDeclaration RevisionName = new UDSDeclaration("RevisionName", "revName", typeof(string));
            UDSDeclaration.Add(RevisionName);
            UDSDeclaration ItemUOM = new UDSDeclaration("ItemUOM", "headerUom", typeof(string));
            UDSDeclaration.Add(ItemUOM);
            UDSDeclaration IsMrpDefault = new UDSDeclaration("IsMrpDefault", "IsMrpDef", typeof(string));
            UDSDeclaration.Add(IsMrpDefault);
            UDSDeclaration ItemName = new UDSDeclaration("ItemName", "ItemNameDs", typeof(string));
            UDSDeclaration.Add(ItemName);
            UDSDeclaration TotalQuantity = new UDSDeclaration("TotalQuantity", "TotalQty", typeof(double));
            UDSDeclaration.Add(TotalQuantity);
            UDSDeclaration OcrCodes = new UDSDeclaration("OcrCodes", "OcrCodeHDS", typeof(string));
            UDSDeclaration.Add(OcrCodes);
            // Rows are grouped by the header field they belong to: the five item-level collections
            // sit under CT_PF_OBOMCode, and only Routings sits under CT_PF_OBOMTech. The routing
            // operation collections are not listed here.
            MatrixInformation = new Dictionary<string, List<string>>();
            MatrixInformation.Add("CT_PF_OBOMCode", new List<string>() { "Items", "CoProducts", "Scraps", "Phantoms", "Attachment" });
            MatrixInformation.Add("CT_PF_OBOMTech", new List<string>() { "Routings" });

            // Every child collection receives true and this parent instance, which ties each one
            // back to this record.
            var bomItems = new BillOfMaterialItems(true, this);
            NewMechanism = true;
            Childs.Add("Items", bomItems);

            var bomCoProducts = new BillOfMaterialCoProducts(true, this);
            Childs.Add("CoProducts", bomCoProducts);

            var bomScraps = new BillOfMaterialScraps(true, this);
            Childs.Add("Scraps", bomScraps);

            var bomPhantoms = new BillOfMaterialPhantoms(true, this);
            Childs.Add("Phantoms", bomPhantoms);

            var bomAttach = new BillOfMaterialAttachments(true, this);
            Childs.Add("Attachment", bomAttach);

            Childs.Add("Routings", new BillOfMaterialRouting(true, this));

            Childs.Add("RtgOperations", new BillOfMaterialRoutingOperations(true, this));

            Childs.Add("RtgOprResource", new BillOfMaterialRoutingOperationResources(true, this));

            Childs.Add("RtgOprProperties", new BillOfMaterialRoutingOperationProperties(true, this));

            Childs.Add("RtgOprRscPrp", new BillOfMaterialRoutingOperationResourceProperties(true, this));

            Childs.Add("RtgOprInOut", new BillOfMaterialRoutingOperationInputOutput(true, this));

            Childs.Add("RtgOprIOPrp", new BillOfMaterialRoutingOperationInputOutputProperties(true, this));

            Childs.Add("operRelations", new BillOfMaterialRoutingOperationRelations(true, this));
            // The handlers are attached only after Childs is filled, so they fire on a fully built
            // record.
            ValueChanged += new PropertyChangedEventHandler(BillOfMaterial_ValueChanged);

            BeforeDeleteRow += BillOfMaterial_BeforeDeleteRow;
        }

        public override void Init()
        {
            // The base initialisation runs first, and the dimension parameters are added
            // afterwards.
            base.Init();
            AddDimensionsParams(); 
        }

        private void BillOfMaterial_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Quantity and yield share one branch, so a change to either recomputes the total
            // quantity. Any other property name falls through and does nothing.
            switch (eventArgs.PropertyName)
            {
                case "U_ItemCode":
                    OnU_ItemCodeChanged(sender, eventArgs);
                    break;
                case "U_Quantity":
                case "U_Yield":
                    RefreshTotalQty();
                    break;
            }
        }

        /// <summary>
        /// Returns "N" when either key is null or empty, or when the query finds no row. Otherwise
        /// it returns the U_IsMrpDefault value of the current row, and the using block disposes the
        /// recordset afterwards.
        /// </summary>
        public static string GetMrpDefaultState(string token, string itemCode, string revisionCode)
        {
            if (string.IsNullOrEmpty(itemCode) || string.IsNullOrEmpty(revisionCode))
                return "N";

            using (var recordset = new ItemDetailsBaseQuerties().GetMrpDefaultState(token, itemCode, revisionCode))
            {
                if (recordset.RecordCount == 0)
                    return "N";

                return recordset.Fields.Item("U_IsMrpDefault").Value;
            }
        }

        public void SynchronizeSAPBOM(bool success, string token)
        {
            // Calls the token overload with false as its second argument, and the success value is
            // not passed on.
            SynchronizeSAPBOM(token, false);
        }		

        /// <summary>
        /// Returns -1 when no BOM code matches the item and revision, or when the lookup or the
        /// load throws. Otherwise it returns whatever GetByKey returns for the resolved code.
        /// </summary>
        public int GetByItemCodeAndRevision(string itemCode, string revision)
        {
            int res;

            try
            {
                var code = CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetBomCode(this.Token, itemCode, revision);
                if (string.IsNullOrEmpty(code))
                    return -1;

                res = this.GetByKey(code);
            }
            catch { res = -1; } // just ignore
                                
            return res;
        }

        /// <summary>
        /// These accessors read and write the FieldDictionary entries declared in the constructor.
        /// The string cast in each getter throws InvalidCastException if a value of another type is
        /// stored there.
        /// </summary>
        public string RevisionName { get { return (string)FieldDictionary["RevisionName"].Value; } set { FieldDictionary["RevisionName"].Value = value; } }
        public string ItemUOM { get { return (string)FieldDictionary["ItemUOM"].Value; } set { FieldDictionary["ItemUOM"].Value = value; } }
        public string IsMrpDefault { get { return (string)FieldDictionary["IsMrpDefault"].Value; } set { FieldDictionary["IsMrpDefault"].Value = value; } }
    }
}
