/*
 * Exercises the suite's SAP layer (connection factory, recordset, user table, field and object
 * metadata, general service, transaction manager and wrappers) against one TestCompany fixture
 * that xUnit shares across every test in the class. Because the database outlives each test, tests
 * use distinct table names. AddUserTable and AddUserField create metadata through the wrappers,
 * assert that Add returns 0 and dispose the object in finally. The nested private classes
 * implement two DI params interfaces with a plain list, so the wrapper can be tested without a
 * company call. Reflection reaches members that the interfaces do not expose, and
 * TargetInvocationException is unwrapped so that tests see the real exception.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.BaseLayer.DI;
using Xunit;

namespace CylaLia.SAP.Tests
{
    /// <summary>
    /// The jobs 014 and 081 do for the suite, through their own classes, on the company database that
    /// the SAPbobsCOM stand-in keeps on the local PostgreSQL.
    /// </summary>
    public class SapJobsTests : IClassFixture<TestCompany>
    {
        /// <summary>
        /// Shared fixture: its company database, connection and any tables added persist for the
        /// whole class.
        /// </summary>
        private readonly TestCompany db;

        public SapJobsTests(TestCompany db)
        {
            this.db = db;
        }

        [Fact]
        public void LoaderConnectsToCompany()
        {
            // ConnectResult is the value returned by the company's Connect(ICredentials), where 0
            // means a successful login.
            Assert.Equal(0, db.ConnectResult);
            Assert.True(db.Company.Connected);
            Assert.Equal(db.Name, db.Company.CompanyDB);
            Assert.Equal(db.Connection.Token, db.Company.Token);
        }

        [Fact]
        public void SecondSessionSharesConnectionOnlyWithSamePassword()
        {
            // One DI connection per user, server and database: a second session joins it when its
            // password matches the first one's, and is turned away otherwise.
            var ex = Assert.Throws<Exception>(() => TestCompany.Connect(db.Name, "not-the-password", out _));
            // The refusal only needs to mention Password in its message.
            Assert.Contains("Password", ex.Message);

            var second = TestCompany.Connect(db.Name, TestCompany.Password, out var result);
            Assert.Equal(0, result);
            Assert.True(second.GetCompany().Connected);
            // Disconnecting the second session must not close the fixture's own company.
            second.GetCompany().Disconnect();
            Assert.True(db.Company.Connected);
        }

        [Fact]
        public void QueryThroughRecordsetWrapperReadsRowsPutInDatabase()
        {
            db.Sql("CREATE TABLE \"CYL_ROWS\" (\"Code\" varchar(10), \"Qty\" numeric(19,6))");
            db.Sql("INSERT INTO \"CYL_ROWS\" VALUES ('A', 1.5), ('B', 2), ('C', 30)");

            // GetBusinessObject returns an untyped object, which is cast to the recordset wrapper.
            var rs = (Recordset)db.Company.GetBusinessObject(BoObjectTypes.BoRecordset);
            try
            {
                // Qty >= 2 keeps B (2) and C (30) and drops A (1.5), so RecordCount is 2.
                rs.DoQuery("SELECT \"Code\", \"Qty\" FROM \"CYL_ROWS\" WHERE \"Qty\" >= 2 ORDER BY \"Code\"");
                Assert.Equal(2, rs.RecordCount);
                var rows = new List<string>();
                while (!rs.EoF)
                {
                    // The Code field is read by name and Qty by index 1, the second selected
                    // column.
                    rows.Add(rs.Fields.Item("Code").Value + "=" + Convert.ToDecimal(rs.Fields.Item(1).Value));
                    rs.MoveNext();
                }
                Assert.Equal(new[] { "B=2", "C=30" }, rows);
            }
            finally
            {
                rs.Dispose();
            }
        }

        [Fact]
        public void UserTableAndFieldInstalledThroughWrappersExist()
        {
            // The table helper takes the name without "@", while the field helper takes the table
            // name with it.
            AddUserTable("CYL_UT", BoUTBTableType.bott_NoObject);
            AddUserField("@CYL_UT", "Color");

            // Field "Color" must appear as column U_Color of table "@CYL_UT", with the values
            // bound as p0 and p1 by Scalar; count(*) returns a bigint.
            Assert.Equal(1L, db.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_name = @p0 AND column_name = @p1", "@CYL_UT", "U_Color"));
            var tables = (UserTablesMD)db.Company.GetBusinessObject(BoObjectTypes.oUserTables);
            try
            {
                // GetByKey uses the name without "@" and returns false for a table that was never
                // added.
                Assert.True(tables.GetByKey("CYL_UT"));
                Assert.False(tables.GetByKey("CYL_NONE"));
            }
            finally
            {
                tables.Dispose();
            }
        }

        [Fact]
        public void UdoRecordAddedThroughGeneralServiceIsReadBackByKeyAndUpdated()
        {
            // A master data table is what the boud_MasterData object below is built on.
            AddUserTable("CYL_UDO", BoUTBTableType.bott_MasterData);
            AddUserField("@CYL_UDO", "Note");
            var udo = (UserObjectsMD)db.Company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            try
            {
                udo.Code = "CYLUDO";
                udo.Name = "CylaLia test object";
                udo.TableName = "CYL_UDO";
                udo.ObjectType = BoUDOObjType.boud_MasterData;
                Assert.Equal(0, udo.Add());
            }
            finally
            {
                udo.Dispose();
            }

            // The general service is found by the object's Code, not by its table name.
            var service = db.Company.GetCompanyService().GetGeneralService("CYLUDO");
            var data = (GeneralData)service.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
            data.SetProperty("Code", "K1");
            data.SetProperty("Name", "first");
            // U_Note is the column that AddUserField("@CYL_UDO", "Note") created.
            data.SetProperty("U_Note", "hello");
            service.Add(data);

            var key = (GeneralDataParams)service.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
            key.SetProperty("Code", "K1");
            var read = service.GetByParams(key);
            Assert.Equal("hello", read.GetProperty("U_Note"));

            read.SetProperty("U_Note", "changed");
            service.Update(read);
            Assert.Equal("changed", service.GetByParams(key).GetProperty("U_Note"));
            // The update is checked both through the service and directly in the table, so it must
            // have reached the database.
            Assert.Equal("changed", db.Scalar("SELECT \"U_Note\" FROM \"@CYL_UDO\" WHERE \"Code\" = 'K1'"));
        }

        private void AddUserTable(string name, BoUTBTableType type)
        {
            var table = (UserTablesMD)db.Company.GetBusinessObject(BoObjectTypes.oUserTables);
            try
            {
                table.TableName = name;
                table.TableDescription = name;
                table.TableType = type;
                Assert.Equal(0, table.Add());
            }
            finally
            {
                table.Dispose();
            }
        }

        [Fact]
        public void TransactionStartsAfterAStartThatFailed()
        {
            // A handler before the start refuses it; the next transaction of the company, on another thread, still starts.
            var token = db.Connection.Token;
            // The context belongs to the fixture's token; the refusing handler is removed in
            // finally so later starts on this token are not refused.
            var context = TransactionManager.GetTransactionContext(token);
            TransactionNotifyDelegate refuse = (t, e) => { throw new InvalidOperationException("refused"); };
            context.BeforeTransactionStarted += refuse;
            try
            {
                Assert.Throws<InvalidOperationException>(() => TransactionManager.StartTransaction(token));
            }
            finally
            {
                context.BeforeTransactionStarted -= refuse;
            }

            // The second start runs on another thread; if it blocks, Wait returns false after 30
            // seconds and the assert fails instead of the test hanging.
            var next = Task.Run(() =>
            {
                TransactionManager.StartTransaction(token);
                TransactionManager.EndTransaction(StopTransactionType.Rollback, token);
            });
            Assert.True(next.Wait(TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void AddOnAParamsCollectionAppendsOneEntryAndKeepsItsWrapper()
        {
            var native = new CostCenterTypesParams();
            // The wrapper is built around the list-backed collection below, so the asserts can
            // read the native side directly.
            var types = (CylaLia.BaseLayer.DI.CostCenterTypesParams)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CostCenterTypesParams>(native, (CylaLia.BaseLayer.IBaseSap)db.Company);
            // The wrapper's Add must append exactly one native entry and return something that
            // writes through to it.
            types.Add().CostCenterTypeCode = "CC1";
            Assert.Equal(1, native.Count);
            Assert.Equal("CC1", native.Item(0).CostCenterTypeCode);
        }

        [Fact]
        public void FactoryOnAnExistingConnectionKeepsTheConnectionProperties()
        {
            // An add-on hands over the DI company it already holds (the DI API's class is CompanyClass).
            var single = CylaLia.BaseLayer.CylaLiaBaseLayer.Loader.GetConnectionFactory();
            single.CreateBasedOnExistingConnection(new CompanyClass());
            Assert.Equal("first", SetThenGetProperty(single, "AddOn", "first"));

            var withToken = CylaLia.BaseLayer.CylaLiaBaseLayer.Loader.GetConnectionFactory();
            // This overload also takes credentials and a token, and properties must still
            // round-trip.
            withToken.CreateBasedOnExistingConnection(new CompanyClass(), new DbConnection.Credentials(), "adopted");
            Assert.Equal("second", SetThenGetProperty(withToken, "AddOn", "second"));
        }

        // The factory's property accessors are public members of its class, outside IDIConnection.
        private static string SetThenGetProperty(CylaLia.BaseLayer.Connection.IDIConnection factory, string name, string value)
        {
            try
            {
                // The methods are looked up by name on the runtime type, because the interface
                // type does not declare them.
                factory.GetType().GetMethod("SetProperty").Invoke(factory, new object[] { name, value });
                return (string)factory.GetType().GetMethod("GetProperty").Invoke(factory, new object[] { name });
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Invoke wraps any exception thrown by the method, so the inner one is rethrown
                // for the test to see.
                throw e.InnerException;
            }
        }

        private class CompanyClass : SAPbobsCOM.Company
        {
        }

        // A DI params collection and its entry, found by their class names as the DI API's objects are.
        private class CostCenterTypesParams : SAPbobsCOM.CostCenterTypesParams
        {
            /// <summary>
            /// List backing the collection; Item casts its index to int, so a non-int index throws
            /// InvalidCastException.
            /// </summary>
            private readonly List<SAPbobsCOM.CostCenterTypeParams> items = new List<SAPbobsCOM.CostCenterTypeParams>();
            public int Count => items.Count;
            public System.Collections.IEnumerator GetEnumerator() => items.GetEnumerator();
            public SAPbobsCOM.CostCenterTypeParams Item(object vtIndex) => items[(int)vtIndex];
            /// <summary>
            /// The new entry is stored before it is returned, so what the caller sets on it shows
            /// up through Item.
            /// </summary>
            public SAPbobsCOM.CostCenterTypeParams Add() { var p = new CostCenterTypeParams(); items.Add(p); return p; }
            public void ToXMLFile(string bstrFileName) => throw new NotSupportedException();
            public string ToXMLString() => throw new NotSupportedException();
            public string GetXMLSchema() => throw new NotSupportedException();
        }

        private class CostCenterTypeParams : SAPbobsCOM.CostCenterTypeParams
        {
            /// <summary>
            /// A plain auto-property, so the code set through the wrapper can be read back
            /// unchanged.
            /// </summary>
            public string CostCenterTypeCode { get; set; }
            public void ToXMLFile(string bstrFileName) => throw new NotSupportedException();
            public string ToXMLString() => throw new NotSupportedException();
            public string GetXMLSchema() => throw new NotSupportedException();
            public void FromXMLFile(string bstrFileName) => throw new NotSupportedException();
            public void FromXMLString(string bstrXML) => throw new NotSupportedException();
        }

        private void AddUserField(string table, string name)
        {
            var field = (UserFieldsMD)db.Company.GetBusinessObject(BoObjectTypes.oUserFields);
            try
            {
                field.TableName = table;
                field.Name = name;
                field.Description = name;
                field.Type = BoFieldTypes.db_Alpha;
                // Alpha field 20 characters wide, enough for the short values the tests write.
                field.EditSize = 20;
                Assert.Equal(0, field.Add());
            }
            finally
            {
                field.Dispose();
            }
        }
    }
}
