using System;

namespace CylaLia.BaseLayer.DI
{
   /// <summary>
   /// Declares approval request lines chosen through SetCurrentLine. Only Remarks is writable,
   /// while the template id, name and update flag are read-only.
   /// </summary>
   [SAP]
   public interface Document_ApprovalRequests : IDisposable, IBaseSap	{			
	int Count {get;}
	int ApprovalTemplatesID {get;}
	string Remarks {get;set;}
	string ApprovalTemplatesName {get;}
	BoYesNoEnum ActiveForUpdate {get;}
	void SetCurrentLine( int LineNum);
}
}
