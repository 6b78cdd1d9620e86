/*
 * Exposes a maintenance template's checkpoint-value rows as a typed, enumerable child collection,
 * with each property reading or writing a named entry of the inherited FieldDictionary. InitChild
 * registers the row-number field and hooks the value-changed event, which the template lookup
 * depends on. When U_TemplateMO gets a non-empty key, the row loads that maintenance order
 * template, copies its priority and sets the status to work request.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.TemplateCheckpoint
{
    class CheckPointValues : ChildBeans, ICheckPointValues
    {

        public CheckPointValues(bool master, IUDOBean bean) : base(master, bean)
        {

        }


        public CheckPointValues(bool master) : base(master)
        {

        }

        public CheckPointValues(ChildBeans b) : base(b)
        {

        }

        /// <summary>
        /// Hands this collection to ChildBeansEnum, which does the row walking; the non-generic
        /// overload below delegates here so both interfaces share one enumerator.
        /// </summary>
        public IEnumerator<ICheckPointValues> GetEnumerator()
        {
            return new ChildBeansEnum<ICheckPointValues>(this);

        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override void InitChild()
        {
            // Ties the computed UdsRowNo property to the TCH2_RowNo column, which RowNumUDS also
            // names as the row-number column.
            List_DynamicFields.Add("UdsRowNo", "TCH2_RowNo");
            RowNumUDS = "TCH2_RowNo";
            ValueChanged += new Core.Structures.PropertyChangedEventHandler(OnValueChanged);
        }

        public string UdsRowNo
        {
            // Gives the one-based position of the current row: CurrentPos 0 yields "1" and
            // CurrentPos 4 yields "5".
            get { return (CurrentPos + 1).ToString(); }

        }

        private void OnValueChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Only U_TemplateMO changes have follow-up logic; all other property names are
            // ignored.
            switch (eventArgs.PropertyName)
            {
                case "U_TemplateMO":
                    OnU_TemplateMOChanged(sender, eventArgs);
                    break;
            }
        }

        private void OnU_TemplateMOChanged(object sender, Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // An empty key means no template is chosen, so nothing is looked up and priority and
            // status keep their values.
            if (string.IsNullOrEmpty(U_TemplateMO))
                return;
            try
            {
                var templateBean =
                    UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrderTemplate) as Documents.PlantMaintenance.MaintenanceOrderTemplate.IMaintenanceOrderTemplate;
                // A non-zero GetByKey result means the template was not loaded, so the row keeps
                // its current priority and status.
                if (((IUDOBean)templateBean).GetByKey(U_TemplateMO) != 0) return;
                U_MOPriority = templateBean.U_MOPriority;
                U_MOStatus = Common.MaintenanceOrderStatus.WorkRequest;
            }
            catch (System.Exception)
            {
                // Any failure while creating or reading the template clears the key, which leaves
                // the row unfilled by IsRowFilled.
                U_TemplateMO = "";

            }
        }

        public override bool IsRowFilled()
        {
            return (!string.IsNullOrEmpty(U_TemplateMO));
        }


        /// <summary>
        /// The new modifier hides the base members of the same name, so these reads and writes go
        /// directly to this row's FieldDictionary entries.
        /// </summary>
        public new string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public new int LineId
        {
            get { return FieldDictionary["LineId"].Value; }
            set { FieldDictionary["LineId"].Value = value; }
        }

        public new string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public new int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public double U_RangeValueFrom
        {
            get { return FieldDictionary["U_RangeValueFrom"].Value; }
            set { FieldDictionary["U_RangeValueFrom"].Value = value; }
        }
        public double U_RangeValueTo
        {
            get { return FieldDictionary["U_RangeValueTo"].Value; }
            set { FieldDictionary["U_RangeValueTo"].Value = value; }
        }
        public string U_TemplateMO
        {
            get { return FieldDictionary["U_TemplateMO"].Value; }
            set { FieldDictionary["U_TemplateMO"].Value = value; }
        }
        /// <summary>
        /// Declares WorkRequest as the default status, which is the same value
        /// OnU_TemplateMOChanged assigns after loading a template.
        /// </summary>
        [System.ComponentModel.DefaultValue(Common.MaintenanceOrderStatus.WorkRequest)]
        public Common.MaintenanceOrderStatus U_MOStatus
        {
            get { return FieldDictionary["U_MOStatus"].Value; }
            set { FieldDictionary["U_MOStatus"].Value = value; }
        }
        public string U_MOPriority
        {
            get { return FieldDictionary["U_MOPriority"].Value; }
            set { FieldDictionary["U_MOPriority"].Value = value; }
        }

        public string U_Memo
        {
            get { return FieldDictionary["U_Memo"].Value; }
            set { FieldDictionary["U_Memo"].Value = value; }
        }




    }
}
