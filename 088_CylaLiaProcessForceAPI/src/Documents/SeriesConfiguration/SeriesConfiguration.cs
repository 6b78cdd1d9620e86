/*
 * Holds one manufacturing series configuration record as master data for the UDO code
 * CT_PF_MorSrsConf in table CT_PF_OMSC, built on UDOBean. Every property setter stores a value
 * only when it differs from the current one, and then raises that property's Changed event if a
 * handler is attached and RaiseEvents is set. Before an add, Validate checks both series ids, then
 * a code generated for the table is written into both Code and Name before the base add continues.
 * Before an update, only Validate runs, so Code and Name keep their stored values.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.SeriesConfiguration
{
	/// <summary>
	/// Class representing CT_PF_MorSrsConf - Manufacturing Series Configuration UDO
	/// </summary>
	[RequireLicence(RequiredLicenceType.Professional)]
	class SeriesConfiguration : UDOBean, ISeriesConfiguration
	{
		private string _code = String.Empty;
		/// <summary> 
		/// Code
		/// </summary>
		public string Code
		{
			get
			{
				return _code;
			}
			set
			{
				// Assigning the value already held does nothing, so handlers see real changes
				// only. While RaiseEvents is false the field still changes but no event fires.
				if (_code != value)
				{
					_code = value;
					// Handlers run synchronously inside the setter, after the field has been
					// updated, so they read the new value.
					if (CodeChanged != null && RaiseEvents)
						CodeChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when Code changes
		/// </summary>
		public event EventHandler CodeChanged;

		private string _name = String.Empty;
		/// <summary> 
		/// Name
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					_name = value;
					if (NameChanged != null && RaiseEvents)
						NameChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when Name changes
		/// </summary>
		public event EventHandler NameChanged;

		private int _docEntry;
		/// <summary> 
		/// DocEntry
		/// </summary>
		public int DocEntry
		{
			get
			{
				return _docEntry;
			}
			set
			{
				if (_docEntry != value)
				{
					_docEntry = value;
					if (DocEntryChanged != null && RaiseEvents)
						DocEntryChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when DocEntry changes
		/// </summary>
		public event EventHandler DocEntryChanged;

		private string _canceled = String.Empty;
		/// <summary> 
		/// Canceled
		/// </summary>
		public string Canceled
		{
			get
			{
				return _canceled;
			}
			set
			{
				if (_canceled != value)
				{
					_canceled = value;
					if (CanceledChanged != null && RaiseEvents)
						CanceledChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when Canceled changes
		/// </summary>
		public event EventHandler CanceledChanged;

		private string _object = String.Empty;
		/// <summary> 
		/// Object
		/// </summary>
		public string Object
		{
			get
			{
				return _object;
			}
			set
			{
				if (_object != value)
				{
					_object = value;
					if (ObjectChanged != null && RaiseEvents)
						ObjectChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when Object changes
		/// </summary>
		public event EventHandler ObjectChanged;

		private int _logInst;
		/// <summary> 
		/// LogInst
		/// </summary>
		public int LogInst
		{
			get
			{
				return _logInst;
			}
			set
			{
				if (_logInst != value)
				{
					_logInst = value;
					if (LogInstChanged != null && RaiseEvents)
						LogInstChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when LogInst changes
		/// </summary>
		public event EventHandler LogInstChanged;

		private int _userSign;
		/// <summary> 
		/// UserSign
		/// </summary>
		public int UserSign
		{
			get
			{
				return _userSign;
			}
			set
			{
				if (_userSign != value)
				{
					_userSign = value;
					if (UserSignChanged != null && RaiseEvents)
						UserSignChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when UserSign changes
		/// </summary>
		public event EventHandler UserSignChanged;

		private string _transfered = String.Empty;
		/// <summary> 
		/// Transfered
		/// </summary>
		public string Transfered
		{
			get
			{
				return _transfered;
			}
			set
			{
				if (_transfered != value)
				{
					_transfered = value;
					if (TransferedChanged != null && RaiseEvents)
						TransferedChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when Transfered changes
		/// </summary>
		public event EventHandler TransferedChanged;

		/// <summary>
		/// Evaluated once per instance at construction, so a new record carries the date it was
		/// created in memory until it is overwritten.
		/// </summary>
		private DateTime _createDate = DateTime.Today;
		/// <summary> 
		/// CreateDate
		/// </summary>
		public DateTime CreateDate
		{
			get
			{
				return _createDate;
			}
			set
			{
				if (_createDate != value)
				{
					_createDate = value;
					if (CreateDateChanged != null && RaiseEvents)
						CreateDateChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when CreateDate changes
		/// </summary>
		public event EventHandler CreateDateChanged;

		/// <summary>
		/// DateTime.Now is also taken at construction and keeps the full clock time, unlike the
		/// Today default of CreateDate.
		/// </summary>
		private DateTime _createTime = DateTime.Now;
		/// <summary> 
		/// CreateTime
		/// </summary>
		[TimeType]
		public DateTime CreateTime
		{
			get
			{
				return _createTime;
			}
			set
			{
				if (_createTime != value)
				{
					_createTime = value;
					if (CreateTimeChanged != null && RaiseEvents)
						CreateTimeChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when CreateTime changes
		/// </summary>
		public event EventHandler CreateTimeChanged;

		private DateTime _updateDate = DateTime.Today;
		/// <summary> 
		/// UpdateDate
		/// </summary>
		public DateTime UpdateDate
		{
			get
			{
				return _updateDate;
			}
			set
			{
				if (_updateDate != value)
				{
					_updateDate = value;
					if (UpdateDateChanged != null && RaiseEvents)
						UpdateDateChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when UpdateDate changes
		/// </summary>
		public event EventHandler UpdateDateChanged;

		private DateTime _updateTime = DateTime.Now;
		/// <summary> 
		/// UpdateTime
		/// </summary>
		[TimeType]
		public DateTime UpdateTime
		{
			get
			{
				return _updateTime;
			}
			set
			{
				if (_updateTime != value)
				{
					_updateTime = value;
					if (UpdateTimeChanged != null && RaiseEvents)
						UpdateTimeChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when UpdateTime changes
		/// </summary>
		public event EventHandler UpdateTimeChanged;

		private string _dataSource = String.Empty;
		/// <summary> 
		/// DataSource
		/// </summary>
		public string DataSource
		{
			get
			{
				return _dataSource;
			}
			set
			{
				if (_dataSource != value)
				{
					_dataSource = value;
					if (DataSourceChanged != null && RaiseEvents)
						DataSourceChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when DataSource changes
		/// </summary>
		public event EventHandler DataSourceChanged;

		/// <summary>
		/// Defaults to an empty string rather than null. Validate rejects it, so an instance whose
		/// series was never assigned cannot be added or updated.
		/// </summary>
		private string _u_ManOrderSeriesId = "";
		/// <summary> 
		/// Manufacturing Order Series
		/// </summary>
		public string U_ManOrderSeriesId
		{
			get
			{
				return _u_ManOrderSeriesId;
			}
			set
			{
				if (_u_ManOrderSeriesId != value)
				{
					_u_ManOrderSeriesId = value;
					if (U_ManOrderSeriesIdChanged != null && RaiseEvents)
						U_ManOrderSeriesIdChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when U_ManOrderSeriesId changes
		/// </summary>
		public event EventHandler U_ManOrderSeriesIdChanged;

		private string _u_ProdOrderSeriesId = "";
		/// <summary> 
		/// Production Order Series
		/// </summary>
		public string U_ProdOrderSeriesId
		{
			get
			{
				return _u_ProdOrderSeriesId;
			}
			set
			{
				if (_u_ProdOrderSeriesId != value)
				{
					_u_ProdOrderSeriesId = value;
					if (U_ProdOrderSeriesIdChanged != null && RaiseEvents)
						U_ProdOrderSeriesIdChanged(this, EventArgs.Empty);

				}
			}
		}
		/// <summary>
		/// Raised when U_ProdOrderSeriesId changes
		/// </summary>
		public event EventHandler U_ProdOrderSeriesIdChanged;

		/// <summary>
		/// Fixes the UDO identity this bean is saved under: master-data type, UDO code and table
		/// name. The child and dynamic-field dictionaries start empty, and a capacity of 1 is only
		/// their initial size.
		/// </summary>
		public SeriesConfiguration()
		{
			DocumentType = UDOTypes.MasterData;
			UDOCode = "CT_PF_MorSrsConf";
			TableName = "CT_PF_OMSC";
			Childs = new System.Collections.Generic.Dictionary<string, ChildBeans>(1);
			ChildDictionary = new System.Collections.Generic.Dictionary<string, string>(1);
			List_DynamicFields = new System.Collections.Generic.Dictionary<string, string>(1);
		}

		/// <summary>
		/// Validation runs before a code is generated, so a record with bad series ids fails
		/// without requesting a code.
		/// </summary>
		protected override bool BeforeAdd()
		{
			Validate();

			// The generator is keyed by the same table name the constructor sets. Token is passed
			// through to it unchanged.
			var codeGenerator = new CodeGenerator("CT_PF_OMSC");
			string code = codeGenerator.GenerateCode(Token);
			// A null or empty generated code aborts the add with a translated UDOException instead
			// of saving a record without a key.
			if (string.IsNullOrEmpty(code))
			{
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_UDO_CodeNotDefined"), "CT_PF_TestPrp");
			}
			// Any Code or Name the caller set is overwritten, and both end up equal. With
			// RaiseEvents on, this fires CodeChanged and NameChanged.
			Code = code;
			Name = code;
			return base.BeforeAdd();
		}

		/// <summary>
		/// No code is generated here, so an update keeps the existing Code and Name and only
		/// re-checks the series ids.
		/// </summary>
		protected override bool BeforeUpdate()
		{
			Validate();
			return base.BeforeUpdate();
		}

		/// <summary>
		/// Checks the manufacturing series first and the production series second, each against the
		/// same rules. The first failure throws, so when both are bad only the manufacturing error
		/// is reported. Both messages are translated and tagged with UDOCode.
		/// </summary>
		private void Validate()
		{
			if (string.IsNullOrEmpty(this.U_ManOrderSeriesId))
			{
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderSeriesConfiguration_UDO_ManOrderSeriesIsMissingError"), UDOCode);
			}
			else
			{
				// The bare catch also catches the UDOException thrown for values of zero or below
				// and rethrows one with the same message. It turns parse failures into that
				// message as well: "abc" gives a FormatException and "99999999999" an
				// OverflowException, and both end as the invalid-series error.
				try
				{
					// Examples: "12" becomes 12 and passes, "0" and "-3" are rejected, and " 7 "
					// passes because Convert.ToInt32 accepts surrounding whitespace. A string of
					// only spaces is not empty, so it fails here as invalid rather than as
					// missing.
					if (Convert.ToInt32(U_ManOrderSeriesId) <= 0)
					{
						throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderSeriesConfiguration_UDO_ManOrderSeriesIsInvalidError"), UDOCode);
					}
				}
				catch
				{
					throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderSeriesConfiguration_UDO_ManOrderSeriesIsInvalidError"), UDOCode);
				}
			}

			// The same rules apply to the production order series: empty gives the missing error,
			// while non-numeric, overflowing, zero or negative values give the invalid error.
			if (string.IsNullOrEmpty(this.U_ProdOrderSeriesId))
			{
				throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderSeriesConfiguration_UDO_ProdOrderSeriesIsMissingError"), UDOCode);
			}
			else
			{
				try
				{
					if (Convert.ToInt32(U_ProdOrderSeriesId) <= 0)
					{
						throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderSeriesConfiguration_UDO_ProdOrderSeriesIsInvalidError"), UDOCode);
					}
				}
				catch
				{
					throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderSeriesConfiguration_UDO_ProdOrderSeriesIsInvalidError"), UDOCode);
				}
			}
		}
	}
}
