/*
 * Builds a translated error message naming a manufacturing order component with a routing
 * operation problem, and gives the next operation sequence number by stepping the previous one by
 * ten.
 */
using System.Threading.Tasks;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Services;
using SAPbobsCOM;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, CylaLia.ProcessForce.Scheduling.Task.IManufacturingOrderTask, IDoc
    {
        /// <summary>
        /// Maps the component type to a translation key, translates that key into a module name,
        /// then fills the routing operation error template with it, the item code, base line and
        /// BOM item code.
        /// </summary>
        private string BuildErrorMessage(ManufacturingComponentType componentType, string itemCode, int baseLine, string bomItemCode)
        {
            // Stays empty for any component type other than the four cases below.
            string moduleType = string.Empty;
            switch (componentType)
            {
                case ManufacturingComponentType.Item:
                    moduleType = "CT_PF_BOM_MOR_Item";
                    break;
                case ManufacturingComponentType.Cooproduct:
                    moduleType = "CT_PF_BOM_MOR_Coproduct";
                    break;
                case ManufacturingComponentType.Scrap:
                    moduleType = "CT_PF_BOM_MOR_Scrap";
                    break;
                case ManufacturingComponentType.Phantom:
                    moduleType = "CT_PF_BOM_MOR_Phantom";
                    break;
            }
            return CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_MOR_RoutingsOperationEror", CylaLia.Core.Translations.Translation.GetTranslatedMessage(moduleType), itemCode, baseLine, bomItemCode);
        }
        private int GetOperationsSequenceNumber()
        {
           // Steps by ten, so 20 gives 30. The previous value is only read here, never advanced.
           return previousOperationsSequenceNumber + 10;
        }
    }
}
