/*
 * Declares a bank statement service whose signatures chain together. AddBankStatement takes a
 * BankStatement and returns BankStatementParams, which GetBankStatement and DeleteBankStatement
 * accept. GetBankStatementList turns a BankStatementsFilter into a BankStatementsParams collection
 * of such keys.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Members count up from 0, so bssBankStatementsFilter is 4.
    /// </summary>
    public enum BankStatementsServiceDataInterfaces
	{
		bssBankStatements = 0,
		bssBankStatement,
		bssBankStatementsParams,
		bssBankStatementParams,
		bssBankStatementsFilter,
	} 
    
    [SAP]
    public interface BankStatementsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(BankStatementsServiceDataInterfaces enumMSDI);
        
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        BankStatementParams AddBankStatement(BankStatement pIBankStatement);
        
        void UpdateBankStatement(BankStatement pIBankStatement);
        
        void DeleteBankStatement(BankStatementParams pIBankStatementParams);
        
        BankStatement GetBankStatement(BankStatementParams pIBankStatementParams);
        
        BankStatementsParams GetBankStatementList(BankStatementsFilter pIBankStatementsFilter);
    }
}
