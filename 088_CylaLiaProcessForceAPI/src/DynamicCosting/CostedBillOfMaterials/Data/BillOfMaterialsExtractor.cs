
/*
 * Prepares a BillOfMaterials for one code, given directly or resolved from an item and revision
 * code, and then fills it on demand. Extract takes either a static or a dynamic path and marks the
 * extractor as done afterwards.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class BillOfMaterialsExtractor
    {
        public BillOfMaterials Data { get; set; }

        public bool IsExtracted { get; set; }

        private string Token = "";
        private string Code = "";

        public BillOfMaterialsExtractor(string token, string code)
        {
           
            this.Token = token;
            this.Code = code;

            this.Data = new BillOfMaterials();
            this.Data.Code = Code;
            IsExtracted = false;
        }
        
        public BillOfMaterialsExtractor(string token, string itemCode, string revisionCode)
        {
           
            this.Token = token;
            // The code is resolved with the token first, so Data.Code gets the resolved value
            // rather than the item code.
            this.Code = GetCode(Token, itemCode, revisionCode);

            this.Data = new BillOfMaterials();
            this.Data.Code = Code;
            IsExtracted = false;
        }
        
        public void Extract(string costCategoryCode, bool isDynamic)
        {
            if(!isDynamic)
            {
                // When GetStaticData returns false, this falls back to the same GetData then
                // GetResources sequence that the dynamic branch uses.
                if (!GetStaticData(costCategoryCode))
                {
                    GetData(costCategoryCode);
                    GetResources();
                }
            }
            else
            {
                GetData(costCategoryCode);
                GetResources();
            }
            
            // This is set after either branch returns.
            IsExtracted = true;
        }
    }
}
