/*
 * Builds SQL statement lists for inserting, updating and deleting a record, and for finding its
 * newest key, from a UDOInfo schema and a UDOBean's field values. Each Generate method creates a
 * DbObjectInfo named after the schema's table and fills its Statements. Values pass through
 * Parameters.ParseParameter, and abstract template methods that subclasses implement turn the
 * pieces into statement text. Field names come from the schema's FieldInformations, and values are
 * looked up in the bean by those names, so the two lists keep the same order.
 */
using CylaLia.ProcessForce.API.Core.InternalShema;
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core.Structures;
using System.Linq;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Core.Temporary.DbObjectInfo
{
    [Log(AttributePriority = 6)]
    abstract class ADbObjectGenerator<T, B> : IDbObjectInfoGenerator<T, B> where T : UDOInfo
                                                                            where B : UDOBean
    {
        public abstract string AddTemplateQuery(IDbObjectInfo dbObject, string keys, string values);
        public abstract string UpdateTemplateQuery(IDbObjectInfo dbObject, string setList, string code);
        public abstract string DeleteTemplateQuery(IDbObjectInfo dbObject, string code);
        /// <summary>
        /// Adds one delete statement. Its key always comes from the bean's "Code" field, whatever
        /// GetKeyName would pick for the bean.
        /// </summary>
        public virtual IDbObjectInfo GenerateDeleteStatements(T udoinfo, B bean)
        {
            List<string> codes = new List<string>();
            DbObjectInfo info = new DbObjectInfo(udoinfo.Schema.TableName, "");
            codes.Add(Parameters.ParseParameter(bean.FieldDictionary["Code"].Value));
            foreach(string k in codes)
            {
                info.Statements.Add(this.DeleteTemplateQuery(info,k));
            }
            return info;
        }

        /// <summary>
        /// Adds one insert statement. Column names are double-quoted and comma-joined, and values
        /// are comma-joined in the same order, so fields A,B give keys "A","B". repeats is fixed at
        /// 1, so the loop runs once.
        /// </summary>
        public virtual IDbObjectInfo GenerateInsertStatements(T udoinfo, B bean)
        {
            List<string> queries = new List<string>();
            DbObjectInfo info = new DbObjectInfo(udoinfo.Schema.TableName, "");
            List<string> fields = GetFieldNames(udoinfo.FieldInformations);
            List<string> fieldValues = GetFieldValues(bean.FieldDictionary, fields);
            int repeats = 1;
            for(int i=0;i<repeats;i++)
            {
                info.Statements.Add(AddTemplateQuery(info, string.Join(",", fields.Select(p => string.Format("\"{0}\"", p))), string.Join(",",fieldValues)));
            }
            return info;
        }

        /// <summary>
        /// Adds one update per collected code, and only one code is collected here.
        /// </summary>
        public virtual IDbObjectInfo GenerateUpdateStatements(T udoinfo, B bean)
        {
            List<string> codes = new List<string>();
            DbObjectInfo info = new DbObjectInfo(udoinfo.Schema.TableName, "");
            codes.Add(Parameters.ParseParameter(bean.FieldDictionary["Code"].Value));
            var fields = GetFieldNames(udoinfo.FieldInformations);
            var fieldValues = GetFieldValues(bean.FieldDictionary, fields);
            for(int i = 0; i < codes.Count; i++)
            {
                List<string> setList = new List<string>();
                // Every field but the last gets a trailing ", ", and the last is added alone,
                // giving "A" = v1, "B" = v2 with no dangling comma. With no fields the set list
                // stays empty.
                for (int k = 0; k < fields.Count - 1; k++)
                {
                    setList.Add(string.Format("\"{0}\" = {1}, ", fields[k], fieldValues[k]));
                }
                if (fields.Count() > 0)
                {
                    setList.Add(string.Format("\"{0}\" = {1}", fields.Last(), fieldValues.Last()));
                }
                info.Statements.Add(UpdateTemplateQuery(info, string.Concat(setList), codes[i]));
            }
            return info;
        }

        protected virtual List<string> GetFieldNames(List<FieldInformation> FieldInformation)
        {
            List<string> resultList = new List<string>();
            FieldInformation.ForEach((item) => resultList.Add(item.DatabasePropertyName));
            return resultList;
        }
        /// <summary>
        /// Each name in list is looked up in dict, and the results keep the order of list, which
        /// keeps columns and values aligned.
        /// </summary>
        protected virtual List<string> GetFieldValues(FieldDictionary dict, List<string> list)
        {
            List<string> values = new List<string>();
            list.ForEach((l) => values.Add(Parameters.ParseParameter(dict[l].Value)));
            return values;
        }
        
        /// <summary>
        /// Document beans are keyed by "DocEntry", and all other beans by "Code".
        /// </summary>
        private string GetKeyName(B bean)
        {
            if (bean.DocumentType == UDOTypes.Document)
                return "DocEntry";
            return "Code";
        }


        public virtual IDbObjectInfo GenerateLastInsertedStatements(T udoinfo, B bean)
        {
            List<string> queries = new List<string>();
            DbObjectInfo info = new DbObjectInfo(udoinfo.Schema.TableName, "");
            // For a non-document bean this yields select MAX("Code") from "<table>".
            info.Statements.Add(String.Format("select MAX(\"{0}\") from \"{1}\"", this.GetKeyName(bean), info.TableName));
            return info;
        }
    }
}
