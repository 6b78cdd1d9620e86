/*
 * Exposes a revision's code, parent item code and description as string properties read from and
 * written to FieldDictionary entries keyed by property name, and routes two event subscriptions
 * into handler fields.
 */
using System;
using System.ComponentModel;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsRevisions : ChildBeans, IItemDetailsRevisions
    {
        /// <summary>
        /// Subscriptions go straight to the shared beforeFieldChangedHandler field rather than to a
        /// U_Code-specific delegate.
        /// </summary>
        public event BeforeFieldChangedDelegate BeforeU_CodeChanged
        {
            add => beforeFieldChangedHandler += value;
            remove => beforeFieldChangedHandler -= value;
        }

        [DefaultValue("")]
        public string U_Code
        {
            get => FieldDictionary[nameof(U_Code)].Value;
            set => FieldDictionary[nameof(U_Code)].Value = value;
        }

        /// <summary>
        /// KeyProperty ties this property to U_ItemCode, yet its value is stored under
        /// U_ParentItemCode.
        /// </summary>
        [KeyProperty("U_ItemCode")]
        public string U_ParentItemCode
        {
            get => FieldDictionary[nameof(U_ParentItemCode)].Value;
            set => FieldDictionary[nameof(U_ParentItemCode)].Value = value;
        }
        
        /// <summary>
        /// Subscriptions are kept in the afta field.
        /// </summary>
        public event EventHandler U_DescriptionChanged
        {
            add => afta += value;
            remove => afta -= value;
        }

        [DefaultValue("")]
        public string U_Description
        {
            get => FieldDictionary[nameof(U_Description)].Value;
            set => FieldDictionary[nameof(U_Description)].Value = value;
        }
    }
}
