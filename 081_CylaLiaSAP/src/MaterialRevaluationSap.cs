/*
 * Wraps a SAPbobsCOM MaterialRevaluation COM object behind the MaterialRevaluation interface, and
 * most properties read or write the held COM object directly. Lines, UserFields and Browser are
 * wrapped on first access and registered in the inherited disposables list, each with a delegate
 * that reads the child again from the COM object. Add, GetByKey, Update and Remove call the COM
 * method directly when TransactionManager reports a transaction for Token, otherwise inside
 * SingleExecutionWithoutTransaction; either way Execute then runs with the method's name.
 * DisposeImp releases the COM object and clears the reference.
 */
#pragma warning disable
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using System;
using System.Collections.Generic;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wrapper.Wraps(WrapperType = typeof (SAPbobsCOM.MaterialRevaluation))]
	internal class MaterialRevaluationSap : BaseCOMBridge, MaterialRevaluation, IDisposable, IBaseSap
	{
		/// <summary>
		/// The held COM object: SetOriginalSapObject replaces it and DisposeImp sets it to null.
		/// </summary>
		private SAPbobsCOM.MaterialRevaluation materialrevaluation;

		/// <summary>
		/// Backing store for Token, the key every TransactionManager call in this class is given.
		/// </summary>
		private string ocb;

		/// <summary>
		/// Stays null until Lines is first read, so the COM child is wrapped and registered once
		/// per instance.
		/// </summary>
		private MaterialRevaluation_lines lines;

		private UserFields userfields;

		private DataBrowser browser;

		public SAPbobsCOM.MaterialRevaluation OriginalSapObject {
			get { return materialrevaluation; }
			private set { materialrevaluation = value; }
		}

		/// <summary>
		/// The argument is stored unchecked; a null only fails later, with a NullReferenceException
		/// on the first member that uses it.
		/// </summary>
		public MaterialRevaluationSap (SAPbobsCOM.MaterialRevaluation __materialrevaluation)
		{
			materialrevaluation = __materialrevaluation;
		}

		public string Token {
			get { return ocb; }
			set { ocb = value; }
		}

		public MaterialRevaluation_lines Lines {
			get {
				if (lines == null) {
					lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.MaterialRevaluation_lines>(materialrevaluation.Lines, this);
					// The delegate reads the field when it is invoked, not now, so it returns the
					// Lines of whatever object SetOriginalSapObject has installed by then.
					disposables.Add(new DisposeDecriptor {BaseObject = lines, GetOriginSAPValueMethod = () => materialrevaluation.Lines, NameProperty = "Lines"});
				}

				return lines;
			}
		}

		public int DocNum {
			get { return materialrevaluation.DocNum; }
		}

		public DateTime DocDate {
			get { return materialrevaluation.DocDate; }
			set { materialrevaluation.DocDate = value; }
		}

		public string Reference1 {
			get { return materialrevaluation.Reference1; }
		}

		public string Reference2 {
			get { return materialrevaluation.Reference2; }
			set { materialrevaluation.Reference2 = value; }
		}

		public string Comments {
			get { return materialrevaluation.Comments; }
			set { materialrevaluation.Comments = value; }
		}

		public string JournalMemo {
			get { return materialrevaluation.JournalMemo; }
			set { materialrevaluation.JournalMemo = value; }
		}

		public DateTime DocTime {
			get { return materialrevaluation.DocTime; }
		}

		public int Series {
			get { return materialrevaluation.Series; }
			set { materialrevaluation.Series = value; }
		}

		public DateTime TaxDate {
			get { return materialrevaluation.TaxDate; }
			set { materialrevaluation.TaxDate = value; }
		}

		public UserFields UserFields {
			get {
				if (userfields == null) {
					userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UserFields>(materialrevaluation.UserFields, this);
					disposables.Add(new DisposeDecriptor {BaseObject = userfields, GetOriginSAPValueMethod = () => materialrevaluation.UserFields, NameProperty = "UserFields"});
				}

				return userfields;
			}
		}

		public DataBrowser Browser {
			get {
				if (browser == null) {
					browser = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DataBrowser>(materialrevaluation.Browser, this);
					disposables.Add(new DisposeDecriptor {BaseObject = browser, GetOriginSAPValueMethod = () => materialrevaluation.Browser, NameProperty = "Browser"});
				}

				return browser;
			}
		}

		public int DocEntry {
			get { return materialrevaluation.DocEntry; }
		}

		public DateTime CreationDate {
			get { return materialrevaluation.CreationDate; }
		}

		public DateTime UpdateDate {
			get { return materialrevaluation.UpdateDate; }
		}

		public int TransNum {
			get { return materialrevaluation.TransNum; }
		}

		public string RevalType {
			get { return materialrevaluation.RevalType; }
			set { materialrevaluation.RevalType = value; }
		}

		public string RevaluationIncomeAccount {
			get { return materialrevaluation.RevaluationIncomeAccount; }
			set { materialrevaluation.RevaluationIncomeAccount = value; }
		}

		public string RevaluationExpenseAccount {
			get { return materialrevaluation.RevaluationExpenseAccount; }
			set { materialrevaluation.RevaluationExpenseAccount = value; }
		}

		public string DataSource {
			get { return materialrevaluation.DataSource; }
		}

		public int UserSignature {
			get { return materialrevaluation.UserSignature; }
		}

		public BoYesNoEnum InflationRevaluation {
			// Each get and set converts between the interface's BoYesNoEnum and
			// SAPbobsCOM.BoYesNoEnum.
			get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(materialrevaluation.InflationRevaluation); }
			set { materialrevaluation.InflationRevaluation = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
		}

		public string CardCode {
			get { return materialrevaluation.CardCode; }
			set { materialrevaluation.CardCode = value; }
		}

		public string CardName {
			get { return materialrevaluation.CardName; }
			set { materialrevaluation.CardName = value; }
		}

		public int Add ()
		{
			// Both branches run the same body and return SAP's integer result unchanged; they
			// differ only in whether SingleExecutionWithoutTransaction wraps the call. Execute
			// runs whatever that result is.
			if (TransactionManager.InTransaction(Token)) {
				int _cmp = materialrevaluation.Add();
				Execute(OriginalSapObject, nameof(Add));
				return _cmp;
			}

			return TransactionManager.SingleExecutionWithoutTransaction(() => {
				int _cmp = materialrevaluation.Add();
				Execute(OriginalSapObject, nameof(Add));
				return _cmp;
			}, Token);
		}

		/// <summary>
		/// Returns the COM object's bool unchanged, after Execute has run, on either path.
		/// </summary>
		public bool GetByKey (int AbsEntry)
		{
			if (TransactionManager.InTransaction(Token)) {
				bool _cmp = materialrevaluation.GetByKey(AbsEntry);
				Execute(OriginalSapObject, nameof(GetByKey));
				return _cmp;
			}

			return TransactionManager.SingleExecutionWithoutTransaction(() => {
				bool _cmp = materialrevaluation.GetByKey(AbsEntry);
				Execute(OriginalSapObject, nameof(GetByKey));
				return _cmp;
			}, Token);
		}

		/// <summary>
		/// FileName is passed by ref so the COM call can change the caller's string; no transaction
		/// check is made.
		/// </summary>
		public void SaveXML (ref string FileName)
		{
			materialrevaluation.SaveXML(ref FileName);
			Execute(OriginalSapObject, nameof(SaveXML));
		}

		public int Update ()
		{
			if (TransactionManager.InTransaction(Token)) {
				int _cmp = materialrevaluation.Update();
				Execute(OriginalSapObject, nameof(Update));
				return _cmp;
			}

			return TransactionManager.SingleExecutionWithoutTransaction(() => {
				int _cmp = materialrevaluation.Update();
				Execute(OriginalSapObject, nameof(Update));
				return _cmp;
			}, Token);
		}

		/// <summary>
		/// Cancel and Close return the COM result with no transaction handling and no Execute call,
		/// unlike Add or Remove.
		/// </summary>
		public int Cancel ()
		{
			return materialrevaluation.Cancel();
		}

		public int Close ()
		{
			return materialrevaluation.Close();
		}

		public int Remove ()
		{
			if (TransactionManager.InTransaction(Token)) {
				int _cmp = materialrevaluation.Remove();
				Execute(OriginalSapObject, nameof(Remove));
				return _cmp;
			}

			return TransactionManager.SingleExecutionWithoutTransaction(() => {
				int _cmp = materialrevaluation.Remove();
				Execute(OriginalSapObject, nameof(Remove));
				return _cmp;
			}, Token);
		}

		/// <summary>
		/// Returns the COM object's XML directly, with no transaction check and no Execute call.
		/// </summary>
		public string GetAsXML ()
		{
			return materialrevaluation.GetAsXML();
		}

		public void SaveToFile (string FileName)
		{
			materialrevaluation.SaveToFile(FileName);
			Execute(OriginalSapObject, nameof(SaveToFile));
		}

		/// <summary>
		/// After this runs, any member that uses the COM object throws a NullReferenceException,
		/// including the delegates registered by the child getters.
		/// </summary>
		public override void DisposeImp ()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject ()
		{
			return materialrevaluation;
		}

		/// <summary>
		/// The dynamic cast defers the type check to run time, so an object of the wrong type fails
		/// at the assignment rather than at compile time.
		/// </summary>
		public override void SetOriginalSapObject (object newObject)
		{
			materialrevaluation = (dynamic) newObject;
		}
	}
}
#pragma warning restore
