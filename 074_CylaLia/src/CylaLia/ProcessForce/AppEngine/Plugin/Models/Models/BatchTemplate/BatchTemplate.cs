/*
 * Holds a batch template record keyed by Code. U_TemplateName is the only Required property, and
 * Name, DocEntry, Object, LogInst and UserSign are marked ReadOnly for consumers that honour the
 * attribute. Clone gives a shallow copy.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BatchTemplate
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;

    /// <summary>
    ///  Batch Template
    /// </summary>
    // ReSharper disable InconsistentNaming
    public class BatchTemplate : AppEngineUdo, ICloneable
    {
        #region []

        [Key]
        public string Code { get; set; }

        [ReadOnly(true)]
        public string Name { get; set; }

        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [ReadOnly(true)]
        public string Object { get; set; }

        [ReadOnly(true)]
        public int LogInst { get; set; }

        [ReadOnly(true)]
        public int UserSign { get; set; }

        /// <summary>
        /// During DataAnnotations validation, Required rejects null and, by default, an empty
        /// string, so an empty template name fails just as a missing one does.
        /// </summary>
        [Required]
        public string U_TemplateName { get; set; }

        public string U_Remarks { get; set; }

        public string U_Template { get; set; }

        public string U_DateFormat { get; set; }

        /// <summary>
        /// Nullable, so a template without a counter keeps null rather than 0; U_SuppCounter
        /// behaves the same way.
        /// </summary>
        public int? U_Counter { get; set; }

        public string U_SuppTemplate { get; set; }

        public string U_SuppDateFormat { get; set; }

        public int? U_SuppCounter { get; set; }

        #endregion

        #region C.O.R

        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        public new BatchTemplate Clone()
        {
            return (BatchTemplate)this.MemberwiseClone();
        }

        #endregion
    }

    // ReSharper restore InconsistentNaming
}
