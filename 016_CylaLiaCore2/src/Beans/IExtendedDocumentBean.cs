using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// This interface has the same system fields as IDocumentBean but comes from IExtendedUDO, so
    /// it adds RecalcFormulas and cannot be used where an IDocumentBean is expected; the two must
    /// be kept matching by hand.
    /// </summary>
    public interface IExtendedDocumentBean : IExtendedUDO
    {
        /// <summary>
        /// <para>Default system UDOField for Documents (Document Key)</para>
        /// </summary>
        int DocEntry { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Document Number)</para>
        /// </summary>
        int DocNum { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Period)</para>
        /// </summary>
        int Period { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Instance)</para>
        /// </summary>
        int Instance { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Series)</para>
        /// </summary>
        int Series { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Handwritten)</para>
        /// </summary>
        BoYesNoEnum Handwrtten { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Cancelled)</para>
        /// </summary>
        BoYesNoEnum Canceled { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Documents (UDO Code)</para>
        /// </summary>
        string Object { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Log Entry)</para>
        /// </summary>
        int? LogInst { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Created by)</para>
        /// </summary>
        int UserSign { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Transfered)</para>
        /// </summary>
        BoYesNoEnum Transfered { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Status)</para>
        /// </summary>
        BoStatus Status { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Created date)</para>
        /// </summary>
        DateTime? CreateDate { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Created time)</para>
        /// </summary>
        DateTime? CreateTime { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Last date of update)</para>
        /// </summary>
        DateTime? UpdateDate { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Last time of update)</para>
        /// </summary>
        DateTime? UpdateTime { get; }
        /// <summary>
        /// <para>Default system UDOField for Documents (Data origine )</para>
        /// </summary> 
        string DataSource { get; }
        /// <summary>
        /// Works the same way as IDocumentBean.SetDefaultSeries.
        /// </summary>
        void SetDefaultSeries();
    }
}
