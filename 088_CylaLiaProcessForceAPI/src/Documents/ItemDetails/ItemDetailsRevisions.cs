/*
 * Exposes a revision row's Code and LineId as typed properties that read and write entries of the
 * inherited field dictionary, so the values live there rather than in this class. Add and remove
 * accessors gather event subscribers into private delegate fields. After data is loaded, a form's
 * matrix can be refreshed from its bound source.
 */
using System;
using System.ComponentModel;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal partial class ItemDetailsRevisions : ChildBeans, IItemDetailsRevisions
    {
        private EventHandler codeChanged;
        private EventHandler lineIdChanged;
        private EventHandler ObjectChangedHandler;
        private EventHandler LogInstChangedHandler;
        private EventHandler changedHandler1;
        private ChildBeans.BeforeFieldChangedDelegate beforeFieldChangedHandler;
        private EventHandler changedHandler2;
        private EventHandler onDetailChanged;
        private EventHandler onLineChanged;
        private EventHandler changedHandler3;
        private EventHandler changedHandler4;
        private EventHandler onQuantityChanged;
        private EventHandler onDateChanged;
        private EventHandler changedHandler5;
        private EventHandler changedHandler6;
        private EventHandler onCostChanged;
        private EventHandler onTotalChanged;

        public event EventHandler CodeChanged
        {
            // Subscribers are combined into codeChanged; removing a handler that was never added
            // leaves the delegate unchanged.
            add { codeChanged += value; }
            remove { codeChanged -= value; }
        }
        /// <summary>
        /// Reads and writes pass straight through to the "Code" entry, so changes made through
        /// FieldDictionary elsewhere appear here too.
        /// </summary>
        public string Code { get => FieldDictionary["Code"].Value; set => FieldDictionary["Code"].Value = value; }
        public event EventHandler LineIdChanged
        {
            add { lineIdChanged += value; }
            remove { lineIdChanged -= value; }
        }
        /// <summary>
        /// The attribute only records 0 as a default for designers and serializers; the getter
        /// still returns whatever the "LineId" entry holds.
        /// </summary>
        [DefaultValue(0)]
        public int LineId { get => FieldDictionary["LineId"].Value; set => FieldDictionary["LineId"].Value = value; }

        /// <summary>
        /// Looks up the item with id matrixId, casts its Specific to a Matrix and reloads its rows
        /// from the bound data source, so call it after that source is filled.
        /// </summary>
        public void AfterLoadToForm(SAPbouiCOM.Form frm, string matrixId)
        {
            ((SAPbouiCOM.Matrix)frm.Items.Item(matrixId).Specific).LoadFromDataSource();
        }
    }
}
