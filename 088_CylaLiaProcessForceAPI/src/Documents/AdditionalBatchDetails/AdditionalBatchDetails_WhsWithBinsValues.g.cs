using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.Core;
using CylaLia.Core.UI;
using CylaLia.Core.UI.Forms;
using PostSharp.Patterns.Diagnostics.Formatters;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;
namespace  CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    using CT = CylaLia.Core;
    using CylaLia.ProcessForce.API;
    using CylaLia.ProcessForce.API.Documents;
	using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
	using PostSharp.Aspects;
	using PostSharp.Serialization;
	
    #pragma warning disable
    internal partial class AdditionalBatchDetails
    {
		internal partial class WhsWithBinsValues {
            [Log]
			internal WhsWithBinsValues(int lineNum, double availableWhs, double onHandWhs, double commitedWhs, double onPicksWhs)
			{
				this.lineNum = lineNum;
				this.availableWhs = availableWhs;
				this.onHandWhs = onHandWhs;
				this.commitedWhs = commitedWhs;
				this.onPicksWhs = onPicksWhs;
				availableBins = 0;
				onHandBins = 0;
				commitedBins = 0;
				onPicksBins = 0;
				binsCounter = 0;
			}
		}
     }
     #pragma warning restore
} 
