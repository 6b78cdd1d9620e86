/*
 * Keeps the origin-country rows of an item-details document, where one ChildBeans object both
 * holds the current row's fields in FieldDictionary and enumerates all rows as
 * IItemDetailsOrigins. InitChild ties the row-number and country-name user data sources to the row
 * and listens for changes to U_CountryCode. Validate first rejects duplicate country codes, then
 * appends the parent's default origin if no row has it. The static CopyFrom and ClearOrigins
 * methods load an item-details bean from an open form, rebuild the "idtOgnMtx" rows, write the
 * bean back and put the form into update mode unless it is adding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.Core.DI.Database;
using SAPbouiCOM;
using CylaLia.Core.UI.Tools;
using CylaLia.Core.Translations;




namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    /// <summary>
    /// Each typed property reads and writes the FieldDictionary entry of the same name, so the
    /// values belong to whichever row the collection currently points at.
    /// </summary>
    class ItemDetailsOrigins : ChildBeans, IItemDetailsOrigins
    {
        public event EventHandler CodeChanged;
        public string Code
        {
            get { return (string)this.FieldDictionary["Code"].Value; }
            set { this.FieldDictionary["Code"].Value = value; }
        }

        public event EventHandler LineIdChanged;
        [System.ComponentModel.DefaultValue(0)]
        public int LineId
        {
            get { return (int)this.FieldDictionary["LineId"].Value; }
            set { this.FieldDictionary["LineId"].Value = value; }
        }

        public event EventHandler ObjectChanged;
        [System.ComponentModel.DefaultValue("")]
        public string Object
        {
            get { return (string)this.FieldDictionary["Object"].Value; }
            set { this.FieldDictionary["Object"].Value = value; }
        }

        public event EventHandler LogInstChanged;
        [System.ComponentModel.DefaultValue(0)]
        public int LogInst
        {
            get { return (int)this.FieldDictionary["LogInst"].Value; }
            set { this.FieldDictionary["LogInst"].Value = value; }
        }

        public event EventHandler U_CountryCodeChanged;
        [System.ComponentModel.DefaultValue("")]
        public string U_CountryCode
        {
            get { return (string)this.FieldDictionary["U_CountryCode"].Value; }
            set { this.FieldDictionary["U_CountryCode"].Value = value; }
        }


        #region IEnumerable<IItemDetailsOrigins> Members
        public ItemDetailsOrigins(bool master, IUDOBean bean) : base(master, bean) { }

        public ItemDetailsOrigins(bool master) : base(master) { }

        public ItemDetailsOrigins(ChildBeans cb) : base(cb) { }

        /// <summary>
        /// Hides the base enumerator so that foreach over this object yields typed rows;
        /// FindOriginInMatrix and FindRepeats rely on it.
        /// </summary>
        public new IEnumerator<IItemDetailsOrigins> GetEnumerator()
        {
            return new ChildBeansEnum<IItemDetailsOrigins>(this);
        }
        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion
        /// <summary>
        /// A row counts as filled only once it has a country code; the other fields do not matter
        /// here.
        /// </summary>
        public override bool IsRowFilled()
        {
            return !String.IsNullOrEmpty(this.U_CountryCode);
        }
        #region IChildBean Members

        /// <summary>
        /// Maps the row-number property to the "OgnRowNoDs" data source, also used as RowNumUDS,
        /// and declares a string data source "OgnCtrNmDs" for the country name.
        /// </summary>
        public override void InitChild()
        {
            this.U_CountryCodeChanged += ItemDetailsOrigins_U_CountryChanged;
            this.List_DynamicFields.Add("DS_RowNumber", "OgnRowNoDs");
            UDSDeclaration udd = new UDSDeclaration("DS_CountryName", "OgnCtrNmDs", typeof(string));
            this.UDSDeclaration.Add(udd);
            #region Row number UDS
            this.RowNumUDS = "OgnRowNoDs";
            #endregion
            // ValueChanged fires for any field, so the handler filters on the property name and
            // reacts only to U_CountryCode.
            this.ValueChanged += new PropertyChangedEventHandler(ItemDetailsOrigins_ValueChanged);
        }

        void ItemDetailsOrigins_ValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            string propertyName = eventArgs.PropertyName;
            if (propertyName == "U_CountryCode")
            {
                this.ItemDetailsOrigins_U_CountryChanged(this, EventArgs.Empty);
             
            }
        }
        #endregion IChildBean Members
        /// <summary>
        /// Returns the zero-based position of the first row whose code matches exactly, or -1; for
        /// rows [DE, FR] and "FR" the result is 1. The comparison is case-sensitive.
        /// </summary>
        public int FindOriginInMatrix(string countryCode)
        {
            int rowPos = 0;
            foreach (IItemDetailsOrigins line in this)
            {
                if (line.U_CountryCode == countryCode)
                    return rowPos;
                rowPos++;
            }
            return -1;
        }
        /// <summary>
        /// Returns the position of the first row whose code already appeared above it, or -1; for
        /// [DE, FR, DE] the result is 2. Blank codes are compared like any other, so two empty rows
        /// also count as a repeat.
        /// </summary>
        public int FindRepeats()
        {
            List<string> list = new List<string>();
            int rowPos = 0;
            foreach (IItemDetailsOrigins line in this)
            {
                if (list.Exists(s => s == line.U_CountryCode))
                    return rowPos;
                list.Add(line.U_CountryCode);
                rowPos++;
            }

            return -1;
        }
        /// <summary>
        /// Reports the repeat on the status bar and returns false rather than throwing; Validate
        /// turns the false into an exception.
        /// </summary>
        public bool ValidateMatrix()
        {
            if (FindRepeats() != -1)
            {
                StatusBarTools.DisplayErrorMessage("CT_PF_ItemDetailsOriginsRepeats");
                return false;
            }
            return true;
        }
        public void UpdateDefaultOrigin()
        {

            // The default origin comes from the parent ItemDetails header. An empty default
            // matches any blank row, so then nothing is added.
            string dfltCountry = ((ItemDetails)this.BaseUdo).U_DftOrigin;
            if (FindOriginInMatrix(dfltCountry) == -1)
            {
                // The new row is made current before the assignment so that the code is written
                // into it.
                SetCurrentLine(this.Add());
                this.U_CountryCode = dfltCountry;
            }
             
        }
        public void Validate()
        {
            
                // Duplicates are checked before the default origin is appended, so the row added
                // by UpdateDefaultOrigin is never part of this check.
                if (!this.ValidateMatrix())
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ItemDetailsOriginsRepeats"));
            
                UpdateDefaultOrigin();
            
        }
        /// <summary>
        /// Replaces the origins on the form with the alternative origins of the item chosen to copy from
        /// </summary>
        public static void CopyFrom(SAPbouiCOM.Form form, string token)
        {
            // The source item code comes from the "CpyFDs" user data source, and its COM wrappers
            // are released before the query runs.
            SAPbouiCOM.DataSource dataSources = form.DataSources;
            SAPbouiCOM.UserDataSources userDataSources = dataSources.UserDataSources;
            SAPbouiCOM.UserDataSource copyFromSource = userDataSources.Item("CpyFDs");
            string itemCode = copyFromSource.ValueEx;
            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(copyFromSource);
            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(userDataSources);
            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dataSources);
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>() ;
            // All Code/Name pairs are read before the form is touched, so an item with no
            // alternative origins leaves the form unchanged and only shows a message.
            using (var origItems = CylaLia.ProcessForce.API.Queries.Query.ItemDetailsQueries.GetAlternativeOrigins(token,itemCode))
            {
                while (!origItems.EoF)
                {
                    values.Add(new KeyValuePair<string, string>(origItems.Fields.Item("Code").Value, origItems.Fields.Item("Name").Value));
                    origItems.MoveNext();
                }
            }
            if (values.Count > 0)
            {
                try
                {
                    // Freezing stops the matrix from redrawing row by row; the finally block
                    // unfreezes it even if loading or writing fails.
                    form.Freeze(true);
                    dynamic bean = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(token, ObjectTypes.ItemDetails);

                    ((CylaLia.ProcessForce.API.Core.UIUDOBean)bean).LoadFromForm(form);

                    // The bean is built from the form's current state, and its header default
                    // origin is then replaced with the source item's.
                    ChildBeans origChilds = ((UDOBean)((dynamic)bean)).Childs["idtOgnMtx"];
                    ((ItemDetails)bean).U_DftOrigin = CylaLia.ProcessForce.API.Queries.Query.ItemDetailsQueries.GetDefaultOrigin(token,itemCode);
                    
                    // Rows are deleted from the last position down so the positions still to be
                    // deleted stay valid.
                    for (int i = origChilds.Count - 1; i >= 0; i--)
                    {
                        origChilds.DelRowAtPos(i);
                    }

                    // Each code is written into the current last row, and Add then appends the row
                    // the next code fills.
                    foreach (KeyValuePair<string, string> kvp in values)
                    {
                        ((ItemDetailsOrigins)origChilds.Childs[origChilds.Childs.Count - 1]).U_CountryCode = kvp.Key;
                        origChilds.Add();
                    }
                    ((CylaLia.ProcessForce.API.Core.UIUDOBean)bean).LoadToForm(form);
                    // Changing rows in find or OK mode needs the form in update mode so the
                    // changes can be saved.
                    if (form.Mode != BoFormMode.fm_ADD_MODE)
                        form.Mode = BoFormMode.fm_UPDATE_MODE;
                }
                finally
                {
                    form.Freeze(false);
                }
            }
            else
                StatusBarTools.DisplayMessage("CT_PF_ItemDetailsOrigins_CopyError");
        }

        public static void ClearOrigins(SAPbouiCOM.Form form)
        {
            try
            {
                // Uses an empty token; the bean is only loaded from the form and written back.
                UDOBean bean = CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(String.Empty, ObjectTypes.ItemDetails) as UDOBean;
                ((UIUDOBean)bean).LoadFromForm(form);
                form.Freeze(true);

                // Deletes position 0 once for each row the loop started with, which empties the
                // matrix whatever its size.
                for (int i = bean.Childs["idtOgnMtx"].Count - 1; i >= 0; i--)
                {
                    bean.Childs["idtOgnMtx"].DelRowAtPos(0);
                }
                ((IItemDetails)bean).U_DftOrigin = "";

                ((UIUDOBean)bean).LoadToForm(form);
                if (form.Mode != BoFormMode.fm_ADD_MODE)
                    form.Mode = BoFormMode.fm_UPDATE_MODE;
            }
            finally
            {
                form.Freeze(false);
            }
        }


        #region UDS for Certificates MTX
        void ItemDetailsOrigins_U_CountryChanged(object sender, EventArgs arg)
        {
        }

        public string DS_CountryName
        {
            get
            {
                return (string)FieldDictionary["DS_CountryName"].Value;
            }
            set
            {
                FieldDictionary["DS_CountryName"].Value = value;
            }
        }

        /// <summary>
        /// Returns an empty string without a query when the row has no country code; otherwise the
        /// name is looked up with the row's token.
        /// </summary>
        public string GetDS_CountryName()
        {
            if (String.IsNullOrEmpty(this.U_CountryCode))
                return "";
            return CylaLia.ProcessForce.API.Queries.Query.SystemQueries.GetCountryName(this.Token, this.U_CountryCode);
        }

        #endregion
        #region Row number UDS
        public string DS_RowNumber
        {
            get
            {
                // CurrentPos is zero-based, so the first row shows "1".
                return (CurrentPos + 1).ToString();
            }
        }
        #endregion
    }
}
