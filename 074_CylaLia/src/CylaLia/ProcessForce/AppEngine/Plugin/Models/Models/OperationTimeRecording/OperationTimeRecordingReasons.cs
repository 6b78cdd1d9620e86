/*
 * Holds one reason line under a time recording line: a reason type and code, remarks and a
 * nullable quantity, keyed by read-only U_LineNum. Clone returns a shallow copy. Because the
 * fields declared here are strings or values, the copy's own fields change independently of the
 * original's.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.OperationTimeRecording
{
	public class OperationTimeRecordingReasons : AppEngineUdo, ICloneable
	{
		public string U_ReasonType { get; set; }

		public string U_ReasonCode { get; set; }

		public string U_Remarks { get; set; }

		public Double? U_Qty { get; set; }

		[ReadOnly(true)]
		[Key]
		public int U_LineNum { get; set; }

		object ICloneable.Clone()
		{
			return base.MemberwiseClone();
		}

		public OperationTimeRecordingReasons Clone()
		{
			return (OperationTimeRecordingReasons)base.MemberwiseClone();
		}
	}
}
