/*
 * Typed wrapper over one header-level record that pairs a user-defined field name with its value.
 * The constructor sets the object and table code and the document type, and starts the child maps
 * empty. Each property then reads and writes one entry of the inherited FieldDictionary, keyed by
 * column name, so all access goes through that shared store.
 */
using CylaLia.Core2.Beans;
using System.Collections.Generic;

namespace CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header
{
    public class InventoryCountingHeaderUDFUDO : AutoIncrementBean, IInventoryCountingHeaderUDFUDO
    {
        public InventoryCountingHeaderUDFUDO()
        {
            // UDOCode and TableName get the same code, so the object and its table are addressed
            // by one name.
            this.UDOCode = @"CT_WMS_OINU";
            this.TableName = @"CT_WMS_OINU";
            this.DocumentType = UDOTypes.Document;
            // Both child maps start empty rather than null, so code that enumerates them finds no
            // child tables.
            this.Childs = new Dictionary<string, ChildBeans>() ;
            this.ChildDictionary = new Dictionary<string, string>();
        }

        
        /// <summary>
        /// Code is typed int here, while the child row classes expose Code as string.
        /// </summary>
        public int Code
        {
            get { return this.FieldDictionary["Code"].Value; }
            set { this.FieldDictionary["Code"].Value = value; }
        }

        
        public string Name
        {
            get { return this.FieldDictionary["Name"].Value; }
            set { this.FieldDictionary["Name"].Value = value; }
        }

        
        public string ICWMSCode
        {
            get { return this.FieldDictionary["U_ICWMSCode"].Value; }
            set { this.FieldDictionary["U_ICWMSCode"].Value = value; }
        }

        
        public string UDFName
        {
            get { return this.FieldDictionary["U_UDFName"].Value; }
            set { this.FieldDictionary["U_UDFName"].Value = value; }
        }

        
        public string UDFValue
        {
            get { return this.FieldDictionary["U_UDFValue"].Value; }
            set { this.FieldDictionary["U_UDFValue"].Value = value; }
        }
    }
}
