/*
 * Forwards journal-entry properties and operations to the SAPbobsCOM object held in
 * journalentries, translating yes/no values between the CylaLia DI enum and the SAPbobsCOM enum.
 * Add and GetByKey check whether Token already has an open transaction: if so they call the COM
 * method directly, otherwise they wrap the same call in
 * TransactionManager.SingleExecutionWithoutTransaction. After each COM call, Execute receives
 * OriginalSapObject and the operation name.
 */
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.SAP
{
    using CylaLia.SAP;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.Connection.Transactions;
    using CylaLia.BaseLayer.DI;

    using System;
    using SBO = SAPbobsCOM;


    internal partial class JournalEntriesSap : BaseCOMBridge, JournalEntries
    {
		public BoYesNoEnum AdjustTransaction
		{
		get
		{
			return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(journalentries.AdjustTransaction);
		}
		set
		{
			try
			{
				// The generic argument selects the target enum, the reverse of the getter's
				// conversion.
				journalentries.AdjustTransaction = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);

			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
			}
		}
		}

		public int AttachmentEntry
		{
		get
		{
				return journalentries.AttachmentEntry;
		}
		set
		{
			try
			{
				journalentries.AttachmentEntry = value;

			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
			}
		}
		}

		public int Add()
		{
			try
			{
				// Inside an open transaction the call joins it; otherwise it runs as a single
				// execution.
				if(TransactionManager.InTransaction(Token))
				{
				var ret = journalentries.Add();
  Execute( OriginalSapObject,"Add");
				return ret;
				}
				else
				{
					return TransactionManager.SingleExecutionWithoutTransaction<int>(()=>{ var ret = journalentries.Add();
  Execute( OriginalSapObject,"Add");
				return ret;},Token);
				}

			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
			}
		}

		public Boolean GetByKey(int JdtNum)
		{
			try
			{
				int p = JdtNum;	
				if(TransactionManager.InTransaction(Token))
				{
				var ret = journalentries.GetByKey(p);
  Execute( OriginalSapObject,"GetByKey");
				return ret;
				}
				else
				{
					return TransactionManager.SingleExecutionWithoutTransaction<bool>(()=>{ var ret = journalentries.GetByKey(p);
  Execute( OriginalSapObject,"GetByKey");
				return ret;},Token);
				}

			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
			}
		}

		public void SaveXML( ref string FileName)
		{
			try
			{
			
  // FileName is passed by ref, so any value the COM call writes back reaches the caller.
  journalentries.SaveXML(ref FileName);
				Execute( OriginalSapObject,"SaveXML");
			}
			catch(Exception e)
			{
				throw;
			}
			finally
			{
			}
		}
    }
}
