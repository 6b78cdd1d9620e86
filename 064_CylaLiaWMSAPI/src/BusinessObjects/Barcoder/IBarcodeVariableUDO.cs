/*
 * One row of a barcode variable table; each row can enumerate its sibling rows. IsGlobalOutput and
 * PassToOutput are int flags, Type is stored as text, and Code and LineId are read-only.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.Barcoder
{
    using CylaLia.Core2.Beans;

    public interface IBarcodeVariableUDO : IUDOChildBean, IEnumerable<IBarcodeVariableUDO>
    {
        #region UDO properties
        string Code { get; }
        int LineId { get; }
        int U_LineNum { get; set; }        
        int Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string GS1Code { get; set; }
        string GS1Name { get; set; }
        int IsGlobalOutput { get; set; }
        int PassToOutput { get; set; }
        string Type { get; set; }

        #endregion
    }
}
