using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// Document-type UDO bean; DocEntry, Period, Instance and the audit fields are read-only here,
    /// while DocNum and Series can be set.
    /// </summary>
    public interface IDocumentBean : IUDOBean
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
        /// Sets Series to the default series, which is normally done before Add so the document
        /// number is taken from it.
        /// </summary>
        void SetDefaultSeries();
    }
}
