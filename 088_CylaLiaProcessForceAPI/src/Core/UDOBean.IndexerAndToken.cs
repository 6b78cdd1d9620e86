/*
 * Part of UDOBean that gives name-based access to field values and child rows, along with key and
 * token lookup and some small hooks. The string indexer works only when NewMechanism is set. It
 * reads and writes field values through FieldDictionary, and reads a child collection's current
 * child through ChildDictionary. GetKey uses reflection to read DocEntry or Code, depending on
 * DocumentType.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core.Bulk;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Exceptions;
using Newtonsoft.Json;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Core
{
	internal abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean, UIUDOBean
	{
        /// <summary>
        /// Reads val as HHMM on today's date: 1430 gives Math.Floor(14.3) = 14 hours plus 1430 %
        /// 100 = 30 minutes, so 14:30 today.
        /// </summary>
        private DateTime ConvertToDateTime(int val)
        {
            DateTime oDate = DateTime.Today;
            oDate = oDate.AddHours(Math.Floor(val / 100.0));
            return oDate.AddMinutes(val % 100);
        }

        [Log]
        public bool BeforeUpdateInternal()
        {
            return BeforeUpdate();
        }

       

        internal List<BulkTransactionAction> BulkActonHanlders => _bulkHanlders;

        #region New Mechanism
        protected event RowAddedDelegate RowAdded
        {
            add { rowAddedHandler += value; }
            remove { rowAddedHandler -= value; }
        }

        public dynamic this[string propName]
        {
            get
            {
                if (!NewMechanism)
                    throw new System.NotImplementedException();
                // A name found in both dictionaries resolves to the field. The setter accepts only
                // field names, so children cannot be assigned here.
                if (FieldDictionary.ContainsKey(propName))
                    return FieldDictionary[propName].Value;
                else if (ChildDictionary.ContainsKey(propName))
                    return Childs[ChildDictionary[propName]].CurrentChild;
                throw new KeyNotFoundException();
            }
            set
            {
                if (!NewMechanism)
                    throw new System.NotImplementedException();
                if (FieldDictionary.ContainsKey(propName))
                    FieldDictionary[propName].Value = value;
                else
                    throw new KeyNotFoundException();
            }
        }

        
        /// <summary>
        /// Moves the master's current child to the last row of line. A new row is added only when
        /// that row is already filled, so the collection ends with an empty row.
        /// </summary>
        internal void SetLastEmptyRow(IUDOChildBean line)
        {
            var that = ((line as ChildBeans).MasterBean);
            that.CurrentChild.SetCurrentLine(line.Count - 1);

            if (((that.CurrentChild as ChildBeans).IsRowFilled()))
                that.CurrentChild.Add();
        }


        [Log]
        public void SetChangingFromUdo(bool value)
        {
            ChangingFromUdo = value;
        }

   
       

        public string Token { get { return _token; } internal set { _token = value; } }

        internal ICodeGenerator codeGenerator { get; set; }

        internal string GetKey()
        {
            var type = GetType();
            string result;

            if (DocumentType == UDOTypes.Document)
            {
                result = type.GetProperty("DocEntry").GetValue(this).ToString();
            }

            else
            {
                // A null Code gives a null key, while DocEntry has no null check.
                result = type.GetProperty("Code").GetValue(this)?.ToString();
            }
            return result;
        }
        #endregion New Mechanism
    }

}
