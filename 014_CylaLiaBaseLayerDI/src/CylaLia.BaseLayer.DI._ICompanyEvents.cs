/*
 * Declares one callback that reports progress as a current value against a maximum.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;

	[SAP]
	public interface _ICompanyEvents: IDisposable, IBaseSap
	{
		#region property accessors
		#endregion
		void ProgressIndicator(int MaxValue, int CurrentValue);
	}
}
