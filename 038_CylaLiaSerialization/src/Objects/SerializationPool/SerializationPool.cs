/*
 * Models a serialization pool record whose fields live in the inherited FieldDictionary, and hooks
 * into the base bean's add, update and delete lifecycle. For pools of type A, a
 * semicolon-separated list in InitialSerialNumbers is counted into U_Total before the add and then
 * turned into one allocated serial number record per entry after it. Deletion is refused while
 * templates or serialization master data still reference the pool, and type A pools have their
 * allocated numbers removed afterwards. The DS_ properties are computed on each read by running
 * queries keyed on Token and Code, so reading them costs a database round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using static CylaLia.Serialization.Queries.Query;
using static CylaLia.Serialization.Tools.Tools;
using CylaLia.Serialization.DBInstall.SerializationPool;
using CylaLia.Serialization.Objects.AllocatedSerialNumber;

namespace CylaLia.Serialization.Objects.SerializationPool
{
    public class SerializationPool : CylaLia.Core2.Beans.UDOBean, ISerializationPool
    {
        public SerializationPool()
        {
            // The UDO code set here is the same string passed as the second argument of every
            // UDOException this class throws.
            Childs = new Dictionary<string, ChildBeans>();
            UDOCode = "CT_SR_Pool";
            TableName = "CT_SR_OSPU";
            ChildDictionary = new Dictionary<string, string>();
        }

        public override bool CanDelete()
        {
            // PoolInUse runs two queries, so each delete attempt costs both lookups before the
            // base check runs.
            if (PoolInUse())
                throw new UDOException("Pool " + Code + " can't be deleted because it is used in Template or Serialization Master Data", "CT_SR_Pool");
            return base.CanDelete();
        }

        public override void AfterDelete(bool success)
        {
            // The cleanup runs for type A pools whatever value success holds. Any failure is
            // rethrown as a UDOException that carries the pool code.
            if (U_Type.Equals(SerializationPoolTable.PoolType.A.ToString()))
            {
                try
                {
                    SerializationTools.RemoveAllAllocatedSerialNumbers(Token, Code);
                }
                catch (Exception ex)
                {
                    throw new UDOException("Exception when removing Pool " + Code + ". " + ex.Message, "CT_SR_Pool");
                }
            }
            base.AfterDelete(success);
        }

        protected override bool BeforeAdd()
        {
            if (U_Type.Equals(SerializationPoolTable.PoolType.A.ToString()) && !string.IsNullOrWhiteSpace(InitialSerialNumbers))
            {
                // Blank pieces are skipped, so "X;Y;;Z" splits into four pieces and adds 3 to
                // U_Total. AfterAdd applies the same blank filter, which keeps U_Total equal to
                // the number of records it creates.
                var count = InitialSerialNumbers.Split(';').Count(s => !string.IsNullOrWhiteSpace(s));
                U_Total += count;
            }
            return base.BeforeAdd();
        }

        public override void AfterAdd(bool sucess)
        {
            if (U_Type.Equals(SerializationPoolTable.PoolType.A.ToString()) && !string.IsNullOrWhiteSpace(InitialSerialNumbers))
            {
                var serialNumbers = InitialSerialNumbers.Split(';');
                if (serialNumbers.Length > 0)
                {
                    foreach (var sn in serialNumbers)
                    {
                        // Entries are not trimmed, so surrounding spaces become part of the stored
                        // serial number.
                        if (!string.IsNullOrWhiteSpace(sn))
                        {
                            // A fresh UDO is fetched for each number, so every serial number
                            // becomes its own record with status F, linked to this pool by Code.
                            IAllocatedSerialNumber allocatedSn = CylaLia.Core2.CoreManager.GetUDO(Token, "CT_SR_AllocatedSN");
                            allocatedSn.U_PoolCode = Code;
                            allocatedSn.U_Status = CylaLia.Serialization.DBInstall.AllocatedSerialNumber.AllocatedSerialNumberTable.SNStatus.F.ToString();
                            allocatedSn.U_SerialNumber = sn;
                            try
                            {
                                var r = allocatedSn.Add();
                                // A non-zero result from Add is treated as failure. The exception
                                // thrown here is caught by the catch below and wrapped again, so
                                // the first failing number stops the loop.
                                if (r!=0)
                                {
                                    throw new UDOException(string.Format("Exception when allocating Serial Number {0} for Pool {1}. {2}", sn, Code, r), "CT_SR_Pool");
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new UDOException("Exception when allocating Serial Number " + sn + " for Pool " + Code + ". " + ex.Message, "CT_SR_Pool");
                            }
                        }
                    }
                }
            }
            base.AfterAdd(sucess);
        }

        protected override bool BeforeUpdate()
        {
            // Any change to U_Type is rejected on update, regardless of whether the pool is
            // referenced anywhere.
            if (FieldDictionary.IsValueChanged("U_Type"))
                throw new UDOException("Type for Pool " + Code + " can't be changed because it is used in Template or Serialization Master Data", "CT_SR_Pool");
            return base.BeforeUpdate();
        }

        internal bool PoolInUse()
        {
            // Either lookup returning true marks the pool as in use. CanDelete and
            // DS_UsedInTemplateOrSMD both rely on this result.
            if (DataValidation.CheckIfPoolUsedInTemplates(Token, Code) || DataValidation.CheckIfPoolUsedInSerialMasterData(Token, Code))
                return true;
            return false;
        }

        #region Properties

        public string Code
        {
            get { return FieldDictionary["Code"].Value; }
            set { FieldDictionary["Code"].Value = value; }
        }

        public string Name
        {
            get { return FieldDictionary["Name"].Value; }
            set { FieldDictionary["Name"].Value = value; }
        }

        public int DocEntry
        {
            get { return FieldDictionary["DocEntry"].Value; }
        }

        public string Canceled
        {
            get { return FieldDictionary["Canceled"].Value; }
        }

        public string Transfered
        {
            get { return FieldDictionary["Transfered"].Value; }
        }

        public string Object
        {
            get { return FieldDictionary["Object"].Value; }
            set { FieldDictionary["Object"].Value = value; }
        }

        public int LogInst
        {
            get { return FieldDictionary["LogInst"].Value; }
            set { FieldDictionary["LogInst"].Value = value; }
        }

        public int UserSign
        {
            get { return FieldDictionary["UserSign"].Value; }
            set { FieldDictionary["UserSign"].Value = value; }
        }

        public DateTime CreateDate
        {
            // A null field value is mapped to DateTime.MinValue instead of being returned as is.
            get { return FieldDictionary["CreateDate"].Value ?? DateTime.MinValue; }
            set { FieldDictionary["CreateDate"].Value = value; }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get { return FieldDictionary["CreateTime"].Value ?? DateTime.MinValue; }
            set { FieldDictionary["CreateTime"].Value = value; }
        }

        public DateTime UpdateDate
        {
            get { return FieldDictionary["UpdateDate"].Value; }
            set { FieldDictionary["UpdateDate"].Value = value; }
        }

        [TimeType]
        public DateTime UpdateTime
        {
            get { return FieldDictionary["UpdateTime"].Value; }
            set { FieldDictionary["UpdateTime"].Value = value; }
        }

        public string DataSource
        {
            get { return FieldDictionary["DataSource"].Value; }
            set { FieldDictionary["DataSource"].Value = value; }
        }

        public string U_Type
        {
            get { return FieldDictionary["U_Type"].Value; }
            set { FieldDictionary["U_Type"].Value = value; }
        }

        public int U_Total
        {
            get { return FieldDictionary["U_Total"].Value; }
            set { FieldDictionary["U_Total"].Value = value; }
        }

        public string U_Query
        {
            get { return FieldDictionary["U_Query"].Value; }
            set { FieldDictionary["U_Query"].Value = value; }
        }

        public int DS_Used
        {
            get
            {
                var rs = BaseQueries.GetPoolUsedRecords(Token, Code);
                // The usage query must return exactly one row. Zero or several rows throw rather
                // than yielding a count.
                if (rs.RecordCount != 1)
                    throw new Exception("Serialization: Execption when calculating used serial numbers of pool");
                return (int)rs.Fields.Item("Used").Value;
            }
        }

        public int DS_Free
        {
            get
            {
                // Calls DS_Used, and so its query, each time it is read. For example, U_Total 10
                // with 3 used gives 7.
                return U_Total - DS_Used;
            }
        }

        public string DS_ItemCode
        {
            get
            {
                var rs = BaseQueries.GetPoolLastItemCode(Token, Code);
                // Only more than one row is rejected here. The ItemCode column of the single
                // returned row is cast to string.
                if (rs.RecordCount > 1)
                    throw new Exception("Serialization: Execption when getting Last Item Code");
                return (string)rs.Fields.Item("ItemCode").Value;
            }
        }


        public string DS_Revision
        {
            get
            {
                var rs = BaseQueries.GetPoolLastRevision(Token, Code);
                // Follows the same rule as DS_ItemCode, but reads the Revision column from the
                // last-revision query.
                if (rs.RecordCount > 1)
                    throw new Exception("Serialization: Execption when getting Last Revision");
                return (string)rs.Fields.Item("Revision").Value;
            }
        }

        public int DS_MOR_DN
        {
            get
            {
                return 0;
            }
        }

        public bool DS_UsedInTemplateOrSMD
        {
            get
            {
                // Exposes the same two-query check that blocks deletion, so it reports whether
                // CanDelete would throw.
                return PoolInUse();
            }
        }

        /// <summary>
        /// Held in a plain field rather than in FieldDictionary. Within this class it is read only
        /// by BeforeAdd and AfterAdd, so it must be set before Add is called.
        /// </summary>
        protected string InitialSN;

        public string InitialSerialNumbers
        {
            get
            {
                return InitialSN;
            }
            set
            {
                InitialSN = value;
            }
        }
        #endregion
    }
}
