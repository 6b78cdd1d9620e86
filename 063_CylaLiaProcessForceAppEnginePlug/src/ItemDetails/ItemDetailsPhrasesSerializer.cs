/*
 * Copies data both ways between the API child object IItemDetailsPhrases and the plugin model
 * ItemDetailsPhrases. ToModel reads every column, U_LineNum included, into a new model and then
 * calls the base class's UDFsToModel. Update, FillNew and FillNewExtended go the other way. Each
 * writes a model column onto the child only when the model holds a value, so a null leaves the
 * child's current value in place, and each ends with UDFsToUdo. Of the three, only FillNewExtended
 * writes U_LineNum, and it does so before the other columns.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    
    /// <summary>
    /// Serializer class for UDO child bean ItemDetailsPhrases.
    /// </summary>
    public class ItemDetailsPhrasesSerializer : ProcessForceUdoChildBeanSerializer<ItemDetailsPhrases, IItemDetailsPhrases>
    {
        
        /// <summary>
        /// Builds a new model on every call, so edits to the returned model reach the child only
        /// through Update or one of the FillNew methods.
        /// </summary>
        public override ItemDetailsPhrases ToModel(IItemDetailsPhrases udoChild)
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            
            // The model holds the dates as nullable values, which is why the write-back methods
            // test them for null and unwrap them with .Value.
            var model = new ItemDetailsPhrases
            {
                U_PhCode =  udoChild.U_PhCode,
                U_FromDate =  udoChild.U_FromDate,
                U_ToDate =  udoChild.U_ToDate,
                U_AddDate =  udoChild.U_AddDate,
                U_UpdateDate =  udoChild.U_UpdateDate,
                U_ProdOrders =  udoChild.U_ProdOrders,
                U_ShipDoc =  udoChild.U_ShipDoc,
                U_PickLists =  udoChild.U_PickLists,
                U_MSDS =  udoChild.U_MSDS,
                U_PurOrders =  udoChild.U_PurOrders,
                U_Returns =  udoChild.U_Returns,
                U_Other =  udoChild.U_Other,
                U_LineNum = udoChild.U_LineNum,
            };
            // Runs after the fixed columns are set, so the model passed to UDFsToModel already
            // carries them.
            UDFsToModel(udoChild, model);
            return model;
        }
        
        /// <summary>
        /// Partial update: each column is written only when the model's value is non-null. Example:
        /// a model with U_PhCode set and U_MSDS null changes the code and leaves the child's U_MSDS
        /// as it was. A null therefore cannot clear a column here, and U_LineNum is never written
        /// by this method.
        /// </summary>
        public override IItemDetailsPhrases Update(IItemDetailsPhrases udoChild, ItemDetailsPhrases model )
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            if(model.U_PhCode != null) {
                udoChild.U_PhCode = model.U_PhCode;
            }
            // .Value is read only inside the null check, so it cannot throw
            // InvalidOperationException for a missing date.
            if(model.U_FromDate != null) {
                udoChild.U_FromDate =  model.U_FromDate.Value;
            }
            if(model.U_ToDate != null) {
                udoChild.U_ToDate =  model.U_ToDate.Value;
            }
            if(model.U_AddDate != null) {
                udoChild.U_AddDate =  model.U_AddDate.Value;
            }
            if(model.U_UpdateDate != null) {
                udoChild.U_UpdateDate =  model.U_UpdateDate.Value;
            }
            if(model.U_ProdOrders != null) {
                udoChild.U_ProdOrders = model.U_ProdOrders;
            }
            if(model.U_ShipDoc != null) {
                udoChild.U_ShipDoc = model.U_ShipDoc;
            }
            if(model.U_PickLists != null) {
                udoChild.U_PickLists = model.U_PickLists;
            }
            if(model.U_MSDS != null) {
                udoChild.U_MSDS = model.U_MSDS;
            }
            if(model.U_PurOrders != null) {
                udoChild.U_PurOrders = model.U_PurOrders;
            }
            if(model.U_Returns != null) {
                udoChild.U_Returns = model.U_Returns;
            }
            if(model.U_Other != null) {
                udoChild.U_Other = model.U_Other;
            }
            // Runs after all fixed columns, with the same true argument that FillNew and
            // FillNewExtended pass.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Makes the same null-guarded, column-by-column writes as Update, for a child being filled
        /// for the first time. Columns left null in the model keep whatever the child already
        /// holds.
        /// </summary>
        public override IItemDetailsPhrases FillNew(IItemDetailsPhrases udoChild, ItemDetailsPhrases model) {
                        var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
if(model.U_PhCode != null) {
                udoChild.U_PhCode = model.U_PhCode;
            }
            if(model.U_FromDate != null) {
                udoChild.U_FromDate =  model.U_FromDate.Value;
            }
            if(model.U_ToDate != null) {
                udoChild.U_ToDate =  model.U_ToDate.Value;
            }
            if(model.U_AddDate != null) {
                udoChild.U_AddDate =  model.U_AddDate.Value;
            }
            if(model.U_UpdateDate != null) {
                udoChild.U_UpdateDate =  model.U_UpdateDate.Value;
            }
            if(model.U_ProdOrders != null) {
                udoChild.U_ProdOrders = model.U_ProdOrders;
            }
            if(model.U_ShipDoc != null) {
                udoChild.U_ShipDoc = model.U_ShipDoc;
            }
            if(model.U_PickLists != null) {
                udoChild.U_PickLists = model.U_PickLists;
            }
            if(model.U_MSDS != null) {
                udoChild.U_MSDS = model.U_MSDS;
            }
            if(model.U_PurOrders != null) {
                udoChild.U_PurOrders = model.U_PurOrders;
            }
            if(model.U_Returns != null) {
                udoChild.U_Returns = model.U_Returns;
            }
            if(model.U_Other != null) {
                udoChild.U_Other = model.U_Other;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Protected variant that callers reach through the base class. Apart from its first write,
        /// its body matches FillNew.
        /// </summary>
        protected override IItemDetailsPhrases FillNewExtended(IItemDetailsPhrases udoChild, ItemDetailsPhrases model) {
                        var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
                                    // U_LineNum is written through the string indexer with no null
                                    // check, before any other column, so the model's value always
                                    // reaches the child.
                                    udoChild["U_LineNum"] = model.U_LineNum;            		if(model.U_PhCode != null) {
                udoChild.U_PhCode = model.U_PhCode;
            }
            if(model.U_FromDate != null) {
                udoChild.U_FromDate =  model.U_FromDate.Value;
            }
            if(model.U_ToDate != null) {
                udoChild.U_ToDate =  model.U_ToDate.Value;
            }
            if(model.U_AddDate != null) {
                udoChild.U_AddDate =  model.U_AddDate.Value;
            }
            if(model.U_UpdateDate != null) {
                udoChild.U_UpdateDate =  model.U_UpdateDate.Value;
            }
            if(model.U_ProdOrders != null) {
                udoChild.U_ProdOrders = model.U_ProdOrders;
            }
            if(model.U_ShipDoc != null) {
                udoChild.U_ShipDoc = model.U_ShipDoc;
            }
            if(model.U_PickLists != null) {
                udoChild.U_PickLists = model.U_PickLists;
            }
            if(model.U_MSDS != null) {
                udoChild.U_MSDS = model.U_MSDS;
            }
            if(model.U_PurOrders != null) {
                udoChild.U_PurOrders = model.U_PurOrders;
            }
            if(model.U_Returns != null) {
                udoChild.U_Returns = model.U_Returns;
            }
            if(model.U_Other != null) {
                udoChild.U_Other = model.U_Other;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
