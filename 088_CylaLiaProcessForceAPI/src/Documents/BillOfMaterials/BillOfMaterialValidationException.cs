/*
 * Exception for bill of materials validation failures; it passes its message and a fixed
 * "CT_PF_OBOMCode" argument to the UDOException constructor.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    public class BillOfMaterialValidationException : UDOException
    {
        public BillOfMaterialValidationException(string message) : base(message, "CT_PF_OBOMCode") { }
    }
}
