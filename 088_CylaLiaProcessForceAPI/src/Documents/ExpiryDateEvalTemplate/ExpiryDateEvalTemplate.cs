/*
 * Exposes one record of the object code and table set in the constructor, built on UDOBean. Each
 * string property reads and writes the inherited FieldDictionary entry whose key is the column
 * name.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.ExpiryDateEvalTemplate
{
	[RequireLicence(RequiredLicenceType.ProductionPlanning)]
	internal class ExpiryDateEvalTemplate : UDOBean, IExpiryDateEvalTemplate
	{
				/// <summary>
				/// A read throws InvalidCastException if the stored value is not a string, while a
				/// null value passes through the cast.
				/// </summary>
				public string Code
		{
			get
			{
				return (string)
				this.FieldDictionary["Code"].Value;
			}
			set
			{				this.FieldDictionary["Code"].Value = value;
			}
		}

		public string  U_TemplateName
		{
			get
			{
				return (string)
				this.FieldDictionary["U_TemplateName"].Value;
			}
			set
			{				this.FieldDictionary["U_TemplateName"].Value = value;
			}
		}

		public string  U_Remarks
		{
			get
			{
				return (string)
				this.FieldDictionary["U_Remarks"].Value;
			}
			set
			{				this.FieldDictionary["U_Remarks"].Value = value;
			}
		}

		public string  U_Template
		{
			get
			{
				return (string)
				this.FieldDictionary["U_Template"].Value;
			}
			set
			{				this.FieldDictionary["U_Template"].Value = value;
			}
		}

				 /// <summary>
				 /// A plain field, not kept in FieldDictionary, so it is not one of the record's
				 /// columns.
				 /// </summary>
				 public bool Generate;
		/// <summary>
		/// Percent-delimited tokens held as constants, which nothing in this class reads.
		/// </summary>
		public const string ClassificationSign = "%Class%";
		public const string CounterSign = "%Counter%";
		public const string DateSign = "%Date%";
		public const string ItemCodeSign = "%ItemCode%";
		public const string MORDNumSign = "%MORDN%";
		public const string PORDNumSign = "%PORDN%";
		/// <summary>
		/// A new bean begins with empty dynamic-field and child maps.
		/// </summary>
		public ExpiryDateEvalTemplate()
		{
		this.UDOCode = "CT_PF_EvalTemplate";
		this.TableName = "CT_PF_OEET";
		this.List_DynamicFields = new Dictionary<string, string>();
		this.ChildDictionary = new Dictionary<string, string>();
		this.Childs = new Dictionary<string, ChildBeans>();
		this.NewMechanism = true;
		}
	}
}
