using System;
using CylaLia.BaseLayer.DI;

namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// Master-data UDO bean keyed by Code; DocEntry and the audit fields are read-only, while Code,
    /// Name, Transfered and Canceled can be set.
    /// </summary>
    public interface IMasterDataBean:IUDOBean
    {
        /// <summary>
        /// <para>Default system UDOField for Master Data (Code)</para>
        /// </summary>
        string Code { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Name)</para>
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Document Key)</para>
        /// </summary>
        int DocEntry { get; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Created by)</para>
        /// </summary>
        int UserSign { get; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Transfered)</para>
        /// </summary>
        BoYesNoEnum Transfered { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Cancelled)</para>
        /// </summary>
        BoYesNoEnum Canceled { get; set; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Log Entry)</para>
        /// </summary>
        int? LogInst { get; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (UDO Code)</para>
        /// </summary>
        string Object { get; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Created date)</para>
        /// </summary>
        DateTime? CreateDate { get; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Created time)</para>
        /// </summary>
        DateTime? CreateTime { get; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Last date of update)</para>
        /// </summary>
        DateTime? UpdateDate { get; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Last time of update)</para>
        /// </summary>
        DateTime? UpdateTime { get; }
        /// <summary>
        /// <para>Default system UDOField for Master Data (Data origine )</para>
        /// </summary> 
        string DataSource { get; }
    }
}
