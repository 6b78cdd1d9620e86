    /*
     * Holds the group rows of item details, with the Returns and Other fields, the constructors
     * and the change wiring. InitChild subscribes the handlers, so it must run before any field
     * change is expected to react. Field values live in FieldDictionary, and the ValueChanged
     * handler turns a change into the matching per-field event, but only while RaiseEvents is
     * true. A change to most group fields stamps U_UpdateDate with today's date. A new group code
     * is looked up in the item group table, and that group's flags are copied into the row.
     */
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Core.Factory;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core;
    using CylaLia.Core.Translations;
    using CylaLia.ProcessForce.API.Core.Structures;

    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.ProcessForce.API.Documents.ItemGroup;
    using static CylaLia.ProcessForce.API.Tools.ItemUtils;

    namespace CylaLia.ProcessForce.API.Documents.ItemDetails
    {
        internal partial class ItemDetailsGroups : ChildBeans, IItemDetailsGroups
        {
            /// <summary>
            /// The value sits in the "U_Returns" entry of FieldDictionary, so the setter raises no
            /// event itself; notification comes from ValueChanged with the property name
            /// "U_Returns".
            /// </summary>
            [DefaultValue("")]
            public string U_Returns
            {
                get { return FieldDictionary["U_Returns"].Value; }
                set { FieldDictionary["U_Returns"].Value = value; }
            }

            /// <summary>
            /// The add and remove accessors keep subscribers in U_OtherChangedEvent, and
            /// ValueChanged invokes that delegate when "U_Other" changes.
            /// </summary>
            public event EventHandler U_OtherChanged
            {
                add { U_OtherChangedEvent = (EventHandler)Delegate.Combine(U_OtherChangedEvent, value); }
                remove { U_OtherChangedEvent = (EventHandler)Delegate.Remove(U_OtherChangedEvent, value); }
            }

            [DefaultValue("")]
            public string U_Other
            {
                get { return FieldDictionary["U_Other"].Value; }
                set { FieldDictionary["U_Other"].Value = value; }
            }

            // Constructors
            public ItemDetailsGroups(ChildBeans childBeans) : base(childBeans)
            {
            }

            public ItemDetailsGroups(bool master) : base(master)
            {
            }

            public ItemDetailsGroups(bool master, IUDOBean masterbean) : base(master, masterbean)
            {
            }

            /// <summary>
            /// Each subscription here adds a handler, so a second call on the same row would run
            /// every handler twice for one change.
            /// </summary>
            public override void InitChild()
            {
                base.InitChild();
                // A group code change triggers the group lookup and the flag copy.
                U_GrpCodeChanged += ItemDetailsGroups_U_GrpCodeChanged;

                // These field changes all route to ItemDetailsGroupsChanged. U_UpdateDate is not
                // among them, so setting it there starts no further round of updates.
                U_MSDSChanged += new EventHandler(ItemDetailsGroupsChanged);
                U_PickListsChanged += new EventHandler(ItemDetailsGroupsChanged);

                U_ProdOrdersChanged += new EventHandler(ItemDetailsGroupsChanged);
                U_PurOrdersChanged += new EventHandler(ItemDetailsGroupsChanged);
                U_ShipDocChanged += new EventHandler(ItemDetailsGroupsChanged);
                U_ReturnsChanged += new EventHandler(ItemDetailsGroupsChanged);
                U_OtherChanged += new EventHandler(ItemDetailsGroupsChanged);
                U_FromDateChanged += new EventHandler(ItemDetailsGroupsChanged);
                U_ToDateChanged += new EventHandler(ItemDetailsGroupsChanged);


                // Maps DS_RowNumber to GrpRowNoDs and declares GroupName as a string UDS column
                // named GrpNamDs; RowNumUDS then points at the same GrpRowNoDs name.
                List_DynamicFields.Add("DS_RowNumber", "GrpRowNoDs");
                var declaration = new UDSDeclaration("GroupName", "GrpNamDs", typeof(string));
                UDSDeclaration.Add(declaration);

                RowNumUDS = "GrpRowNoDs";

                ValueChanged += ItemDetailsGroups_ValueChanged;
            }

            /// <summary>
            /// Dispatches on eventArgs.PropertyName. Each case invokes its handler with this as
            /// sender and EventArgs.Empty, only when the handler is non-null and RaiseEvents is
            /// true, and names with no case are ignored.
            /// </summary>
            void ItemDetailsGroups_ValueChanged(object sender, CylaLia.ProcessForce.API.Core.Structures.PropertyChangedEventArgs eventArgs)
            {
                string fieldName = eventArgs.PropertyName;
                switch (fieldName)
                {
                    case "U_GrpCode":
                        if (afai != null && RaiseEvents) afai.Invoke(this, EventArgs.Empty);
                        break;
                    case "U_MSDS":
                        if (eventHandlerSlot13 != null && RaiseEvents) eventHandlerSlot13.Invoke(this, EventArgs.Empty);
                        break;
                    case "U_PickLists":
                        if (afap != null && RaiseEvents) afap.Invoke(this, EventArgs.Empty);
                        break;
                    case "U_ProdOrders":
                        if (U_ProdOrdersChanged != null && RaiseEvents) U_ProdOrdersChanged.Invoke(this, EventArgs.Empty);
                        break;
                    case "U_PurOrders":
                        if (afar != null && RaiseEvents) afar.Invoke(this, EventArgs.Empty);
                        break;
                    case "U_ShipDoc":
                        if (eventHandlerSlot11 != null && RaiseEvents) eventHandlerSlot11.Invoke(this, EventArgs.Empty);
                        break;
                    case "U_Returns":
                        if (afas != null && RaiseEvents) afas.Invoke(this, EventArgs.Empty);
                        break;
                    case "U_Other":
                        if (U_OtherChangedEvent != null && RaiseEvents) U_OtherChangedEvent.Invoke(this, EventArgs.Empty);
                        break;
                    case "U_FromDate":
                        if (eventHandlerSlot06 != null && RaiseEvents) eventHandlerSlot06.Invoke(this, EventArgs.Empty);
                        break;
                    case "U_ToDate":
                        if (U_ToDateChanged != null && RaiseEvents) U_ToDateChanged.Invoke(this, EventArgs.Empty);
                        break;
                }
            }


            /// <summary>
            /// DateTime.Today has no time part, so several changes on one day leave the same value.
            /// </summary>
            void ItemDetailsGroupsChanged(object sender, EventArgs e)
            {
                U_UpdateDate = DateTime.Today;

            }

            void ItemDetailsGroups_U_GrpCodeChanged(object sender, EventArgs e)
            {
                // An empty code returns at once. This matters because clearing the code below
                // fires ValueChanged again, re-enters this handler and stops here.
                if (String.IsNullOrEmpty(U_GrpCode))
                    return;
                var groupCode = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemGroupTableCode(Token, U_GrpCode);

                // An unknown group clears U_GrpCode before throwing, so the row does not keep an
                // invalid code; the message is built from the saved missingCode.
                if (string.IsNullOrEmpty(groupCode))
                {
                    var missingCode = U_GrpCode;
                    U_GrpCode = string.Empty;
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ItemDetailGroupNotFound", missingCode), "ItemDetails");
                }

                var tableCode = groupCode;
                var idg = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemGroup) as IItemGroup;
                var now = DateTime.Today;
                // Fields are filled only when GetByKey returns 0. All four dates become today, and
                // each flag assignment also fires ItemDetailsGroupsChanged, which sets
                // U_UpdateDate to the same date.
                if (idg.GetByKey(tableCode) == 0)
                {
                    U_AddDate = now;
                    U_UpdateDate = now;
                    U_FromDate = now;
                    U_ToDate = now;
                    U_MSDS = idg.U_MSDS;
                    U_PickLists = idg.U_PickLists;
                    U_PickLists = idg.U_PickLists;
                    U_ProdOrders = idg.U_ProdOrders;
                    U_PurOrders = idg.U_PurOrders;
                    U_Returns = idg.U_Returns;
                    U_Other = idg.U_Other;
                    U_ShipDoc = idg.U_ShipDoc;
                }
            }

            /// <summary>
            /// A row with an empty or null group code counts as unfilled.
            /// </summary>
            public override bool IsRowFilled()
            {
                return !string.IsNullOrEmpty(U_GrpCode);
            }

            #region DS mapping UDF

            /// <summary>
            /// The number is 1-based and computed on read, so CurrentPos 0 gives "1" and 4 gives
            /// "5".
            /// </summary>
            public string DS_RowNumber
            {
                get { return (CurrentPos + 1).ToString(); }

            }

            /// <summary>
            /// Backed by the "GroupName" entry that InitChild declares as a string column.
            /// </summary>
            public string GroupName
            {
                get { return FieldDictionary["GroupName"].Value; }
                set { FieldDictionary["GroupName"].Value = value; }
            }

            #endregion
        }
    }
