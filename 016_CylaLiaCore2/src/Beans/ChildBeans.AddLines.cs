/*
 * Adds rows to a child collection and tracks the current row and its line numbers. In these
 * methods only the instance with MasterChild set works on Childs; any other instance forwards the
 * call to masterBean. Both add paths build a new instance of the same runtime type by reflection
 * and append it. They store its index in its CurrentPos field and give it a fresh FieldDictionary
 * seeded with header values. They then flag it for update, call Added and notify rowAddedHandler.
 * Add uses the parameterless constructor and also sets U_LineNum, while InternalAdd passes the
 * master to the constructor and leaves U_LineNum alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.Structures;

namespace CylaLia.Core2.Beans
{
    public partial class ChildBeans : IUDOChildBean, IAdvancedUDOChildBean
    {
        /// <summary>
        /// Returns 1 whenever a row is added, and makes the new row current through CurrentValue
        /// before its fields are set up.
        /// </summary>
        public int Add()
        {
            if (MasterChild)
            {
                Type childType = GetType();
                // GetType gives the runtime subclass, so the new row has the same derived type as
                // this master; a subclass without a public parameterless constructor makes Add
                // throw below.
                var childConstructor = childType.GetConstructor(new Type[0]);
                if (childConstructor == null)
                {
                    throw new Exception("Default constructor for child bean not specified.");
                }
                object child = childConstructor.Invoke(new object[0]);

                {
                    var childCond = (ChildBeans)child;
                    childCond.setMasterBean(this);
                    Childs.Add(child as IUDOChildBean);

                    // CurrentPos is written by reflection on the runtime type; GetField with only
                    // a name finds public fields, inherited ones included, so the field must be
                    // public.
                    var pos = childType.GetField("CurrentPos");
                    CurrentValue = Count - 1;
                    pos.SetValue(child, CurrentValue);

                    // If setting up the fields throws, the row is taken out of the list again and
                    // the exception is passed on.
                    try
                    {
                        childCond.FieldDictionary = new FieldDictionary();
                        childCond.FieldDictionary.InitFields(this.FieldDictionary.GetFieldInformations);
                        if (!(this.BaseUdo as UDOBean).DIMode)
                        {
                        }
                        childCond.FieldDictionary.DataManager.NewRow = true;
                        // Fields naming a RelatedHeaderPropertyName start with the value of that
                        // field on the header bean, so each new row begins with copies of those
                        // header values.
                        var toUpdateFieldInformation = childCond.FieldDictionary.GetFieldInformations.Where(p => !String.IsNullOrEmpty(p.RelatedHeaderPropertyName));
                        UDOBean baseBean = this.BaseUdo as UDOBean;
                        foreach (var fieldInformation in toUpdateFieldInformation)
                        {
                            childCond.FieldDictionary[fieldInformation.DatabasePropertyName].Value = baseBean.FieldDictionary[fieldInformation.RelatedHeaderPropertyName].Value;
                        }
                        // _UDFItems is built last, over the finished FieldDictionary.
                        childCond._UDFItems = new UDFItems2(childCond.FieldDictionary);
                    }
                    catch
                    {
                        Childs.Remove(child as IUDOChildBean);
                        CurrentValue = Count - 1;
                        throw;
                    }
                    
                    // U_LineNum is set only when the master's fields include that column; the new
                    // row is already in Childs, so GetNextLineNum sees a non-empty list.
                    if (FieldDictionary.ContainsKey("U_LineNum"))
                        childCond.U_LineNum = GetNextLineNum();
                    childCond.NeedUpdate = true;
                    childCond.RaiseEvents = true;
                    childCond.Added();
                    // The handler receives the new row's index and this master collection.
                    if (rowAddedHandler != null) rowAddedHandler.Invoke(CurrentValue, this);
                    return 1;
                }
            }
            return masterBean.Add();
        }
        public int InternalAdd()
        {
            if (MasterChild)
            {
                Type childType = GetType();
                // This path needs a constructor taking the bean's own type, and passes the master
                // to it instead of calling setMasterBean as Add does.
                var childConstructor = childType.GetConstructor(new Type[] { childType });
                object child = childConstructor.Invoke(new object[] { this });
                Childs.Add(child as IUDOChildBean);

                var pos = childType.GetField("CurrentPos");
                CurrentValue = Count - 1;
                pos.SetValue(child, CurrentValue);

                var tmpMasterChild = (ChildBeans)child;
                // Field setup mirrors Add, including taking the row back out when it fails, but
                // U_LineNum is not assigned on this path.
                try
                {
                    tmpMasterChild.FieldDictionary = new FieldDictionary();
                    tmpMasterChild.FieldDictionary.InitFields(this.FieldDictionary.GetFieldInformations);
                    if (!(this.BaseUdo as UDOBean).DIMode)
                    {
                    }
                    tmpMasterChild.FieldDictionary.DataManager.NewRow = true;
                    var toUpdateFieldInformation = tmpMasterChild.FieldDictionary.GetFieldInformations.Where(p => !String.IsNullOrEmpty(p.RelatedHeaderPropertyName));
                    UDOBean baseBean = (this.BaseUdo as UDOBean);
                    foreach (var fieldInformation in toUpdateFieldInformation)
                    {
                        tmpMasterChild.FieldDictionary[fieldInformation.DatabasePropertyName].Value = baseBean.FieldDictionary[fieldInformation.RelatedHeaderPropertyName].Value;
                    }
                    tmpMasterChild._UDFItems = new UDFItems2(tmpMasterChild.FieldDictionary);
                }
                catch
                {
                    Childs.Remove(child as IUDOChildBean);
                    CurrentValue = Count - 1;
                    throw;
                }
                tmpMasterChild.NeedUpdate = true;
                tmpMasterChild.RaiseEvents = true;
                tmpMasterChild.Added();
                if (rowAddedHandler != null) rowAddedHandler.Invoke(CurrentValue, this);
                return 1;
            }
            return masterBean.InternalAdd();
        }
        /// <summary>
        /// LineNum here is a list index, not a U_LineNum value; both CurrentValue and CurrentChild
        /// are set so the index and the row object stay in step.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            if (MasterChild)
            {
                CurrentValue = LineNum;
                CurrentChild = Childs[LineNum];
            }
            else
                masterBean.SetCurrentLine(LineNum);
        }
        /// <summary>
        /// Renumbers CurrentPos from index j to the end and flags those rows for update: with j = 2
        /// and four rows, rows 2 and 3 get positions 2 and 3, and rows 0 and 1 are untouched.
        /// </summary>
        protected virtual void RecalcChilds(int j)
        {
            for (int i = j; i < Childs.Count; i++)
            {
                (Childs[i] as ChildBeans).CurrentPos = i;
                ChildBeans curr = (ChildBeans)Childs[i];
                curr.NeedUpdate = true;
            }
        }

        private int GetNextLineNum()
        {
            if (MasterChild)
            {
                List<int> tmpCRV = new List<int>();
                for (int i = 0; i < Childs.Count; i++)
                {
                    tmpCRV.Add(Childs[i].U_LineNum);
                }
   
                // Takes the highest existing U_LineNum plus one, not the row count: with line
                // numbers 1, 2 and 5 it returns 6, so gaps are never filled.
                return tmpCRV.Max() + 1;
            }
            else
            {
                return masterBean.GetNextLineNum();
            }
        }
    }
}
