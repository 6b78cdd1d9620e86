namespace CylaLia.ProcessForce.API.Documents._Item_Details_.ItemDetails.RevisionsHelper
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Exceptions;
    using CylaLia.ProcessForce.API.Documents.ItemGroup;
    using CylaLia.ProcessForce.API.Documents.ResourceGroup;
    using CylaLia.ProcessForce.API.Documents.ItemDetails;
    using CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionsHelper;

    /// <summary> Model code for Item Revisions  (CT_PF_OREV)     /// </summary>
    [CylaLia.Core.DI.Attributes.RequireLicence(RequiredLicenceType.ProcessForce)]
    internal partial class ItemRevisions : CylaLia.ProcessForce.API.Core.UDOBean, IItemRevisions
    {
        /// <summary> Default constructor </summary>
        public ItemRevisions()
        {
            // Set first in the constructor, before the type, codes and dictionaries; the base
            // class is assumed to read this flag when it builds the record.
            this.NewMechanism = true;
            this.DocumentType = CylaLia.ProcessForce.API.Core.UDOTypes.MasterData;
            // The registered object code, used to find this definition, differs from the table
            // name set on the next line; keep the two apart when renaming either.
            this.UDOCode = @"CT_PF_ItemRevisions";
            this.TableName = @"CT_PF_OREV";
            // Each collection starts with room for one entry. The dictionaries grow as needed, so
            // the capacity is only an initial size and not a limit.
            this.List_DynamicFields = new Dictionary<string, string>(1);
            this.Childs = new Dictionary<string, CylaLia.ProcessForce.API.Core.ChildBeans>(1);
            this.ChildDictionary = new Dictionary<string, string>(1);
        }

        /// <summary> Code - Code of Master Data 
        /// - DataTable: CT_PF_OREV
        /// - SAP Field: Code
        /// - Real Type: nvarchar
        /// - Size: 255
        /// /// </summary>
        public string Code
        {
            get
            {
                // Every field getter and setter indexes FieldDictionary by the exact column name,
                // so a key that was never loaded throws KeyNotFoundException rather than returning
                // null.
                return this.FieldDictionary["Code"].Value;
            }

            set
            {
                // This setter writes the value and nothing more; CodeChanged is not raised from
                // here.
                this.FieldDictionary["Code"].Value = value;
            }
        }

        /// <summary>
        /// Declared for listeners to code changes, but no property or method in this class raises
        /// it.
        /// </summary>
        public event System.EventHandler CodeChanged;

        /// <summary> U_ItemCode - Item Code
        /// - DataTable: CT_PF_OREV
        /// - SAP Field: U_ItemCode
        /// - Real Type: nvarchar
        /// - Size: 255
        /// /// </summary>
        [DefaultValue("")]
        public string U_ItemCode
        {
            get
            {
                return this.FieldDictionary["U_ItemCode"].Value;
            }

            set
            {
                this.FieldDictionary["U_ItemCode"].Value = value;
            }
        }

        /// <summary> U_Code - Code
        /// - DataTable: CT_PF_OREV
        /// - SAP Field: U_Code
        /// - Real Type: nvarchar
        /// - Size: 50
        /// /// </summary>
        [DefaultValue("")]
        public string U_Code
        {
            get
            {
                return this.FieldDictionary["U_Code"].Value;
            }

            set
            {
                // U_Code holds at most 50 characters in the table, while U_ItemCode and Code allow
                // 255; the setter itself does not check length.
                this.FieldDictionary["U_Code"].Value = value;
            }
        }

        /// <summary> U_Description - Description
        /// - DataTable: CT_PF_OREV
        /// - SAP Field: U_Description
        /// - Real Type: nvarchar
        /// - Size: 100
        /// /// </summary>
        [DefaultValue("")]
        public string U_Description
        {
            get
            {
                return this.FieldDictionary["U_Description"].Value;
            }

            set
            {
                this.FieldDictionary["U_Description"].Value = value;
            }
        }

    }
}
