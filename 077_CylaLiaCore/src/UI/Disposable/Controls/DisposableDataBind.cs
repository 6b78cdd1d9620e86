/*
 * Wraps a SAPbouiCOM DataBind in the DisposableBase hierarchy. Each property read and method call
 * casts OriginalComObject back to SAPbouiCOM.DataBind and forwards to it. A wrapped object of
 * another type makes the as-cast yield null, so the call throws.
 */
using CylaLia.Core.UI.Disposable.Base;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.Core.UI.Disposable.Controls
{
    /// <summary>
    /// Excludes this class from the PostSharp Log aspect even when logging is applied at a wider
    /// level.
    /// </summary>
    [Log(AttributeExclude = true, AttributePriority = 100)]
    public class DisposableDataBind : DisposableBase
    {
        public string Alias { get { return (OriginalComObject as SAPbouiCOM.DataBind).Alias; } }

        public bool DataBound { get { return (OriginalComObject as SAPbouiCOM.DataBind).DataBound; } }

        public string TableName { get { return (OriginalComObject as SAPbouiCOM.DataBind).TableName; } }

        public DisposableDataBind(SAPbouiCOM.DataBind dataBind, IDisposableBase parentControl)
            : base(dataBind, parentControl)
        {
        }

        public void Bind(string UID, string columnUid)
        {
            (OriginalComObject as SAPbouiCOM.DataBind).Bind(UID, columnUid);
        }

        /// <summary>
        /// The defaults are forwarded unchanged, so calling SetBound() with no arguments passes
        /// false and two empty strings to the COM call.
        /// </summary>
        public void SetBound(bool Bound = false, string TableName = "", string Alias = "")
        {
            (OriginalComObject as SAPbouiCOM.DataBind).SetBound(Bound, TableName, Alias);
        }

        public void UnBind()
        {
            (OriginalComObject as SAPbouiCOM.DataBind).UnBind();
        }
    }
}
