/*
 * Models a packaging instruction header and its detail lines on AppEngineUdo. The header,
 * PackagingInstruction, is keyed by Code and holds a List of PackagingInstructionDetails. Each
 * detail line is keyed by U_LineNum and carries the header Code as a read-only field. U_IsSU,
 * U_ContainerId, U_PackRule and U_Description appear on both the header and the line.
 */
using CylaLia.AppEngine.Base.Infrastructure.Attributes;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using CylaLia.Core2;

namespace CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard
{
    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelPackagingInstructionDetailsName)]
    public class PackagingInstruction : AppEngineUdo, ICloneable
    {
        #region Key

        [Key, DataRow("Code", DataColumnType.CodeField)]
        [ReadOnly(true)]
        public string Code { get; set; }

        #endregion

        #region Fields

        [DataRow("DocEntry", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.View)]
        [ReadOnly(true)]
        public int DocEntry { get; set; }

        [DataRow("U_IsSU")]
        public string U_IsSU { get; set; }

        [DataRow("U_ContainerId")]
        public string U_ContainerId { get; set; }

        [DataRow("U_MaxPackSize")]
        public double? U_MaxPackSize { get; set; }

        [DataRow("U_PackRule")]
        public string U_PackRule { get; set; }

        [DataRow("U_Description")]
        public string U_Description { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Carries no DataRow tag, unlike the tagged fields, and stays null until assigned. Clone
        /// copies only the reference, so a clone and its source share one list. Adding or removing
        /// a line through either one shows in both.
        /// </summary>
        public List<PackagingInstructionDetails> InstructionDetails { get; set; }

        #endregion
        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public PackagingInstruction Clone()
        {
            return (PackagingInstruction)MemberwiseClone();
        }

        #endregion
    }

    [ModelDescription(UDTKeys.AppEngineRegistrationCodePrefix + UDTKeys.ModelPackagingInstructionDetailsRowName)]
    public class PackagingInstructionDetails : AppEngineUdo, ICloneable
    {
        #region Lines

        /// <summary>
        /// Code here is a plain DataRow field, not the Key. The key of a line is U_LineNum below.
        /// </summary>
        [DataRow("Code")]
        [ReadOnly(true)]
        public string Code { get; set; }

        [DataRow("LineId")]
        [ReadOnly(true)]
        public int LineId { get; set; }

        /// <summary>
        /// U_Layer and U_Count are both nullable, so a missing value stays null rather than 0.
        /// U_Count is a double, so it can hold a fraction such as 2.5.
        /// </summary>
        [DataRow("U_Layer")]
        public int? U_Layer { get; set; }

        [DataRow("U_Count")]
        public double? U_Count { get; set; }

        [DataRow("U_IsSU")]
        public string U_IsSU { get; set; }

        [DataRow("U_ContainerId")]
        public string U_ContainerId { get; set; }

        [DataRow("U_OnDocument")]
        public string U_OnDocument { get; set; }

        [DataRow("U_PackRule")]
        public string U_PackRule { get; set; }

        [DataRow("U_Description")]
        public string U_Description { get; set; }

        #endregion

        #region Additonal keys

        /// <summary>
        /// The Key attribute sits on this property, which is tagged GridOnly and non-editable. As a
        /// plain int it is 0 until set.
        /// </summary>
        [Key]
        [DataRow("U_LineNum", DataColumnType.NonEditable, ColumnKind = DSVisibilityKind.GridOnly)]
        [ReadOnly(true)]
        public int U_LineNum { get; set; }

        #endregion
        #region ICloneable

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }

        public PackagingInstructionDetails Clone()
        {
            return (PackagingInstructionDetails)MemberwiseClone();
        }
        #endregion
    }
}
