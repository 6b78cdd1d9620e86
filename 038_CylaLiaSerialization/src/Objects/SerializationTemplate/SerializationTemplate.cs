/*
 * Holds a template record and its two child row sets, attributes and pools, with every header
 * value read from and written to FieldDictionary. The base bean's lifecycle calls BeforeAdd,
 * BeforeUpdate and CanDelete. Adding renumbers attribute positions and then validates. Updating
 * first freezes a template already referenced by serial master data against added, changed or
 * removed child rows, then validates. Validation checks each filled attribute row against a map of
 * target fields built from the master data header table definitions.
 */
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Serialization.DBInstall.SerializationAttribute;
using CylaLia.Serialization.DBInstall.SerializationMasterData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Serialization.Objects.SerializationTemplate
{
	public class SerializationTemplate : UDOBean, ISerializationTemplate
	{
		public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
		public string Name { get => FieldDictionary["Name"].Value; set => FieldDictionary["Name"].Value = value; }
		public int DocEntry { get => FieldDictionary["DocEntry"].Value; }
		public string Canceled { get => FieldDictionary["Canceled"].Value; }
		public string Transfered { get => FieldDictionary["Transfered"].Value; }
		public string Object { get => FieldDictionary["Object"].Value; set => FieldDictionary["Object"].Value = value; }
		public int LogInst { get => FieldDictionary["LogInst"].Value; set => FieldDictionary["LogInst"].Value = value; }
		public int UserSign { get => FieldDictionary["UserSign"].Value; set => FieldDictionary["UserSign"].Value = value; }
		/// <summary>
		/// A null stored creation date or time reads as DateTime.MinValue instead of being unboxed
		/// from null.
		/// </summary>
		public DateTime CreateDate { get => FieldDictionary["CreateDate"].Value ?? DateTime.MinValue; set => FieldDictionary["CreateDate"].Value = value; }
		[TimeType]
		public DateTime CreateTime { get => FieldDictionary["CreateTime"].Value ?? DateTime.MinValue; set => FieldDictionary["CreateTime"].Value = value; }
		public DateTime UpdateDate { get => FieldDictionary["UpdateDate"].Value; set => FieldDictionary["UpdateDate"].Value = value; }
		[TimeType]
		public DateTime UpdateTime { get => FieldDictionary["UpdateTime"].Value; set => FieldDictionary["UpdateTime"].Value = value; }
		public string DataSource { get => FieldDictionary["DataSource"].Value; set => FieldDictionary["DataSource"].Value = value; }
		public string U_Active { get => FieldDictionary["U_Active"].Value; set => FieldDictionary["U_Active"].Value = value; }
		public string U_Remarks { get => FieldDictionary["U_Remarks"].Value; set => FieldDictionary["U_Remarks"].Value = value; }

		/// <summary>
		/// These flags are set from outside this class and are read only in BeforeUpdate, and only
		/// when the template is already used in serial master data.
		/// </summary>
		public bool AttributesDeleted { get; set; }
		public bool PoolsDeleted { get; set; }

		/// <summary>
		/// The getter runs a fresh lookup on every read, so CanDelete and BeforeUpdate each query
		/// the data again.
		/// </summary>
		public bool IsUsedInSerialMasterData { get => Tools.Tools.DataValidation.CheckIfTemplateIsUsedInSerialMasterData(Token, Code); }

		public SerializationTemplate()
		{
			// Childs must exist before the two child beans are added; each child receives this
			// template as its parent.
			Childs = new Dictionary<string, ChildBeans>();
			this.UDOCode = "CT_SR_Template";
			this.TableName = "CT_SR_OSTM";

			Childs.Add("Attributes", new SerializationTemplateAttribute(true, this));
			Childs.Add("Pools", new SerializationTemplatePool(true, this));

			// Maps child table names to the keys used in Childs, so both dictionaries must use the
			// same key names.
			ChildDictionary = new Dictionary<string, string>
			{
				{ "CT_SR_STM1", "Attributes" },
				{ "CT_SR_STM2", "Pools" },
			};
		}
		/// <summary>
		/// Exposes the current child bean, which validation and renumbering enumerate as rows.
		/// </summary>
		public ISerializationTemplateAttribute Attributes
		{
			get => Childs["Attributes"].CurrentChild as ISerializationTemplateAttribute;
			set => Childs["Attributes"].CurrentChild = (IUDOChildBean)value;
		}

		public ISerializationTemplatePool Pools
		{
			get => Childs["Pools"].CurrentChild as ISerializationTemplatePool;
			set => Childs["Pools"].CurrentChild = (IUDOChildBean)value;
		}

		protected override bool BeforeAdd()
		{
			// Renumbering runs before Validate, so on add the rows get positions 1..n in
			// enumeration order. BeforeUpdate does not renumber.
			UpdateAttributesPositions();
			Validate();
			return base.BeforeAdd();
		}
		public override bool CanDelete()
		{
			if (IsUsedInSerialMasterData)
				throw new UDOException("Template is already used in Serial Master Data and can't be deleted", this.UDOCode);
			// A template referenced by rules is also blocked, after the master data check.
			if (Tools.Tools.DataValidation.CheckIfTemplateIsUsedInRules(Token, this.Code))
				throw new UDOException("Template is already used in Rules and can't be deleted", this.UDOCode);
			return base.CanDelete();
		}
		protected override bool BeforeUpdate()
		{
			// For a used template, any new or edited filled row in either child set aborts the
			// update, as does a deletion flagged by the caller.
			if (IsUsedInSerialMasterData)
			{
				if (AttributesDeleted)
					throw new UDOException("Template already used in Serial Master Data. Attributes can't be removed from used Template", this.UDOCode);
				if (PoolsDeleted)
					throw new UDOException("Template already used in Serial Master Data. Pool can't be removed from used Template", this.UDOCode);
				foreach (ChildBeans templateAttribute in Attributes)
				{
					// Rows that are not filled are skipped, so blank rows never trigger the freeze
					// errors.
					if (templateAttribute.IsRowFilled())
					{
						if (templateAttribute.FieldDictionary.IsNewRow())
							throw new UDOException("Template already used in Serial Master Data. You can't add attributes to already used Templates", this.UDOCode);
						if (templateAttribute.FieldDictionary.HasChanges)
							throw new UDOException("Template already used in Serial Master Data. You can't change attributes in already used Templates", this.UDOCode);
					}
				}
				foreach (ChildBeans templatePool in Pools)
				{
					if (templatePool.IsRowFilled())
					{
						if (templatePool.FieldDictionary.IsNewRow())
							throw new UDOException("Template already used in Serial Master Data. You can't add pool to already used Templates", this.UDOCode);
						if (templatePool.FieldDictionary.HasChanges)
							throw new UDOException("Template already used in Serial Master Data. You can't change pool in already used Templates", this.UDOCode);
					}
				}
			}
			// Validation runs on every update, after the freeze checks have passed.
			Validate();
			return base.BeforeUpdate();
		}
		protected bool Validate()
		{
			// The target field map is built once per validation and then used for every row.
			var validSNFields = this.GetValidSNFields();
			// Two separate failures: no rows at all, or rows present but none filled.
			if (Attributes.Count == 0)
				throw new UDOException("At least one attribue needs to be specified in Template", this.UDOCode);
			if (!Attributes.Any(attr => (attr as SerializationTemplateAttribute).IsRowFilled()))
				throw new UDOException("At least one attribue needs to be specified in Template", this.UDOCode);
			// Rows with a blank target field are left out of the grouping; if two rows both target
			// the same field, the first group with more than one row throws.
			foreach (var tmpAG in Attributes.Where(a => !string.IsNullOrWhiteSpace(a.U_SNField)).GroupBy(a => a.U_SNField).Select(ag => new { SNField = ag.Key, ag }))
			{
				if (tmpAG.ag.ToList().Count() > 1)
					throw new UDOException("Field: '" + tmpAG.ag.First().U_SNField + "' occurs more than once.", this.UDOCode);
			}
			foreach (SerializationTemplateAttribute templateAttribute in Attributes)
			{
				if (templateAttribute.IsRowFilled())
				{
					// Keys carry the "U_" prefix added in GetValidSNFields, so U_SNField must hold
					// the prefixed name to match.
					if (!validSNFields.ContainsKey(templateAttribute.U_SNField))
						throw new UDOException("Incorrect Target Serial Number Field '" + templateAttribute.U_SNField + "' for attribute '" + templateAttribute.U_AttributeCode + "'", this.UDOCode);
					if (templateAttribute.U_DataType != validSNFields[templateAttribute.U_SNField].Type)
						throw new UDOException("Incompatible types between '" + templateAttribute.U_SNField + "' and choosed attribute '" + templateAttribute.U_AttributeCode + "'", this.UDOCode);
					// The range check is skipped when U_TrimFrom is 0 or less. For example,
					// TrimFrom 5 with TrimTo 3 throws.
					if (templateAttribute.U_TrimFrom > 0 && templateAttribute.U_TrimFrom > templateAttribute.U_TrimTo)
						throw new UDOException("Trim To can't be bigger or equal to Trim From for attribute '" + templateAttribute.U_AttributeCode + "'", this.UDOCode);
					if (templateAttribute.U_Length > 0)
					{
						if (templateAttribute.U_Length > validSNFields[templateAttribute.U_SNField].MaxLength)
							throw new UDOException($"Maximum length bigger than allowed '{validSNFields[templateAttribute.U_SNField].MaxLength}' for attribute '{templateAttribute.U_AttributeCode}'", this.UDOCode);
						// The trim range is inclusive: TrimFrom 2 to TrimTo 5 gives 4, so a
						// U_Length of 3 throws. With both values at 0 the result is 1, and any
						// positive length passes.
						var lengthAfterTrim = templateAttribute.U_TrimTo - templateAttribute.U_TrimFrom + 1;
						if (templateAttribute.U_Length < lengthAfterTrim)
							throw new UDOException("Length after trim can't be bigger than maximum length for attribute '" + templateAttribute.U_AttributeCode + "'", this.UDOCode);
					}
					// Default value length is checked only when the target field has the string
					// type code.
					if (!string.IsNullOrEmpty(templateAttribute.U_DefaultValue) && validSNFields[templateAttribute.U_SNField].Type == SerializationAttributeTable.AttributeType.S.ToString() && templateAttribute.U_DefaultValue.Length > validSNFields[templateAttribute.U_SNField].MaxLength)
						throw new UDOException($"Default value length bigger than allowed '{validSNFields[templateAttribute.U_SNField].MaxLength}' for attribute '{templateAttribute.U_AttributeCode}'", this.UDOCode);
					// A data source without a source field is rejected; a source field alone is
					// allowed.
					if (!string.IsNullOrWhiteSpace(templateAttribute.U_DataSource) && string.IsNullOrWhiteSpace(templateAttribute.U_SourceField))
						throw new UDOException("Missing Source Field for attribute '" + templateAttribute.U_AttributeCode + "'", this.UDOCode);
					if (string.IsNullOrWhiteSpace(templateAttribute.U_GS1Dsc) && templateAttribute.U_MandatoryScanWMS == "Y")
						throw new UDOException("GS1 - ID is required for attribute '" + templateAttribute.U_AttributeCode + "' that has Mandatory Scan WMS set to Y", this.UDOCode);
				}
			}
			return true;
		}
		private class SNFieldInfo
		{
			public string Type { get; set; }
			public int MaxLength { get; set; }
		}
		/// <summary>
		/// Builds the lookup of allowed target fields, keyed by "U_" plus the header field name.
		/// Each entry holds an attribute type code and a maximum length taken from the field's edit
		/// size. A duplicate field name makes Dictionary.Add throw.
		/// </summary>
		private Dictionary<string, SNFieldInfo> GetValidSNFields()
		{
			var validSeialNumberFields = SerializationMasterDataTable.GetFieldsForHeaderTable();
			var result = new Dictionary<string, SNFieldInfo>();
			foreach (IUDOField validSeialNumberField in validSeialNumberFields)
			{
				string type;
				int maxLength = validSeialNumberField.GetEditSize();
				switch (validSeialNumberField.GetType())
				{
					case BaseLayer.DI.BoFieldTypes.db_Alpha:
						type = SerializationAttributeTable.AttributeType.S.ToString();
						break;
					case BaseLayer.DI.BoFieldTypes.db_Memo:
						type = SerializationAttributeTable.AttributeType.S.ToString();
						break;
					case BaseLayer.DI.BoFieldTypes.db_Numeric:
						type = SerializationAttributeTable.AttributeType.I.ToString();
						break;
					case BaseLayer.DI.BoFieldTypes.db_Date:
						// Date fields with the time subtype map to the T code and all other date
						// fields map to D.
						if (validSeialNumberField.GetSubType() == BaseLayer.DI.BoFldSubTypes.st_Time)
							type = SerializationAttributeTable.AttributeType.T.ToString();
						else
							type = SerializationAttributeTable.AttributeType.D.ToString();
						break;
					case BaseLayer.DI.BoFieldTypes.db_Float:
						type = SerializationAttributeTable.AttributeType.F.ToString();
						// Float fields ignore the edit size and always allow a length of 20.
						maxLength = 20;
						break;
					default:
						// Any other field type in the header table fails validation for every
						// template, not just the row being checked.
						throw new UDOException("Incorrect UDOField type.", this.UDOCode);
				}
				string dbfieldName = "U_" + validSeialNumberField.GetName();
				result.Add(dbfieldName, new SNFieldInfo { Type = type, MaxLength = maxLength});
			}
			return result;
		}
		/// <summary>
		/// Positions follow enumeration order and overwrite any existing U_Position values.
		/// </summary>
		private void UpdateAttributesPositions()
		{
			int newPos = 1;
			foreach (ISerializationTemplateAttribute templateAttribute in Attributes)
			{
				templateAttribute.U_Position = newPos;
				newPos++;
			}
		}
	}
}
