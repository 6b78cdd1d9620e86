/*
 * Wraps an SAP Business One UI button combo, exposing its valid values and data binding as wrapper
 * children and forwarding caption, expand type and selection to the COM object. The constructor
 * builds one DisposableValidValues and one DisposableDataBind, keeps them in fields and registers
 * each with AddChildObject under a fixed key. Select and SelectExclusive read the valid-values
 * child back through ChildObjects by that same key, so the key string must stay identical in all
 * three places.
 */
using SAPbouiCOM;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Permissions;
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableButtonCombo:DisposableBase
    {
        private DisposableValidValues _validValues;
        private DisposableDataBind _dataBind;
        public DisposableDataBind DataBind{
            get{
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
        /// <summary>
        /// Reads the selected entry from COM, then returns the matching wrapper from _validValues
        /// looked up by its Value, not the raw COM entry.
        /// </summary>
        public DisposableValidValue Selected
        {
            get
            {
                var selected= (OriginalComObject as ButtonCombo).Selected;
                return _validValues.Item(selected.Value);
            }
        }
        public string Caption
        {
            get
            {
                return (OriginalComObject as ButtonCombo).Caption;
            }
            set
            {
                (OriginalComObject as ButtonCombo).Caption = value;
            }
        }
        public BoExpandType ExpandType
        {
            get
            {
                return (OriginalComObject as ButtonCombo).ExpandType;
            }
            set
            {
                (OriginalComObject as ButtonCombo).ExpandType = value;
            }
        }

        public DisposableButtonCombo(ButtonCombo buttonCombo, IDisposableBase item) : base(buttonCombo, item)
        {
            var validValues=(OriginalComObject as ButtonCombo).ValidValues;
            var originalDataBind= (OriginalComObject as ButtonCombo).DataBind;
            _validValues = new DisposableValidValues(validValues, this);
            _dataBind=new DisposableDataBind(originalDataBind,this);

            // These keys are how ChildObjects finds the children later; Select and SelectExclusive
            // index ChildObjects with the first one.
            AddChildObject("DC3F9D65-A00C-4046-BD3F-415B01BB42B5", _validValues);
            AddChildObject("21350166-5336-47A3-98E4-D5ED4D797A09", _dataBind);
        }
        /// <summary>
        /// Logged call. When searching by value, it throws ValidValueDoesNotExistException before
        /// calling into COM when the index is not a registered valid value.
        /// </summary>
        [Log]
        [Log(LogLevel.Error)]
        public void Select(string Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue)
        {
            // Only a by-value search is checked: with psk_ByValue and Index "B", the valid-values
            // child's own ChildObjects must contain key "B", while any other search key sets
            // isContains to true and leaves the check to COM.
            bool isContains = SearchKey != BoSearchKey.psk_ByValue || ChildObjects["DC3F9D65-A00C-4046-BD3F-415B01BB42B5"].ChildObjects.ContainsKey(Index);
            if (!isContains)
            {
                throw new ValidValueDoesNotExistException();
            }
            (OriginalComObject as ButtonCombo).Select(Index, SearchKey);
        }
        /// <summary>
        /// Same check and exception as Select, then calls the COM SelectExclusive instead.
        /// </summary>
        [Log]
        [Log(LogLevel.Error)]
        public void SelectExclusive(string Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue)
        {
            bool isContains = SearchKey != BoSearchKey.psk_ByValue || ChildObjects["DC3F9D65-A00C-4046-BD3F-415B01BB42B5"].ChildObjects.ContainsKey(Index);
            if (!isContains)
            {
                throw new ValidValueDoesNotExistException();
            }
            (OriginalComObject as ButtonCombo).SelectExclusive(Index, SearchKey);
        }
    }
}
