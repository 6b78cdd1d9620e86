/*
 * Describes how distribution-rule dimensions map onto SAP Business One UI grid or matrix columns.
 * IDimension is one column and IDimensions groups columns by number for one grid.
 * IDistributionRules keys those groups by string and loads from a UDO bean.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;


using SAPbouiCOM;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.DistributionRules
{
    public interface IDimension
    {
        string TableColumnCode {get;}
        string MatrixColumnCode { get; set; }
        string MatrixColumnName { get;}
        /// <summary>
        /// Column type and linked object use SAP UI API enums, while IsActive uses the DI API
        /// yes/no enum.
        /// </summary>
        BoFormItemTypes MatrixColumnType { get;}
        BoLinkedObject MatrixColumnLinkedObjectCode { get;}
        string MatrixColumnCFLCode { get; set; }
        string MatrixColumnUDSUID  { get; set; }

        BoYesNoEnum  IsActive  {  get; set; }
        string Description { get; set; }
        

    }

    public interface IDimensions
    {
        bool MatixStyle { get; set; }
        string GridUid { get; set; }


        /// <summary>
        /// The dictionary cannot be replaced through this interface, but anyone holding it can
        /// still add or remove entries.
        /// </summary>
        Dictionary<int, IDimension> DimensionsList { get;}
        IDimension UDSColumn { get;}
        int DimensionNumber { get;}

    }
    public interface IDistributionRules
    {
        Dictionary<string, IDimensions> ChildBeansList { get;  }
        void LoadUdoObject(IUDOBean udoObject);

    }
}
