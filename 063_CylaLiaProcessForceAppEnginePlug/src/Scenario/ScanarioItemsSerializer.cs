/*
 * Maps one scenario item between the plugin's ScanarioItems model and the ProcessForce
 * IScanarioItems child bean, in both directions. The item's vendor lead times and internal vendor
 * lead times are not held by the item bean. They sit in two flat collections on the parent
 * scenario and are linked to the item by item code and revision, so every method first climbs to
 * the parent through IAdvancedUDOChildBean.Parent. ToModel copies the header fields and gathers
 * the matching filled rows. Update applies only the model values that are present, then prunes and
 * edits rows by line number. FillNew and FillNewExtended write a new item and append every model
 * row; the extended form also carries line numbers and priorities across.
 */
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    /// <summary>
    /// The three writing methods share one order: header fields, then UDFsToUdo for the item, then
    /// the lead-time collection, then the internal lead-time collection. Each collection is
    /// positioned by moving its current line, and each row edit lands on whatever line the
    /// collection object points to at that moment.
    /// </summary>
    public class ScanarioItemsSerializer : ProcessForceUdoChildBeanSerializer<ScanarioItems, IScanarioItems>
    {
        /// <summary>
        /// Builds a fresh model from the bean. Both child lists are always created, so an item with
        /// no matching rows yields two empty lists rather than null.
        /// </summary>
        public override ScanarioItems ToModel(IScanarioItems udoChild)
        {
            // The lead-time rows live on the parent scenario, so the parent is fetched first. If
            // the bean is not an IAdvancedUDOChildBean, or its parent is not an IScenario, a
            // NullReferenceException is raised at the first use.
            IScenario udo = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;
            ScanarioItems model = new ScanarioItems();
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_Revision = udoChild.U_Revision;
            // This nullable cast converts the bean's enum to the model enum with the same
            // underlying number. Every YesNoType field below follows this pattern, and
            // U_VendorSelectionStrategy does the same with MRPVendorSelectionStrategy.
            model.U_Selected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Selected);
            model.U_CustPrcrMethod = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustPrcrMethod);
            model.U_ProcurementMethod = udoChild.U_ProcurementMethod;
            model.U_CustComponentWH = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustComponentWH);
            model.U_ComponentWH = udoChild.U_ComponentWH;
            model.U_CustOrderMultiple = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustOrderMultiple);
            model.U_OrderMultiple = udoChild.U_OrderMultiple;
            model.U_CustMinOrderQty = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustMinOrderQty);
            model.U_MinOrderQty = udoChild.U_MinOrderQty;
            model.U_CustMaxOrderQty = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustMaxOrderQty);
            model.U_MaxOrderQty = udoChild.U_MaxOrderQty;
            model.U_CustLeadTime = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustLeadTime);
            model.U_LeadTime = udoChild.U_LeadTime;
            model.U_CustILeadTime = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustILeadTime);
            model.U_ILeadTime = udoChild.U_ILeadTime;
            model.U_CustILeadTimeScope = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustILeadTimeScope);
            model.U_ILeadTimeScope = udoChild.U_ILeadTimeScope;
            model.U_VendorSelectionStrategy = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.MRPVendorSelectionStrategy?)(udoChild.U_VendorSelectionStrategy);
            model.U_CustCardCode = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustCardCode);
            model.U_CardCode = udoChild.U_CardCode;
            model.U_CustOrderInterval = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustOrderInterval);
            model.U_OrderInterval = udoChild.U_OrderInterval;
            model.U_LineNum = udoChild.U_LineNum;
            // User-defined fields are copied after the typed fields; each child row below gets its
            // own call with that row's bean.
            UDFsToModel(udoChild, model);

            model.ItemsVendorLeadTimes = new List<ScenarioItemsVendorLeadTimes>();
            // Keeps only the rows of the scenario-wide collection whose item code and revision
            // equal this item's and that IsRowFilled reports as filled, so unfilled rows and rows
            // of other items are skipped. ToList is needed because ForEach is a List method.
            udo.ItemsVendorLeadTimes.Where(udoItemsVendorLeadTimes =>
            udoChild.U_ItemCode == udoItemsVendorLeadTimes.U_ItemCode &&
            udoChild.U_Revision == udoItemsVendorLeadTimes.U_Revision &&
            (udoItemsVendorLeadTimes as IAdvancedUDOChildBean).IsRowFilled()
            ).ToList().ForEach(
              udoItemsVendorLeadTimes =>
              {
                  ScenarioItemsVendorLeadTimes itemsVendorLeadTimes = new ScenarioItemsVendorLeadTimes();
                  // The entry is added to the list before its fields are set; because it is a
                  // reference, the assignments that follow still show in the list.
                  model.ItemsVendorLeadTimes.Add(itemsVendorLeadTimes);
                  itemsVendorLeadTimes.U_Priority = udoItemsVendorLeadTimes.U_Priority;
                  itemsVendorLeadTimes.U_CardCode = udoItemsVendorLeadTimes.U_CardCode;
                  itemsVendorLeadTimes.U_CustomRule = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItemsVendorLeadTimes.U_CustomRule);
                  itemsVendorLeadTimes.U_TrnspCode = udoItemsVendorLeadTimes.U_TrnspCode;
                  itemsVendorLeadTimes.U_Address = udoItemsVendorLeadTimes.U_Address;
                  itemsVendorLeadTimes.U_Active = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItemsVendorLeadTimes.U_Active);
                  itemsVendorLeadTimes.U_Add = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItemsVendorLeadTimes.U_Add);
                  itemsVendorLeadTimes.U_LeadTime = udoItemsVendorLeadTimes.U_LeadTime;
                  itemsVendorLeadTimes.U_LineNum = udoItemsVendorLeadTimes.U_LineNum;
                  UDFsToModel(udoItemsVendorLeadTimes, itemsVendorLeadTimes);
              }
            );

            // Same filter and copy for the internal vendor lead-time collection. These rows carry
            // no priority, transport code, active or add flag.
            model.ItemsVendorInternalLeadTimes = new List<ScenarioItemsInternalVendorLeadTimes>();
            udo.ItemsVendorInternalLeadTimes.Where(udoItemsVendorInternalLeadTimes =>
            udoChild.U_ItemCode == udoItemsVendorInternalLeadTimes.U_ItemCode &&
            udoChild.U_Revision == udoItemsVendorInternalLeadTimes.U_Revision &&
            (udoItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IsRowFilled()
            ).ToList().ForEach(
              udoItemsVendorInternalLeadTimes =>
              {
                  ScenarioItemsInternalVendorLeadTimes itemsVendorInternalLeadTimes = new ScenarioItemsInternalVendorLeadTimes();
                  model.ItemsVendorInternalLeadTimes.Add(itemsVendorInternalLeadTimes);
                  itemsVendorInternalLeadTimes.U_CardCode = udoItemsVendorInternalLeadTimes.U_CardCode;
                  itemsVendorInternalLeadTimes.U_Address = udoItemsVendorInternalLeadTimes.U_Address;
                  itemsVendorInternalLeadTimes.U_CustILeadTime = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItemsVendorInternalLeadTimes.U_CustILeadTime);
                  itemsVendorInternalLeadTimes.U_ILeadTime = udoItemsVendorInternalLeadTimes.U_ILeadTime;
                  itemsVendorInternalLeadTimes.U_LineNum = udoItemsVendorInternalLeadTimes.U_LineNum;
                  UDFsToModel(udoItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes);
              }
            );

            return model;
        }
        /// <summary>
        /// Performs a partial update: a model field that is null or has no value leaves the bean
        /// field as it is, and the item's own U_LineNum is never written. Each child collection is
        /// then reconciled against the model list by U_LineNum. Rows of this item that are missing
        /// from the model are deleted, entries with U_LineNum 0 become rows, and every other entry
        /// edits the row that has that line number.
        /// </summary>
        public override IScanarioItems Update(IScanarioItems udoChild, ScanarioItems model)
        {
            IScenario udo = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;
            // The header fields are written before the child rows are reconciled, so the row
            // matching below uses the new item code and revision. Rows stored under the old values
            // are not matched and stay as they are.
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            // Enum values go back by casting to the API enum, which keeps the underlying number.
            // The model and API members must therefore line up numerically, as in ToModel.
            if (model.U_Selected.HasValue) udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            if (model.U_CustPrcrMethod.HasValue) udoChild.U_CustPrcrMethod = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustPrcrMethod.Value);
            if (model.U_ProcurementMethod != null) udoChild.U_ProcurementMethod = model.U_ProcurementMethod;
            if (model.U_CustComponentWH.HasValue) udoChild.U_CustComponentWH = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustComponentWH.Value);
            if (model.U_ComponentWH != null) udoChild.U_ComponentWH = model.U_ComponentWH;
            if (model.U_CustOrderMultiple.HasValue) udoChild.U_CustOrderMultiple = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustOrderMultiple.Value);
            // Numeric fields are checked with HasValue and reference fields with a null check;
            // either way an absent model value keeps the bean's current value.
            if (model.U_OrderMultiple.HasValue) udoChild.U_OrderMultiple = model.U_OrderMultiple.Value;
            if (model.U_CustMinOrderQty.HasValue) udoChild.U_CustMinOrderQty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustMinOrderQty.Value);
            if (model.U_MinOrderQty.HasValue) udoChild.U_MinOrderQty = model.U_MinOrderQty.Value;
            if (model.U_CustMaxOrderQty.HasValue) udoChild.U_CustMaxOrderQty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustMaxOrderQty.Value);
            if (model.U_MaxOrderQty.HasValue) udoChild.U_MaxOrderQty = model.U_MaxOrderQty.Value;
            if (model.U_CustLeadTime.HasValue) udoChild.U_CustLeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustLeadTime.Value);
            if (model.U_LeadTime.HasValue) udoChild.U_LeadTime = model.U_LeadTime.Value;
            if (model.U_CustILeadTime.HasValue) udoChild.U_CustILeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustILeadTime.Value);
            if (model.U_ILeadTime != null) udoChild.U_ILeadTime = model.U_ILeadTime;
            if (model.U_CustILeadTimeScope.HasValue) udoChild.U_CustILeadTimeScope = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustILeadTimeScope.Value);
            if (model.U_ILeadTimeScope != null) udoChild.U_ILeadTimeScope = model.U_ILeadTimeScope;
            if (model.U_VendorSelectionStrategy.HasValue) udoChild.U_VendorSelectionStrategy = (global::CylaLia.ProcessForce.API.Enumerators.MRPVendorSelectionStrategy)(model.U_VendorSelectionStrategy.Value);
            if (model.U_CustCardCode.HasValue) udoChild.U_CustCardCode = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustCardCode.Value);
            if (model.U_CardCode != null) udoChild.U_CardCode = model.U_CardCode;
            if (model.U_CustOrderInterval.HasValue) udoChild.U_CustOrderInterval = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustOrderInterval.Value);
            if (model.U_OrderInterval.HasValue) udoChild.U_OrderInterval = model.U_OrderInterval.Value;

            // Writes the item's own user-defined fields; each child row gets a separate UDFsToUdo
            // call.
            UDFsToUdo(udoChild, model);

            // A missing list is treated as empty. The pruning step below then deletes every row of
            // this item from the collection.
            if (model.ItemsVendorLeadTimes == null) model.ItemsVendorLeadTimes = new List<ScenarioItemsVendorLeadTimes>();
            // IMasterBean.Childs holds every row of the collection across all items. Positions and
            // line numbers are read from these beans, while deletions and additions go through
            // udo.ItemsVendorLeadTimes.
            IList<IUDOChildBean> itemsVendorLeadTimesMasterBean = (udo.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
            // A row is removed when it has this item's code and revision and either no model entry
            // shares its U_LineNum or it is not filled. Positions are sorted high to low so that
            // each delete leaves the pending positions valid. With rows at 2 and 5, deleting 5
            // first keeps 2 correct, whereas deleting 2 first would shift the other row to 4.
            // OrderByDescending reads all positions before yielding the first one, so the
            // deletions do not disturb the query.
            foreach (int pos in itemsVendorLeadTimesMasterBean.Where(childBean => (childBean as IScenarioItemsVendorLeadTimes).U_ItemCode == udoChild.U_ItemCode && (childBean as IScenarioItemsVendorLeadTimes).U_Revision == udoChild.U_Revision &&
              (!model.ItemsVendorLeadTimes.Any(itemsVendorLeadTimes => childBean.U_LineNum == itemsVendorLeadTimes.U_LineNum) ||
                  !(childBean as IAdvancedUDOChildBean).IsRowFilled())
              ).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                // Deletes by position in the collection, which is why the positions were sorted in
                // descending order.
                udo.ItemsVendorLeadTimes.DelRowAtPos(pos);
            }

            // Entries are applied in list order, and each one edits the bean in place.
            model.ItemsVendorLeadTimes.ForEach(
              itemsVendorLeadTimes =>
              {
                  IScenarioItemsVendorLeadTimes udoItemsVendorLeadTimes = null;
                  if (itemsVendorLeadTimes.U_LineNum == 0)
                  {
                      udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                      if ((udo.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IsRowFilled())
                      {
                          udo.ItemsVendorLeadTimes.Add();
                          udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                      }
                      // The collection object stands for its current line, so writes through this
                      // reference go to the row that was just selected.
                      udoItemsVendorLeadTimes = udo.ItemsVendorLeadTimes;
                  }
                  else
                  {
                      // Existing rows are found by U_LineNum alone, across the rows of every item
                      // in the collection. The item code and revision set below then tie the found
                      // row to this item.
                      udoItemsVendorLeadTimes = itemsVendorLeadTimesMasterBean
                                                    .FirstOrDefault(childBean => (childBean as IScenarioItemsVendorLeadTimes).U_LineNum == itemsVendorLeadTimes.U_LineNum)
                                                    as IScenarioItemsVendorLeadTimes;
                      // An unknown line number aborts with NotFoundException, which names the
                      // field as the interface's full type name plus .U_LineNum and gives the
                      // missing value. Deletions and earlier entries have already been written to
                      // the beans at this point.
                      if (udoItemsVendorLeadTimes == null)
                          throw new NotFoundException(typeof(IScenarioItemsVendorLeadTimes).FullName + "." + nameof(IScenarioItemsVendorLeadTimes.U_LineNum), $"{itemsVendorLeadTimes.U_LineNum}");
                  }

                  // Item code and revision are always overwritten, which links the row to this
                  // item whether it was new or found.
                  udoItemsVendorLeadTimes.U_ItemCode = udoChild.U_ItemCode;
                  udoItemsVendorLeadTimes.U_Revision = udoChild.U_Revision;
                  if (itemsVendorLeadTimes.U_CardCode != null) udoItemsVendorLeadTimes.U_CardCode = itemsVendorLeadTimes.U_CardCode;
                  if (itemsVendorLeadTimes.U_CustomRule.HasValue) udoItemsVendorLeadTimes.U_CustomRule = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorLeadTimes.U_CustomRule.Value);
                  if (itemsVendorLeadTimes.U_TrnspCode.HasValue) udoItemsVendorLeadTimes.U_TrnspCode = itemsVendorLeadTimes.U_TrnspCode.Value;
                  if (itemsVendorLeadTimes.U_Address != null) udoItemsVendorLeadTimes.U_Address = itemsVendorLeadTimes.U_Address;
                  if (itemsVendorLeadTimes.U_Active.HasValue) udoItemsVendorLeadTimes.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorLeadTimes.U_Active.Value);
                  if (itemsVendorLeadTimes.U_Add.HasValue) udoItemsVendorLeadTimes.U_Add = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorLeadTimes.U_Add.Value);
                  // U_LeadTime is written without a presence check, so the model value always
                  // replaces the row's value.
                  udoItemsVendorLeadTimes.U_LeadTime = itemsVendorLeadTimes.U_LeadTime;
                  UDFsToUdo(udoItemsVendorLeadTimes, itemsVendorLeadTimes);
              }
            );

            // The internal vendor lead times are reconciled the same way. A null list counts as
            // empty, pruning uses the same rule and descending order, and line number 0 adds a row
            // or reuses the unfilled last row.
            if (model.ItemsVendorInternalLeadTimes == null) model.ItemsVendorInternalLeadTimes = new List<ScenarioItemsInternalVendorLeadTimes>();
            IList<IUDOChildBean> itemsVendorInternalLeadTimesMasterBean = (udo.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (int pos in itemsVendorInternalLeadTimesMasterBean.Where(childBean => (childBean as IScenarioItemsInternalVendorLeadTimes).U_ItemCode == udoChild.U_ItemCode && (childBean as IScenarioItemsInternalVendorLeadTimes).U_Revision == udoChild.U_Revision &&
              (!model.ItemsVendorInternalLeadTimes.Any(itemsVendorInternalLeadTimes => childBean.U_LineNum == itemsVendorInternalLeadTimes.U_LineNum) ||
                  !(childBean as IAdvancedUDOChildBean).IsRowFilled())
              ).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.ItemsVendorInternalLeadTimes.DelRowAtPos(pos);
            }

            model.ItemsVendorInternalLeadTimes.ForEach(
              itemsVendorInternalLeadTimes =>
              {
                  IScenarioItemsInternalVendorLeadTimes udoItemsVendorInternalLeadTimes = null;
                  // As above, 0 means the last row is reused or a new row is added. Any other
                  // value must exist among the collection's rows, or NotFoundException is thrown.
                  if (itemsVendorInternalLeadTimes.U_LineNum == 0)
                  {
                      udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                      if ((udo.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IsRowFilled())
                      {
                          udo.ItemsVendorInternalLeadTimes.Add();
                          udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                      }
                      udoItemsVendorInternalLeadTimes = udo.ItemsVendorInternalLeadTimes;
                  }
                  else
                  {
                      udoItemsVendorInternalLeadTimes = itemsVendorInternalLeadTimesMasterBean
                                                    .FirstOrDefault(childBean => (childBean as IScenarioItemsInternalVendorLeadTimes).U_LineNum == itemsVendorInternalLeadTimes.U_LineNum)
                                                    as IScenarioItemsInternalVendorLeadTimes;
                      if (udoItemsVendorInternalLeadTimes == null)
                          throw new NotFoundException(typeof(IScenarioItemsInternalVendorLeadTimes).FullName + "." + nameof(IScenarioItemsInternalVendorLeadTimes.U_LineNum), $"{itemsVendorInternalLeadTimes.U_LineNum}");
                  }

                  // The link to this item is rewritten every time. Unlike U_LeadTime on the other
                  // collection, U_ILeadTime is written only when present, so a null keeps the
                  // row's value.
                  udoItemsVendorInternalLeadTimes.U_ItemCode = udoChild.U_ItemCode;
                  udoItemsVendorInternalLeadTimes.U_Revision = udoChild.U_Revision;
                  if (itemsVendorInternalLeadTimes.U_CardCode != null) udoItemsVendorInternalLeadTimes.U_CardCode = itemsVendorInternalLeadTimes.U_CardCode;
                  if (itemsVendorInternalLeadTimes.U_Address != null) udoItemsVendorInternalLeadTimes.U_Address = itemsVendorInternalLeadTimes.U_Address;
                  if (itemsVendorInternalLeadTimes.U_CustILeadTime.HasValue) udoItemsVendorInternalLeadTimes.U_CustILeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorInternalLeadTimes.U_CustILeadTime.Value);
                  if (itemsVendorInternalLeadTimes.U_ILeadTime.HasValue) udoItemsVendorInternalLeadTimes.U_ILeadTime = itemsVendorInternalLeadTimes.U_ILeadTime.Value;
                  UDFsToUdo(udoItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes);
              }
            );

            // Returns the bean it was given, edited in place.
            return udoChild;
        }
        /// <summary>
        /// Writes a new item with the same partial header copy as Update, but child rows are never
        /// matched by line number: every model entry is appended as a row. WithDefauls decides
        /// whether rows already linked to this item code and revision are removed first. Reading
        /// its Value throws InvalidOperationException when it is null, after the header has already
        /// been written.
        /// </summary>
        public override IScanarioItems FillNew(IScanarioItems udoChild, ScanarioItems model)
        {
            IScenario udo = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_Selected.HasValue) udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            if (model.U_CustPrcrMethod.HasValue) udoChild.U_CustPrcrMethod = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustPrcrMethod.Value);
            if (model.U_ProcurementMethod != null) udoChild.U_ProcurementMethod = model.U_ProcurementMethod;
            if (model.U_CustComponentWH.HasValue) udoChild.U_CustComponentWH = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustComponentWH.Value);
            if (model.U_ComponentWH != null) udoChild.U_ComponentWH = model.U_ComponentWH;
            if (model.U_CustOrderMultiple.HasValue) udoChild.U_CustOrderMultiple = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustOrderMultiple.Value);
            if (model.U_OrderMultiple.HasValue) udoChild.U_OrderMultiple = model.U_OrderMultiple.Value;
            if (model.U_CustMinOrderQty.HasValue) udoChild.U_CustMinOrderQty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustMinOrderQty.Value);
            if (model.U_MinOrderQty.HasValue) udoChild.U_MinOrderQty = model.U_MinOrderQty.Value;
            if (model.U_CustMaxOrderQty.HasValue) udoChild.U_CustMaxOrderQty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustMaxOrderQty.Value);
            if (model.U_MaxOrderQty.HasValue) udoChild.U_MaxOrderQty = model.U_MaxOrderQty.Value;
            if (model.U_CustLeadTime.HasValue) udoChild.U_CustLeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustLeadTime.Value);
            if (model.U_LeadTime.HasValue) udoChild.U_LeadTime = model.U_LeadTime.Value;
            if (model.U_CustILeadTime.HasValue) udoChild.U_CustILeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustILeadTime.Value);
            if (model.U_ILeadTime != null) udoChild.U_ILeadTime = model.U_ILeadTime;
            if (model.U_CustILeadTimeScope.HasValue) udoChild.U_CustILeadTimeScope = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustILeadTimeScope.Value);
            if (model.U_ILeadTimeScope != null) udoChild.U_ILeadTimeScope = model.U_ILeadTimeScope;
            if (model.U_VendorSelectionStrategy.HasValue) udoChild.U_VendorSelectionStrategy = (global::CylaLia.ProcessForce.API.Enumerators.MRPVendorSelectionStrategy)(model.U_VendorSelectionStrategy.Value);
            if (model.U_CustCardCode.HasValue) udoChild.U_CustCardCode = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustCardCode.Value);
            if (model.U_CardCode != null) udoChild.U_CardCode = model.U_CardCode;
            if (model.U_CustOrderInterval.HasValue) udoChild.U_CustOrderInterval = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustOrderInterval.Value);
            if (model.U_OrderInterval.HasValue) udoChild.U_OrderInterval = model.U_OrderInterval.Value;

            // Writes the item's user-defined fields before any sibling collection moves its
            // current line.
            UDFsToUdo(udoChild, model);

            // A null list is treated as empty. With WithDefauls true, this collection is then left
            // untouched.
            if (model.ItemsVendorLeadTimes == null) model.ItemsVendorLeadTimes = new List<ScenarioItemsVendorLeadTimes>();
            IList<IUDOChildBean> itemsVendorLeadTimesMasterBean = (udo.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
            // When WithDefauls is false, every existing row of this item and revision is deleted,
            // filled or not and whatever its line number. When it is true, those rows stay and the
            // model rows are appended after them. Descending positions keep each later delete
            // aimed at the right row.
            if(!model.WithDefauls.Value)
              foreach(int pos in itemsVendorLeadTimesMasterBean.Where(childBean => (childBean as IScenarioItemsVendorLeadTimes).U_ItemCode == udoChild.U_ItemCode && (childBean as IScenarioItemsVendorLeadTimes).U_Revision == udoChild.U_Revision).Select(i=>(i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i=>i))
              {
                udo.ItemsVendorLeadTimes.DelRowAtPos(pos);
              }

            // Every model entry becomes a row. No lookup by U_LineNum happens here, so the line
            // numbers on the entries are ignored.
            model.ItemsVendorLeadTimes.ForEach(
              itemsVendorLeadTimes =>
              {
                  // Each entry lands on the last row when that row is not filled; otherwise a row
                  // is added and selected for it.
                  udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                  if ((udo.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IsRowFilled())
                  {
                      udo.ItemsVendorLeadTimes.Add();
                      udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                  }
                  // Writes go through udo.ItemsVendorLeadTimes, which points at the row just
                  // selected. Neither U_LineNum nor U_Priority is set on this path.
                  udo.ItemsVendorLeadTimes.U_ItemCode = udoChild.U_ItemCode;
                  udo.ItemsVendorLeadTimes.U_Revision = udoChild.U_Revision;
                  if (itemsVendorLeadTimes.U_CardCode != null) udo.ItemsVendorLeadTimes.U_CardCode = itemsVendorLeadTimes.U_CardCode;
                  if (itemsVendorLeadTimes.U_CustomRule.HasValue) udo.ItemsVendorLeadTimes.U_CustomRule = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorLeadTimes.U_CustomRule.Value);
                  if (itemsVendorLeadTimes.U_TrnspCode.HasValue) udo.ItemsVendorLeadTimes.U_TrnspCode = itemsVendorLeadTimes.U_TrnspCode.Value;
                  if (itemsVendorLeadTimes.U_Address != null) udo.ItemsVendorLeadTimes.U_Address = itemsVendorLeadTimes.U_Address;
                  if (itemsVendorLeadTimes.U_Active.HasValue) udo.ItemsVendorLeadTimes.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorLeadTimes.U_Active.Value);
                  if (itemsVendorLeadTimes.U_Add.HasValue) udo.ItemsVendorLeadTimes.U_Add = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorLeadTimes.U_Add.Value);
                  // Written without a presence check, as in Update.
                  udo.ItemsVendorLeadTimes.U_LeadTime = itemsVendorLeadTimes.U_LeadTime;
                  UDFsToUdo(udo.ItemsVendorLeadTimes, itemsVendorLeadTimes);
              }
            );

            if (model.ItemsVendorInternalLeadTimes == null) model.ItemsVendorInternalLeadTimes = new List<ScenarioItemsInternalVendorLeadTimes>();
            IList<IUDOChildBean> itemsVendorInternalLeadTimesMasterBean = (udo.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The same removal rule, also controlled by WithDefauls, applied to the internal
            // lead-time rows of this item and revision.
            if (!model.WithDefauls.Value)
              foreach (int pos in itemsVendorInternalLeadTimesMasterBean.Where(childBean => (childBean as IScenarioItemsInternalVendorLeadTimes).U_ItemCode == udoChild.U_ItemCode && (childBean as IScenarioItemsInternalVendorLeadTimes).U_Revision == udoChild.U_Revision).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
              {
                udo.ItemsVendorInternalLeadTimes.DelRowAtPos(pos);
              }

            // Appends the internal rows in the same way. U_CustILeadTime and U_ILeadTime are
            // copied only when present.
            model.ItemsVendorInternalLeadTimes.ForEach(
              itemsVendorInternalLeadTimes =>
              {
                  udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                  if ((udo.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IsRowFilled())
                  {
                      udo.ItemsVendorInternalLeadTimes.Add();
                      udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                  }
                  udo.ItemsVendorInternalLeadTimes.U_ItemCode = udoChild.U_ItemCode;
                  udo.ItemsVendorInternalLeadTimes.U_Revision = udoChild.U_Revision;
                  if (itemsVendorInternalLeadTimes.U_CardCode != null) udo.ItemsVendorInternalLeadTimes.U_CardCode = itemsVendorInternalLeadTimes.U_CardCode;
                  if (itemsVendorInternalLeadTimes.U_Address != null) udo.ItemsVendorInternalLeadTimes.U_Address = itemsVendorInternalLeadTimes.U_Address;
                  if (itemsVendorInternalLeadTimes.U_CustILeadTime.HasValue) udo.ItemsVendorInternalLeadTimes.U_CustILeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorInternalLeadTimes.U_CustILeadTime.Value);
                  if (itemsVendorInternalLeadTimes.U_ILeadTime.HasValue) udo.ItemsVendorInternalLeadTimes.U_ILeadTime = itemsVendorInternalLeadTimes.U_ILeadTime.Value;
                  UDFsToUdo(udo.ItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes);
              }
            );

            // Returns the bean it was given, now filled along with the appended rows on its
            // parent.
            return udoChild;
        }

        /// <summary>
        /// Works like FillNew, but also takes line numbers from the model. The item's U_LineNum,
        /// each vendor lead-time row's U_LineNum and U_Priority, and each internal row's U_LineNum
        /// are set through the bean's string indexer. Rows created this way carry the line numbers
        /// that Update later matches on. A null WithDefauls throws InvalidOperationException in the
        /// same way.
        /// </summary>
        protected override IScanarioItems FillNewExtended(IScanarioItems udoChild, ScanarioItems model)
        {
            IScenario udo = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;
            // Written through the indexer without a presence check, before any other field of the
            // item.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_ItemCode != null) udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Revision != null) udoChild.U_Revision = model.U_Revision;
            if (model.U_Selected.HasValue) udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            if (model.U_CustPrcrMethod.HasValue) udoChild.U_CustPrcrMethod = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustPrcrMethod.Value);
            if (model.U_ProcurementMethod != null) udoChild.U_ProcurementMethod = model.U_ProcurementMethod;
            if (model.U_CustComponentWH.HasValue) udoChild.U_CustComponentWH = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustComponentWH.Value);
            if (model.U_ComponentWH != null) udoChild.U_ComponentWH = model.U_ComponentWH;
            if (model.U_CustOrderMultiple.HasValue) udoChild.U_CustOrderMultiple = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustOrderMultiple.Value);
            if (model.U_OrderMultiple.HasValue) udoChild.U_OrderMultiple = model.U_OrderMultiple.Value;
            if (model.U_CustMinOrderQty.HasValue) udoChild.U_CustMinOrderQty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustMinOrderQty.Value);
            if (model.U_MinOrderQty.HasValue) udoChild.U_MinOrderQty = model.U_MinOrderQty.Value;
            if (model.U_CustMaxOrderQty.HasValue) udoChild.U_CustMaxOrderQty = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustMaxOrderQty.Value);
            if (model.U_MaxOrderQty.HasValue) udoChild.U_MaxOrderQty = model.U_MaxOrderQty.Value;
            if (model.U_CustLeadTime.HasValue) udoChild.U_CustLeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustLeadTime.Value);
            if (model.U_LeadTime.HasValue) udoChild.U_LeadTime = model.U_LeadTime.Value;
            if (model.U_CustILeadTime.HasValue) udoChild.U_CustILeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustILeadTime.Value);
            if (model.U_ILeadTime != null) udoChild.U_ILeadTime = model.U_ILeadTime;
            if (model.U_CustILeadTimeScope.HasValue) udoChild.U_CustILeadTimeScope = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustILeadTimeScope.Value);
            if (model.U_ILeadTimeScope != null) udoChild.U_ILeadTimeScope = model.U_ILeadTimeScope;
            if (model.U_VendorSelectionStrategy.HasValue) udoChild.U_VendorSelectionStrategy = (global::CylaLia.ProcessForce.API.Enumerators.MRPVendorSelectionStrategy)(model.U_VendorSelectionStrategy.Value);
            if (model.U_CustCardCode.HasValue) udoChild.U_CustCardCode = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustCardCode.Value);
            if (model.U_CardCode != null) udoChild.U_CardCode = model.U_CardCode;
            if (model.U_CustOrderInterval.HasValue) udoChild.U_CustOrderInterval = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustOrderInterval.Value);
            if (model.U_OrderInterval.HasValue) udoChild.U_OrderInterval = model.U_OrderInterval.Value;

            UDFsToUdo(udoChild, model);

            // A null list is treated as empty, so no rows are appended.
            if (model.ItemsVendorLeadTimes == null) model.ItemsVendorLeadTimes = new List<ScenarioItemsVendorLeadTimes>();
            IList<IUDOChildBean> itemsVendorLeadTimesMasterBean = (udo.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
            // The deletion rule and descending order are the same as in FillNew.
            if (!model.WithDefauls.Value)
                foreach (int pos in itemsVendorLeadTimesMasterBean.Where(childBean => (childBean as IScenarioItemsVendorLeadTimes).U_ItemCode == udoChild.U_ItemCode && (childBean as IScenarioItemsVendorLeadTimes).U_Revision == udoChild.U_Revision).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.ItemsVendorLeadTimes.DelRowAtPos(pos);
                }

            model.ItemsVendorLeadTimes.ForEach(
              itemsVendorLeadTimes =>
              {
                  // The unfilled last row is reused; otherwise a row is added and selected.
                  udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                  if ((udo.ItemsVendorLeadTimes as IAdvancedUDOChildBean).IsRowFilled())
                  {
                      udo.ItemsVendorLeadTimes.Add();
                      udo.ItemsVendorLeadTimes.SetCurrentLine(udo.ItemsVendorLeadTimes.Count - 1);
                  }
                  // Priority and line number are written through the indexer by field name, with
                  // no presence check. These two writes are the only difference from FillNew for
                  // this collection.
                  udo.ItemsVendorLeadTimes["U_Priority"] = itemsVendorLeadTimes.U_Priority;
                  udo.ItemsVendorLeadTimes["U_LineNum"] = itemsVendorLeadTimes.U_LineNum;
                  udo.ItemsVendorLeadTimes.U_ItemCode = udoChild.U_ItemCode;
                  udo.ItemsVendorLeadTimes.U_Revision = udoChild.U_Revision;
                  if (itemsVendorLeadTimes.U_CardCode != null) udo.ItemsVendorLeadTimes.U_CardCode = itemsVendorLeadTimes.U_CardCode;
                  if (itemsVendorLeadTimes.U_CustomRule.HasValue) udo.ItemsVendorLeadTimes.U_CustomRule = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorLeadTimes.U_CustomRule.Value);
                  if (itemsVendorLeadTimes.U_TrnspCode.HasValue) udo.ItemsVendorLeadTimes.U_TrnspCode = itemsVendorLeadTimes.U_TrnspCode.Value;
                  if (itemsVendorLeadTimes.U_Address != null) udo.ItemsVendorLeadTimes.U_Address = itemsVendorLeadTimes.U_Address;
                  if (itemsVendorLeadTimes.U_Active.HasValue) udo.ItemsVendorLeadTimes.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorLeadTimes.U_Active.Value);
                  if (itemsVendorLeadTimes.U_Add.HasValue) udo.ItemsVendorLeadTimes.U_Add = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorLeadTimes.U_Add.Value);
                  // The lead time is copied unconditionally, as in the other writing methods.
                  udo.ItemsVendorLeadTimes.U_LeadTime = itemsVendorLeadTimes.U_LeadTime;
                  UDFsToUdo(udo.ItemsVendorLeadTimes, itemsVendorLeadTimes);
              }
            );

            if (model.ItemsVendorInternalLeadTimes == null) model.ItemsVendorInternalLeadTimes = new List<ScenarioItemsInternalVendorLeadTimes>();
            IList<IUDOChildBean> itemsVendorInternalLeadTimesMasterBean = (udo.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IMasterBean.Childs;
            // Removes this item's internal rows first only when WithDefauls is false, the same as
            // in FillNew.
            if (!model.WithDefauls.Value)
                foreach (int pos in itemsVendorInternalLeadTimesMasterBean.Where(childBean => (childBean as IScenarioItemsInternalVendorLeadTimes).U_ItemCode == udoChild.U_ItemCode && (childBean as IScenarioItemsInternalVendorLeadTimes).U_Revision == udoChild.U_Revision).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.ItemsVendorInternalLeadTimes.DelRowAtPos(pos);
                }

            model.ItemsVendorInternalLeadTimes.ForEach(
              itemsVendorInternalLeadTimes =>
              {
                  // The same rule for picking the row: reuse the unfilled last row, otherwise add
                  // a row and select it.
                  udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                  if ((udo.ItemsVendorInternalLeadTimes as IAdvancedUDOChildBean).IsRowFilled())
                  {
                      udo.ItemsVendorInternalLeadTimes.Add();
                      udo.ItemsVendorInternalLeadTimes.SetCurrentLine(udo.ItemsVendorInternalLeadTimes.Count - 1);
                  }
                  // The line number is written through the indexer; it is the only difference from
                  // FillNew for this collection.
                  udo.ItemsVendorInternalLeadTimes["U_LineNum"] = itemsVendorInternalLeadTimes.U_LineNum;
                  udo.ItemsVendorInternalLeadTimes.U_ItemCode = udoChild.U_ItemCode;
                  udo.ItemsVendorInternalLeadTimes.U_Revision = udoChild.U_Revision;
                  if (itemsVendorInternalLeadTimes.U_CardCode != null) udo.ItemsVendorInternalLeadTimes.U_CardCode = itemsVendorInternalLeadTimes.U_CardCode;
                  if (itemsVendorInternalLeadTimes.U_Address != null) udo.ItemsVendorInternalLeadTimes.U_Address = itemsVendorInternalLeadTimes.U_Address;
                  if (itemsVendorInternalLeadTimes.U_CustILeadTime.HasValue) udo.ItemsVendorInternalLeadTimes.U_CustILeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(itemsVendorInternalLeadTimes.U_CustILeadTime.Value);
                  if (itemsVendorInternalLeadTimes.U_ILeadTime.HasValue) udo.ItemsVendorInternalLeadTimes.U_ILeadTime = itemsVendorInternalLeadTimes.U_ILeadTime.Value;
                  UDFsToUdo(udo.ItemsVendorInternalLeadTimes, itemsVendorInternalLeadTimes);
              }
            );

            // Returns the bean it was given, with its line number and child rows written.
            return udoChild;
        }
    }
}
