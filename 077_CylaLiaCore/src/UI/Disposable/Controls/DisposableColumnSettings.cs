/*
 * Wraps an SAP Business One UI API column setting, so that reads and writes of the display type,
 * sum type and sum value go straight to the wrapped COM object. The base constructor receives that
 * COM object together with the parent column wrapper.
 */
using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableColumnSettings: DisposableBase
    {
        public SAPbouiCOM.BoColumnDisplayType DisplayType
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ColumnSetting).DisplayType;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.ColumnSetting).DisplayType = value;
            }
        }
        public SAPbouiCOM.BoColumnSumType SumType
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ColumnSetting).SumType;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.ColumnSetting).SumType = value;
            }
        }
        public string SumValue
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ColumnSetting).SumValue;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.ColumnSetting).SumValue = value;
            }
        }

        /// <summary>
        /// Each property casts OriginalComObject back to ColumnSetting with as. If the stored
        /// object were of another type, the cast would yield null and the access would throw
        /// NullReferenceException.
        /// </summary>
        public DisposableColumnSettings(SAPbouiCOM.ColumnSetting originalComObject, IDisposableBase parentColumn):base(originalComObject, parentColumn)
        {
        }
    }
}
