/*
 * Represents one child row of a maintainable item, backed by the table "@CT_PF_MIT6", that pairs
 * an aspect with a point. When certain fields change, an event handler fills in dependent fields.
 * It reads inspection point type and method documents, and the parent MaintainableItem's Aspects
 * and Points collections. Before the row is added or updated, a check queries the same table and
 * throws a translated exception if another row already uses this row's U_MESRWID. Every data
 * property reads and writes the FieldDictionary entry named after its column. InitChild wires up
 * the row-number mapping and the change handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Method;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    class AspectPoint : ChildBeans, IAspectPoint
    {
        public AspectPoint(bool master, IUDOBean bean) : base(master, bean)
        {
        }

        public AspectPoint(bool master) : base(master)
        {
        }

        public AspectPoint(ChildBeans b) : base(b)
        {
        }

        /// <summary>
        /// One-based row number built from the zero-based CurrentPos, so CurrentPos 0 gives "1".
        /// InitChild maps it to the "MIT6_RowNo" column.
        /// </summary>
        public string UdsRowNo
        {
            get
            {
                return (CurrentPos + 1).ToString();
            }
        }

        /// <summary>
        /// Hides the base enumerator so that callers iterating the collection get IAspectPoint
        /// items, via ChildBeansEnum over this bean.
        /// </summary>
        public new IEnumerator<IAspectPoint> GetEnumerator()
        {
            return new ChildBeansEnum<IAspectPoint>(this);
        }

        /// <summary>
        /// The non-generic path hands back the same typed enumerator, so both forms of iteration
        /// yield the same items.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Validate runs before the base hook. When it throws, base.BeforeAdd is never reached and
        /// the add does not go through.
        /// </summary>
        public override bool BeforeAdd()
        {
            Validate();
            return base.BeforeAdd();
        }

        /// <summary>
        /// Same guard as BeforeAdd, so an update also cannot move this row onto a MES id that
        /// another row already holds.
        /// </summary>
        public override bool BeforeUpdate()
        {
            Validate();
            return base.BeforeUpdate();
        }

        /// <summary>
        /// Throws when IsMESIPAssigned finds a conflicting row; otherwise it returns silently and
        /// lets the caller continue.
        /// </summary>
        private void Validate()
        {
            string miCode, aspectPointCode;
            if (IsMESIPAssigned(out miCode, out aspectPointCode))
            {
                // The message arguments are this row's aspect point id and MES id, followed by the
                // Code and U_AspectPointId of the row that already holds the MES id.
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintainableItem_MESIPIsCurrentlyAssigned",
                            U_AspectPointId,
                            U_MESRWID,
                            miCode,
                            aspectPointCode));
            }
        }

        /// <summary>
        /// Registers UdsRowNo as a dynamic field for the row-number column and subscribes the
        /// change dispatcher. Until this runs, none of the lookup handlers below fire.
        /// </summary>
        public override void InitChild()
        {
            List_DynamicFields.Add("UdsRowNo", "MIT6_RowNo");
            RowNumUDS = "MIT6_RowNo";

            ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// Routes a changed property name to its lookup handler. Changes to any other property are
        /// ignored here.
        /// </summary>
        private void OnValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            switch (eventArgs.PropertyName)
            {
                case "U_PointType":
                    OnU_PointTypeChanged(sender, eventArgs);
                    break;
                case "U_MethodCode":
                    OnU_MethodCodeChanged(sender, eventArgs);
                    break;
                case "U_Aspect":
                    OnU_AspectChanged(sender, eventArgs);
                    break;
                case "U_PointId":
                    OnU_PointIdChanged(sender, eventArgs);
                    break;
            }
        }

        /// <summary>
        /// Fills U_PointTypeDescription from the inspection point type document. The description is
        /// copied only when GetByKey returns 0; any other result leaves it unchanged.
        /// </summary>
        private void OnU_PointTypeChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            // Clearing the point type returns early, so the previously copied description is left
            // in place.
            if (string.IsNullOrEmpty(U_PointType))
            {
                return;
            }

            try
            {
                var pointType = UdoFactoryClass.CreateDocument(Token, ObjectTypes.InspectionPointType) as IPointType;
                if (pointType.GetByKey(U_PointType) == 0)
                {
                    U_PointTypeDescription = pointType.U_Description;
                }
            }
            catch (Exception)
            {
                // Any exception during the lookup blanks the point type instead of propagating, so
                // the bad code does not stay on the row.
                U_PointType = "";
            }
        }

        /// <summary>
        /// Fills U_MethodClassCode from the inspection method document. It follows the same pattern
        /// as the point type handler: copy the value only when GetByKey returns 0, and blank the
        /// code on an exception.
        /// </summary>
        private void OnU_MethodCodeChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_MethodCode))
            {
                return;
            }

            try
            {
                var method = UdoFactoryClass.CreateDocument(Token, ObjectTypes.InspectionMethod) as IMethod;
                if (method.GetByKey(U_MethodCode) == 0)
                {
                    U_MethodClassCode = method.U_ClassCode;
                }
            }
            catch (Exception)
            {
                U_MethodCode = "";
            }
        }

        /// <summary>
        /// Copies the method code, nominal value, unit, and all min/max limits and their work-order
        /// fields from the first entry in the parent's Aspects whose U_Aspect matches. It also
        /// stamps U_Date with the company date. If nothing matches, the row is left as it was.
        /// </summary>
        private void OnU_AspectChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_Aspect))
            {
                return;
            }

            try
            {
                // If Parent is not a MaintainableItem, the "as" cast yields null, and the
                // resulting NullReferenceException is caught below, which clears U_Aspect.
                var aspect = (Parent as MaintainableItem).Aspects.FirstOrDefault(x => x.U_Aspect == U_Aspect);

                if (aspect != null)
                {
                    U_AspectDescription = aspect.U_AspectDescription;
                    // This assignment changes U_MethodCode, the property that
                    // OnU_MethodCodeChanged watches for its class-code lookup.
                    U_MethodCode = aspect.U_MethodCode;
                    U_NominalValue = aspect.U_NominalValue;
                    U_Uom = aspect.U_Uom;
                    U_MinExtreme = aspect.U_MinExtreme;
                    U_MinCritical = aspect.U_MinCritical;
                    U_MinPreventive = aspect.U_MinPreventive;
                    U_MinStdWO = aspect.U_MinStdWO;
                    U_MinPrevWO = aspect.U_MinPrevWO;
                    U_MinExtremeWO = aspect.U_MinExtremeWO;
                    U_MaxExtreme = aspect.U_MaxExtreme;
                    U_MaxCritical = aspect.U_MaxCritical;
                    U_MaxPreventive = aspect.U_MaxPreventive;
                    U_MaxStdWO = aspect.U_MaxStdWO;
                    U_MaxPrevWO = aspect.U_MaxPrevWO;
                    U_MaxExtremeWO = aspect.U_MaxExtremeWO;
                    U_Date = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token);
                }
            }
            catch (Exception)
            {
                U_Aspect = "";
            }
        }

        /// <summary>
        /// Copies the point description, type and type description from the first entry in the
        /// parent's Points whose U_PointId matches, and stamps U_Date. If no point matches, nothing
        /// changes. If the lookup throws, U_PointId is cleared.
        /// </summary>
        private void OnU_PointIdChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(U_PointId))
            {
                return;
            }

            try
            {
                var point = (Parent as MaintainableItem).Points.FirstOrDefault(x => x.U_PointId == U_PointId);

                if (point != null)
                {
                    U_PointDescription = point.U_PointDescription;
                    // This assignment changes U_PointType, which OnU_PointTypeChanged watches. The
                    // point's own type description is copied on the next line.
                    U_PointType = point.U_PointType;
                    U_PointTypeDescription = point.U_PointTypeDescription;
                    U_Date = CylaLia.Core.Connection.ConnectionHolder.GetCompanyDate(Token);
                }
            }
            catch (Exception)
            {
                U_PointId = "";
            }
        }

        /// <summary>
        /// A row counts as filled only when the aspect point id, the aspect, and the point id are
        /// all non-empty. A row with just one or two of them returns false.
        /// </summary>
        public override bool IsRowFilled()
        {
            if (!string.IsNullOrEmpty(U_AspectPointId) && !string.IsNullOrEmpty(U_Aspect) && !string.IsNullOrEmpty(U_PointId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first row in the table that shares this U_MESRWID but differs in
        /// Code or U_AspectPointId. The out parameters then hold that row's values. Example: this
        /// row has Code "A", id "P1", and MES id "M". A stored row with "A", "P1", "M" is this row
        /// itself and is skipped. A second row with "B", "P2", "M" returns true with miCode "B".
        /// </summary>
        private bool IsMESIPAssigned(out string miCode, out string aspectPointCode)
        {
            // Both outputs start empty, so the early false return and an empty result set leave
            // them as "".
            miCode = aspectPointCode = "";

            // A null, empty, or whitespace-only MES id skips the query entirely, so rows without
            // an id never conflict.
            if (string.IsNullOrWhiteSpace(U_MESRWID))
            {
                return false;
            }

            // Builds a single-table query that selects Code and U_AspectPointId where U_MESRWID
            // equals the value passed to ExecuteSimpleParameters.
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_MIT6";
            qm.SetSimpleResultFields("Code", "U_AspectPointId");
            qm.SetSimpleWhereFields("U_MESRWID");

            // The recordset is disposed when the block ends, including when the loop returns
            // early.
            using (var rs = qm.ExecuteSimpleParameters(Token, U_MESRWID))
            {
                int count = rs.RecordCount;
                for (int i = 0; i < count; i++)
                {
                    miCode = rs.Fields.Item("Code").Value;
                    aspectPointCode = rs.Fields.Item("U_AspectPointId").Value;

                    // A match on both Code and U_AspectPointId is this same row, so the loop moves
                    // on. A difference in either one means another row holds the id.
                    if (miCode != Code || aspectPointCode != U_AspectPointId)
                    {
                        return true;
                    }

                    // Advances only after the current record has been compared. When the loop ends
                    // without a conflict, the outputs keep the last record read, but false is
                    // returned.
                    rs.MoveNext();
                }
            }

            return false;
        }

        #region Properties

        /// <summary>
        /// Code and U_AspectPointId together identify this row in IsMESIPAssigned. Like every
        /// property in this region, this one reads and writes the FieldDictionary entry of the same
        /// name.
        /// </summary>
        public string Code
        {
            get
            {
                return FieldDictionary["Code"].Value;
            }
            set
            {
                FieldDictionary["Code"].Value = value;
            }
        }

        public Int32 LineId
        {
            get
            {
                return FieldDictionary["LineId"].Value;
            }
            set
            {
                FieldDictionary["LineId"].Value = value;
            }
        }

        public string Object
        {
            get
            {
                return FieldDictionary["Object"].Value;
            }
            set
            {
                FieldDictionary["Object"].Value = value;
            }
        }

        public Int32 LogInst
        {
            get
            {
                return FieldDictionary["LogInst"].Value;
            }
            set
            {
                FieldDictionary["LogInst"].Value = value;
            }
        }

        public string U_AspectPointId
        {
            get
            {
                return FieldDictionary["U_AspectPointId"].Value;
            }
            set
            {
                FieldDictionary["U_AspectPointId"].Value = value;
            }
        }

        public string U_Description
        {
            get
            {
                return FieldDictionary["U_Description"].Value;
            }
            set
            {
                FieldDictionary["U_Description"].Value = value;
            }
        }

        /// <summary>
        /// Set to the company date from the connection whenever an aspect or point lookup copies
        /// values in.
        /// </summary>
        public DateTime U_Date
        {
            get
            {
                return FieldDictionary["U_Date"].Value;
            }
            set
            {
                FieldDictionary["U_Date"].Value = value;
            }
        }

        public string U_Aspect
        {
            get
            {
                return FieldDictionary["U_Aspect"].Value;
            }
            set
            {
                FieldDictionary["U_Aspect"].Value = value;
            }
        }

        public string U_AspectDescription
        {
            get
            {
                return FieldDictionary["U_AspectDescription"].Value;
            }
            set
            {
                FieldDictionary["U_AspectDescription"].Value = value;
            }
        }

        /// <summary>
        /// Copied from the matched aspect. Its own change handler then supplies U_MethodClassCode.
        /// </summary>
        public string U_MethodCode
        {
            get
            {
                return FieldDictionary["U_MethodCode"].Value;
            }
            set
            {
                FieldDictionary["U_MethodCode"].Value = value;
            }
        }

        public string U_MethodClassCode
        {
            get
            {
                return FieldDictionary["U_MethodClassCode"].Value;
            }
            set
            {
                FieldDictionary["U_MethodClassCode"].Value = value;
            }
        }

        /// <summary>
        /// This value and the min/max and work-order properties below are copied as a group from
        /// the matched aspect whenever U_Aspect changes.
        /// </summary>
        public double U_NominalValue
        {
            get
            {
                return FieldDictionary["U_NominalValue"].Value;
            }
            set
            {
                FieldDictionary["U_NominalValue"].Value = value;
            }
        }

        public string U_Uom
        {
            get
            {
                return FieldDictionary["U_Uom"].Value;
            }
            set
            {
                FieldDictionary["U_Uom"].Value = value;
            }
        }

        public double U_MinExtreme
        {
            get
            {
                return FieldDictionary["U_MinExtreme"].Value;
            }
            set
            {
                FieldDictionary["U_MinExtreme"].Value = value;
            }
        }

        public double U_MinCritical
        {
            get
            {
                return FieldDictionary["U_MinCritical"].Value;
            }
            set
            {
                FieldDictionary["U_MinCritical"].Value = value;
            }
        }

        public double U_MinPreventive
        {
            get
            {
                return FieldDictionary["U_MinPreventive"].Value;
            }
            set
            {
                FieldDictionary["U_MinPreventive"].Value = value;
            }
        }

        public string U_MinStdWO
        {
            get
            {
                return FieldDictionary["U_MinStdWO"].Value;
            }
            set
            {
                FieldDictionary["U_MinStdWO"].Value = value;
            }
        }

        public string U_MinPrevWO
        {
            get
            {
                return FieldDictionary["U_MinPrevWO"].Value;
            }
            set
            {
                FieldDictionary["U_MinPrevWO"].Value = value;
            }
        }

        public string U_MinExtremeWO
        {
            get
            {
                return FieldDictionary["U_MinExtremeWO"].Value;
            }
            set
            {
                FieldDictionary["U_MinExtremeWO"].Value = value;
            }
        }

        public double U_MaxExtreme
        {
            get
            {
                return FieldDictionary["U_MaxExtreme"].Value;
            }
            set
            {
                FieldDictionary["U_MaxExtreme"].Value = value;
            }
        }

        public double U_MaxCritical
        {
            get
            {
                return FieldDictionary["U_MaxCritical"].Value;
            }
            set
            {
                FieldDictionary["U_MaxCritical"].Value = value;
            }
        }

        public double U_MaxPreventive
        {
            get
            {
                return FieldDictionary["U_MaxPreventive"].Value;
            }
            set
            {
                FieldDictionary["U_MaxPreventive"].Value = value;
            }
        }

        public string U_MaxStdWO
        {
            get
            {
                return FieldDictionary["U_MaxStdWO"].Value;
            }
            set
            {
                FieldDictionary["U_MaxStdWO"].Value = value;
            }
        }

        public string U_MaxPrevWO
        {
            get
            {
                return FieldDictionary["U_MaxPrevWO"].Value;
            }
            set
            {
                FieldDictionary["U_MaxPrevWO"].Value = value;
            }
        }

        public string U_MaxExtremeWO
        {
            get
            {
                return FieldDictionary["U_MaxExtremeWO"].Value;
            }
            set
            {
                FieldDictionary["U_MaxExtremeWO"].Value = value;
            }
        }

        /// <summary>
        /// Together with U_Aspect and U_AspectPointId, required by IsRowFilled. A change triggers
        /// the copy from the parent's Points.
        /// </summary>
        public string U_PointId
        {
            get
            {
                return FieldDictionary["U_PointId"].Value;
            }
            set
            {
                FieldDictionary["U_PointId"].Value = value;
            }
        }

        public string U_PointDescription
        {
            get
            {
                return FieldDictionary["U_PointDescription"].Value;
            }
            set
            {
                FieldDictionary["U_PointDescription"].Value = value;
            }
        }

        /// <summary>
        /// Filled either directly or from the selected point. A change triggers the description
        /// lookup in the point type document.
        /// </summary>
        public string U_PointType
        {
            get
            {
                return FieldDictionary["U_PointType"].Value;
            }
            set
            {
                FieldDictionary["U_PointType"].Value = value;
            }
        }

        public string U_PointTypeDescription
        {
            get
            {
                return FieldDictionary["U_PointTypeDescription"].Value;
            }
            set
            {
                FieldDictionary["U_PointTypeDescription"].Value = value;
            }
        }

        /// <summary>
        /// The id whose single use is enforced by Validate before the row is added or updated. A
        /// whitespace-only value is treated as absent.
        /// </summary>
        public string U_MESRWID
        {
            get
            {
                return FieldDictionary["U_MESRWID"].Value;
            }
            set
            {
                FieldDictionary["U_MESRWID"].Value = value;
            }
        }
        #endregion Properties
    }
}
