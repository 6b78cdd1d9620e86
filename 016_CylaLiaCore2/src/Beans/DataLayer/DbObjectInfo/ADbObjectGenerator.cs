/*
 * Builds SQL statement lists for a user-defined object's table from its schema and a bean's field
 * values. Each Generate method creates a DbObjectInfo named after the table and turns bean values
 * into SQL text through a ParamBuilder made from the info's Token. It then adds statements from
 * the abstract templates that subclasses supply. Column names come from FieldInformations, and
 * values are looked up by those names, so both lists share one order.
 */
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Core2.Beans.DataLayer.DbObjectInfo
{
	abstract internal class ADbObjectGenerator<T, B> : IDbObjectInfoGenerator<T, B> where T : Core2.Beans.InternalSchema.UDOInfo where B : UDOBean
	{

		public abstract string AddTemplateQuery(IDbObjectInfo dbObject, string keys, string values);

		public abstract string UpdateTemplateQuery(IDbObjectInfo dbObject, string setList, string code);

		public abstract string DeleteTemplateQuery(IDbObjectInfo dbObject, string code);

		public virtual IDbObjectInfo GenerateDeleteStatements(T udoinfo, B bean)
		{
			List<string> keyNameCodes = new List<string>();
			DbObjectInfo dboInfo = new DbObjectInfo(udoinfo.Schema.TableName, "");
			ParamBuilder builder = new ParamBuilder(udoinfo.Token);



			// The row to delete is picked by the bean's "Code" entry, turned into SQL text by the
			// builder.
			keyNameCodes.Add(builder.ParseParameter(bean.FieldDictionary["Code"]));
			foreach (var key in keyNameCodes)
				dboInfo.Statements.Add(DeleteTemplateQuery(dboInfo, key));
			return dboInfo;
		}

		public virtual IDbObjectInfo GenerateInsertStatements(T udoinfo, B bean)
		{
			DbObjectInfo dboInfo = new DbObjectInfo(udoinfo.Schema.TableName, "");
			var builder = new ParamBuilder(udoinfo.Token);

			List<string> keyNames = GetFieldNames(udoinfo.FieldInformations);
			List<string> values = GetFieldValues(builder, bean.FieldDictionary, keyNames);

			int step = 1;

			for (int i = 0; i < step; i++)
				dboInfo.Statements.Add(AddTemplateQuery(dboInfo, string.Join(",", keyNames.Select(p => string.Format("\"{0}\"", p))), string.Join(",", values)));


			return dboInfo;
		}

		public virtual IDbObjectInfo GenerateUpdateStatements(T udoinfo, B bean)
		{
			List<string> keyNameCodes = new List<string>();

			var builder = new ParamBuilder(udoinfo.Token);
			DbObjectInfo dboInfo = new DbObjectInfo(udoinfo.Schema.TableName, "");

			keyNameCodes.Add(builder.ParseParameter(bean.FieldDictionary["Code"]));

			List<string> keyNames = GetFieldNames(udoinfo.FieldInformations);
			List<string> values = GetFieldValues(builder, bean.FieldDictionary, keyNames);

			for (int i = 0; i < keyNameCodes.Count; i++)
			{
				List<string> setExpressions = new List<string>();
				// The loop stops one short so the last pair can be added without a trailing ", ";
				// fields A and B give "A" = v1, "B" = v2, and with no fields the set list stays
				// empty.
				for (int j = 0; j < keyNames.Count - 1; j++)
				{
					setExpressions.Add(string.Format("\"{0}\" = {1}, ", keyNames[j], values[j]));
				}
				if (keyNames.Count() > 0)
					setExpressions.Add(string.Format("\"{0}\" = {1}", keyNames.Last(), values.Last()));
				dboInfo.Statements.Add(UpdateTemplateQuery(dboInfo, string.Concat(setExpressions), keyNameCodes[i]));
			}

			return dboInfo;
		}

		protected virtual List<string> GetFieldNames(List<Core2.Beans.Structures.FieldInformation> FieldInformation)
		{
			List<string> result = new List<string>(); ;
			FieldInformation.ForEach(item => { result.Add(item.DatabasePropertyName); });
			return result;
		}

		protected virtual List<string> GetFieldValues(ParamBuilder builder, Core2.Beans.Structures.FieldDictionary dict, List<string> list)
		{
			List<string> values = new List<string>();
			// Values follow the order of the names list, so values[j] matches keyNames[j] in the
			// update loop.
			list.ForEach(l => { values.Add(builder.ParseParameter(dict[l])); });
			return values;

		}

		private string GetKeyName(B bean)
		{
			// Document-type beans are keyed by DocEntry, all others by Code.
			if (bean.DocumentType == UDOTypes.Document)
				return "DocEntry";
			else
				return "Code";


		}

		public virtual IDbObjectInfo GenerateLastInsertedStatements(T udoinfo, B bean)
		{
			DbObjectInfo dboInfo = new DbObjectInfo(udoinfo.Schema.TableName, "");
			string keyName = GetKeyName(bean);
			// Reads the largest key value in the table and treats it as the key of the row
			// inserted last.
			dboInfo.Statements.Add(string.Format("select MAX(\"{0}\") from \"{1}\"", keyName, dboInfo.TableName));

			return dboInfo;
		}
	}
}
