/*
 * Describes a link row of the manufacturing order wizard that ties the code in U_OrderRcmCode to a
 * base line number and a quantity. Its attribute names IManufacturingOrderWizardOrders as parent
 * by string and CT_PF_MOW22 as object code.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    [AppEngineUDOChildBeanAttribute(Parent = "IManufacturingOrderWizardOrders", ObjectCode = "CT_PF_MOW22")]
    public interface IManufacturingOrderWizardRcmsLinks : IUDOChildBean, IEnumerable<IManufacturingOrderWizardRcmsLinks>
    {
        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LineId
        {
            get;
        }

        [AppEnginePropertyIgnore]
        string Object
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LogInst
        {
            get;
        }

        string U_OrderRcmCode { get; set; }
        int U_BaseLineNum { get; set; }
        double U_Qty { get; set; }
    }
}
