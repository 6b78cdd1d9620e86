/*
 * Declares installment lines chosen through SetCurrentLine. Each has a due date, percentage, Total
 * and TotalFC, dunning level and user fields. InstallmentId, LastDunningDate and PaymentOrdered
 * are read-only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
   [SAP]
   public interface Document_Installments : IDisposable, IBaseSap	{			
	UserFields UserFields {get;}
	int Count {get;}
	System.DateTime DueDate {get;set;}
	double Percentage {get;set;}
	double Total {get;set;}
	System.DateTime LastDunningDate {get;}
	int DunningLevel {get;set;}
	double TotalFC {get;set;}
	int InstallmentId {get;}
	BoYesNoEnum PaymentOrdered {get;}
	void Add();
	void Delete();
	void SetCurrentLine( int LineNum);
}
}
