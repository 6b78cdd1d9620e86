using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core.InternalShema;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Core.Temporary;
using CylaLia.ProcessForce.API.Core.Temporary.DbObjectInfo;
using CylaLia.ProcessForce.API.Tools;

namespace CylaLia.ProcessForce.API.Core
{
    /// <summary>
    /// A bean over a user table that is no UDO (UDOTypes.NoObject): it is read and written through
    /// the direct database statements, and its Code is the number the insert gives it.
    /// </summary>
    internal abstract class AutoIncrementUDOBean : UDOBean
    {
        private DataLayerUdoManager manager;

        public override void Init()
        {
            // The statements differ between HANA and SQL Server.
            if (ConnectionHolder.DbType == DatabaseType.Hana)
                manager = new DataLayerUdoManager(new HANAStatementsGenerator<UDOInfo, UDOBean>());
            else
                manager = new DataLayerUdoManager(new SQLStatementsGenerator<UDOInfo, UDOBean>());

            udoinformation = UDORepresentation.GetRepresentationProvider(Token).GetRepresentation(Token, UDOCode, this);
            HasRelation = udoinformation.RelationInformations.Count > 0;
            FieldDictionary = new FieldDictionary(DocumentType, true, GetCodeNameFieldsInformations()) { TableName = TableName };
            FieldDictionary.InitFields(udoinformation.FieldInformations);
            FieldDictionary.InitUdsFields(UDSDeclaration);
            // The dictionary starts as a new row, so the first save is an insert.
            FieldDictionary.DataManager.NewRow = true;
            if (HasRelation)
            {
                FieldDictionary.ValueChanged += RelationHandling;
                RelationHeaderPrpertyList = udoinformation.RelationInformations.Values.SelectMany(p => p.Values).Distinct().ToArray();
            }
            _IUDFItems = new UDFItems2(FieldDictionary);
        }

        public override int Add()
        {
            if (!BeforeAdd())
                return -1;
            SetDbVer();

            bool alreadyInTransaction = ConnectionHolder.InTransaction(Token);
            try
            {
                if (!alreadyInTransaction)
                    ConnectionHolder.StartTransaction(Token);

                RegisterTransaction();
                manager.Insert(Token, this);
                // The number is read back inside the insert's transaction, and set without
                // handling so that no change handler runs for the key the database gave.
                addedKey = manager.GetLastInserted(Token, this);
                FieldDictionary.SetValueWithoutHandling("Code", addedKey);
                AfterAdd(true);
                if (!alreadyInTransaction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                return 0;
            }
            catch (Exception ex)
            {
                AfterAdd(false);
                if (!alreadyInTransaction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                throw new UDOException(ex.Message, ex);
            }
        }

        public override int Update()
        {
            if (!BeforeUpdate())
                return -1;
            SetDbVer();

            bool alreadyInTransaction = ConnectionHolder.InTransaction(Token);
            try
            {
                if (!alreadyInTransaction)
                    ConnectionHolder.StartTransaction(Token);

                RegisterTransaction();
                manager.Update(Token, this);
                AfterUpdate(true);
                if (!alreadyInTransaction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_Commit);
                return 0;
            }
            catch (Exception ex)
            {
                AfterUpdate(false);
                if (!alreadyInTransaction && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                throw new UDOException(ex.Message, ex);
            }
        }

        public override int Delete()
        {
            // A refused delete returns -1 without touching the database.
            if (!CanDelete())
                return -1;
            SetDbVer();
            try
            {
                manager.Delete(Token, this);
                return 0;
            }
            catch (Exception ex)
            {
                throw new UDOException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads the row from the table; later saves are updates.
        /// </summary>
        public override int GetByKey(string key)
        {
            var xml = BulkUdoConverter.GetXml(Token, this, key);
            NormalizeTimesOnlyXML(xml);
            InitializeUdoFromXml20(xml);
            SupportedMethod = SupporteMethod.Update;
            RaiseEvents = true;
            return 0;
        }

        /// <summary>
        /// Code is a number that starts at 0 and is given by the insert; Name is text.
        /// </summary>
        private static List<FieldInformation> GetCodeNameFieldsInformations()
        {
            return new List<FieldInformation>
            {
                new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "Code", DefaultValue = 0, FieldType = typeof(int), IsUDF = false, IsSystem = true, IsUDS = false },
                new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Name", FieldType = typeof(string), IsUDF = false, IsSystem = true }
            };
        }
    }
}
