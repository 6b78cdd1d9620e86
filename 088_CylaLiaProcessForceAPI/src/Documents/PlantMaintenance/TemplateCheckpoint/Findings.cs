/*
 * Models the finding rows of a template checkpoint as a child collection whose properties read and
 * write named FieldDictionary entries. InitChild binds the display row number to the TCH1_RowNo
 * column and subscribes to the base ValueChanged event. From then on, a new U_TemplateMO or
 * U_FindCode loads the matching maintenance order template or inspection finding by that key and
 * copies its priority and status, or its description and general flag, into the row. A lookup that
 * throws clears the key that started it. A row counts as filled only when it has a finding code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Finding;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using PropertyChangedEventArgs = CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint
{
    [Log(AttributeExclude = true)]
    [Log]

    class Findings : ChildBeans, IFindings, IUDOChildBean, IEnumerable<IFindings>
    {
        public string Code
        {
            get => FieldDictionary["Code"].Value;
            set => (FieldDictionary["Code"].Value) = value;
        }

        public int LineId
        {
            get => FieldDictionary["LineId"].Value;
            set => (FieldDictionary["LineId"].Value) = value;
        }

        public string Object
        {
            get => FieldDictionary["Object"].Value;
            set => (FieldDictionary["Object"].Value) = value;
        }

        public int LogInst
        {
            get => FieldDictionary["LogInst"].Value;
            set => (FieldDictionary["LogInst"].Value) = value;
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_Select
        {
            get => FieldDictionary["U_Select"].Value;
            set => (FieldDictionary["U_Select"].Value) = value;
        }

        public string U_FindCode
        {
            get => FieldDictionary["U_FindCode"].Value;
            set => (FieldDictionary["U_FindCode"].Value) = value;
        }

        public string U_Description
        {
            get => FieldDictionary["U_Description"].Value;
            set => (FieldDictionary["U_Description"].Value) = value;
        }

        [DefaultValue(YesNoType.No)]
        public YesNoType U_General
        {
            get => FieldDictionary["U_General"].Value;
            set => (FieldDictionary["U_General"].Value) = value;
        }

        public string U_MIClass
        {
            get => FieldDictionary["U_MIClass"].Value;
            set => (FieldDictionary["U_MIClass"].Value) = value;
        }

        public string U_MICategory
        {
            get => FieldDictionary["U_MICategory"].Value;
            set => (FieldDictionary["U_MICategory"].Value) = value;
        }

        public string U_TemplateMO
        {
            get => FieldDictionary["U_TemplateMO"].Value;
            set => (FieldDictionary["U_TemplateMO"].Value) = value;
        }

        /// <summary>
        /// The declared default matches the status OnU_TemplateMOChanged assigns after a successful
        /// template lookup.
        /// </summary>
        [DefaultValue(MaintenanceOrderStatus.WorkRequest)]
        public MaintenanceOrderStatus U_MOStatus
        {
            get => FieldDictionary["U_MOStatus"].Value;
            set => (FieldDictionary["U_MOStatus"].Value) = value;
        }

        public string U_MOPriority
        {
            get => FieldDictionary["U_MOPriority"].Value;
            set => (FieldDictionary["U_MOPriority"].Value) = value;
        }

        public string U_Memo
        {
            get => FieldDictionary["U_Memo"].Value;
            set => FieldDictionary["U_Memo"].Value = value;
        }

        public Findings(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public Findings(bool master) : base(master)
        {
        }

        public Findings(ChildBeans b) : base(b)
        {
        }
        /// <summary>
        /// Gives a one-based row number from the zero-based CurrentPos, so CurrentPos 2 yields "3";
        /// InitChild maps this property to the TCH1_RowNo column.
        /// </summary>
        public string UdsRowNo
        {
            get => (CurrentPos + 1).ToString();
        }

        public IEnumerator<IFindings> GetEnumerator()
        {
            // Rows are walked through ChildBeansEnum over this collection, typed as IFindings.
            return new ChildBeansEnum<IFindings>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Registers UdsRowNo as a dynamic field under the TCH1_RowNo column, the same name
            // that RowNumUDS is given next.
            List_DynamicFields.Add("UdsRowNo", "TCH1_RowNo");
            this.RowNumUDS = "TCH1_RowNo";
            // The lookup handlers run only once InitChild has been called, and every further call
            // adds another subscription, so one change would trigger the lookup again for each.
            base.ValueChanged += OnValueChanged;
        }

        private void OnValueChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only the two key fields start lookups; any other property, including the ones the
            // handlers themselves assign, falls through the switch unchanged.
            switch (eventArgs.PropertyName)
            {
                case "U_TemplateMO":
                    OnU_TemplateMOChanged(sender, eventArgs);
                    break;
                case "U_FindCode":
                    OnU_FindCodeChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnU_TemplateMOChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // An empty key leaves nothing to look up, which also covers the empty value the catch
            // block writes back.
            if (string.IsNullOrEmpty(U_TemplateMO))
            {
                return;
            }
            try
            {
                var _Template = (IMaintenanceOrderTemplate)UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrderTemplate);
                // Values are copied only when GetByKey returns 0; any other result leaves the row
                // as it was. Priority comes from the template, while status is always set to
                // WorkRequest rather than taken from it.
                if (_Template.GetByKey(U_TemplateMO) == 0)
                {
                    U_MOPriority = _Template.U_MOPriority;
                    U_MOStatus = MaintenanceOrderStatus.WorkRequest;
                }

            }
            catch (Exception)
            {
                // Any exception while creating the template document or looking it up discards the
                // entered key, so the row never keeps a template code whose lookup threw.
                this.U_TemplateMO = "";
            }

        }

        private void OnU_FindCodeChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(this.U_FindCode))
            {
                return;
            }
            try
            {
                var _Finding = (IFinding)UdoFactoryClass.CreateDocument(Token, ObjectTypes.InspectionFinding);
                // As with templates, description and general flag are copied only when GetByKey
                // returns 0.
                if (_Finding.GetByKey(U_FindCode) == 0)
                {
                    U_Description = _Finding.U_Description;
                    U_General = _Finding.U_General;
                }
            }
            catch (Exception)
            {
                // An exception while creating the finding document or looking it up clears the
                // finding code, which also makes IsRowFilled report the row as empty.
                this.U_FindCode = "";
            }
        }

        /// <summary>
        /// Filled depends on the finding code alone; for example, a row with only U_Memo and
        /// U_Description set still counts as empty.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(this.U_FindCode))
                return true;
            return false;
        }
    }
}
