/*
 * Wraps an SAP Business One combo box so that its valid-values collection and its data binding are
 * held as child wrappers, each registered under a fixed GUID key in the constructor. The remaining
 * properties read or write the COM combo box directly on each access. Select and SelectExclusive
 * look up the valid-values child by that same key to reject an unknown value, so the constructor
 * must register it first.
 */
using System;
using System.Linq;
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableComboBox : DisposableBase
    {
        #region Fields
        /// <summary>
        /// Created once in the constructor with this combo box as its parent. Selected resolves
        /// entries through it.
        /// </summary>
        private DisposableValidValues _validValues;
        private DisposableDataBind _dataBind;
        #endregion
        #region Properties
        public DisposableDataBind DataBind
        {
            get
            {
                return _dataBind;
            }
        }
        public DisposableValidValues ValidValues
        {
            get
            {
                return _validValues;
            }
        }
        public DisposableValidValue Selected
        {
            get
            {
                // The COM Selected entry is matched back by its Value string, so the caller gets
                // the entry from the tracked ValidValues wrapper for that key.
                SAPbouiCOM.ValidValue validValue = (OriginalComObject as SAPbouiCOM.ComboBox).Selected;
                return _validValues.Item(validValue.Value);
            }
        }

        public bool Active
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ComboBox).Active;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.ComboBox).Active = value;
            }
        }

        public SAPbouiCOM.BoExpandType ExpandType
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ComboBox).ExpandType;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.ComboBox).ExpandType = value;
            }
        }

        public int TabOrder
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ComboBox).TabOrder;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.ComboBox).TabOrder = value;
            }
        }

        public string Value
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.ComboBox).Value;
            }
        }

        #endregion
        #region Constructors
        public DisposableComboBox(SAPbouiCOM.ComboBox comboBox, IDisposableBase item)
            : base(comboBox, item)
        {
            // Runs after the base constructor and reads through OriginalComObject. Select and
            // SelectExclusive index ChildObjects with this same GUID literal, so changing it here
            // means changing it there too.
            SAPbouiCOM.ValidValues validValues = (OriginalComObject as SAPbouiCOM.ComboBox).ValidValues;
            _validValues = new DisposableValidValues(validValues, this);
            this.AddChildObject("DC3F9D65-A00C-4046-BD3F-415B01BB42B5", _validValues);


            // The data binding is wrapped and registered the same way, under its own key.
            SAPbouiCOM.DataBind dataBind = (OriginalComObject as SAPbouiCOM.ComboBox).DataBind;
            _dataBind = new DisposableDataBind(dataBind, this);
            this.AddChildObject("21350166-5336-47A3-98E4-D5ED4D797A09", _dataBind);

        }
        #endregion

        #region Methods
        /// <summary>
        /// [Log] is PostSharp's logging aspect, so calls are traced. Only psk_ByValue is checked;
        /// with any other search key the argument goes to the COM object unchecked.
        /// </summary>
        [Log]
        public void Select(string Index, SAPbouiCOM.BoSearchKey SearchKey = SAPbouiCOM.BoSearchKey.psk_ByValue)
        {
            // When searching by value, the check compares the argument with the tracked valid values'
            // keys, so a value the wrapper has not registered throws here before the client
            // is ever called.
            if (SearchKey == SAPbouiCOM.BoSearchKey.psk_ByValue && !ChildObjects["DC3F9D65-A00C-4046-BD3F-415B01BB42B5"].ChildObjects.ContainsKey(Index))
            {
                throw new ValidValueDoesNotExistException();
            }
            ((SAPbouiCOM.IComboBox)(OriginalComObject as SAPbouiCOM.ComboBox)).Select(Index, SearchKey);
        }
        [Log]
        public void SelectExclusive(string Index, SAPbouiCOM.BoSearchKey SearchKey = SAPbouiCOM.BoSearchKey.psk_ByValue)
        {
            // Same guard as Select. With psk_ByValue, an Index not among the tracked keys throws
            // ValidValueDoesNotExistException, and the COM call is skipped.
            if (SearchKey == SAPbouiCOM.BoSearchKey.psk_ByValue && !ChildObjects["DC3F9D65-A00C-4046-BD3F-415B01BB42B5"].ChildObjects.ContainsKey(Index))
            {
                throw new ValidValueDoesNotExistException();
            }

            ((SAPbouiCOM.IComboBox)(OriginalComObject as SAPbouiCOM.ComboBox)).SelectExclusive(Index, SearchKey);
        }
        #endregion
    }
}
