/*
 * Declares relation rows under a manufacturing order routing operation, with their own object
 * code, holding a base line and U_POprLine, and enumerable as a sequence of their own type. The
 * attribute is written with its full Attribute suffix, which in C# names the same attribute.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBeanAttribute(Parent = nameof(IManufacturingOrderRoutingOperations), ObjectCode = "CT_PF_MOR20_CODE")]
    public interface IManufacturingOrderRoutingOperationRelations
    : IUDOChildBean, IEnumerable<IManufacturingOrderRoutingOperationRelations>, System.Collections.IEnumerable
    {
        [AppEnginePropertyIgnore]
        int DocEntry { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        int VisOrder { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        /// <summary>
        /// Unlike the other child rows, ParentKey is a string literal naming U_LineNum, not the
        /// property's own name, so the compiler does not check it.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 1, ParentKey = "U_LineNum")]
        int U_BaseLine { get; set; }

        int U_POprLine { get; set; }
    }
}
