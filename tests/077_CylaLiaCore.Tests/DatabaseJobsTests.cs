/*
 * Checks the framework's database jobs against a fresh company database that each test creates in
 * a using block, connects through ConnectionHolder in DI mode, and drops at Dispose. Each test
 * seeds rows with db.Sql on its own Npgsql connection and then reads them back through
 * ConnectionHolder, QueryManager and CTRecordset, UnitTestingConstaints, UDOTools or Translation.
 * ConnectionHolder's settings, the data collection mode and the translation invoker are static, so
 * they outlive a single test. The assembly attribute turning off parallel test runs keeps tests
 * from seeing each other's state, and the collection test puts its mode back in a finally block.
 */
using System.Collections.Generic;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Database.Mock;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Testing;
using Xunit;

namespace CylaLia.Core.Tests
{
    public class DatabaseJobsTests
    {
        [Fact]
        public void DIConnectionConnectsToTheCompany()
        {
            using (var db = new TestCompany())
            {
                // The token is the one TestCompany's DIConnection received, so the company looked
                // up by it must be the same object that the connection itself returns.
                var company = ConnectionHolder.GetCompany(db.Token);
                Assert.True(company.Connected);
                Assert.Equal(db.Name, company.CompanyDB);
                Assert.Same(company, db.Connection.GetCompany());
            }
        }

        [Fact]
        public void DIConnectionToAMissingCompanyIsRefused()
        {
            using (var db = new TestCompany())
            {
                // Adding "_NONE" to the name gives a database that was never created, so the
                // connection must fail with NoDIConnectionException wrapping a
                // UIConnectionException.
                var ex = Assert.Throws<NoDIConnectionException>(() => ConnectionHolder.DIConnection.CreateConnection(TestCompany.Credentials(db.Name + "_NONE", TestCompany.Password)));
                Assert.IsType<UIConnectionException>(ex.InnerException);
            }
        }

        [Fact]
        public void QueryManagerReadsRowsThroughCTRecordset()
        {
            using (var db = new TestCompany())
            {
                db.Sql("CREATE TABLE \"@CT_TST_ITEMS\" (\"Code\" varchar(20), \"Name\" varchar(100), \"Qty\" numeric(19,6))");
                // The doubled quote is SQL's escape, so the stored name is O'Brien's salt, and
                // this row tests the quoting in both query forms.
                db.Sql("INSERT INTO \"@CT_TST_ITEMS\" VALUES ('A', 'Flour', 2.5), ('B', 'O''Brien''s salt', 1), ('C', 'Sugar', 4)");

                var qm = new QueryManager();
                qm.CommandText = "SELECT \"Code\", \"Name\", \"Qty\" FROM \"@CT_TST_ITEMS\" WHERE \"Code\" <> @Code ORDER BY \"Code\"";
                // @Code is bound to "C", so C is excluded: of rows A, B and C, two remain, ordered
                // as Flour and then O'Brien's salt.
                qm.AddParameter("Code", "C");
                var names = new List<string>();
                using (CTRecordset rs = qm.Execute(db.Token))
                {
                    Assert.Equal(2, rs.RecordCount);
                    while (!rs.EoF)
                    {
                        names.Add(rs.Fields.Item("Name").Value);
                        rs.MoveNext();
                    }
                }
                Assert.Equal(new[] { "Flour", "O'Brien's salt" }, names);

                // The simple query form builds its own SQL, quoting the value it is given.
                Assert.Equal("B", QueryManager.ExecuteSimpleQuery<string>(db.Token, "@CT_TST_ITEMS", "Code", "Name", "O'Brien's salt"));
            }
        }

        [Fact]
        public void RowsCollectedFromAQueryAreAllReadBackFromTheMockRecordset()
        {
            using (var db = new TestCompany())
            {
                db.Sql("CREATE TABLE \"@CT_TST_ITEMS\" (\"Code\" varchar(20), \"Name\" varchar(100))");
                db.Sql("INSERT INTO \"@CT_TST_ITEMS\" VALUES ('A', 'Flour'), ('B', 'Salt')");
                const string query = "SELECT \"Name\" FROM \"@CT_TST_ITEMS\" ORDER BY \"Code\"";
                try
                {
                    // In Collecting mode the first run of the query stores its result; in Enabled
                    // mode the second run gives back a MockRecordset with those rows instead.
                    UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Collecting, db.Token);
                    new QueryManager { CommandText = query }.Execute(db.Token).Dispose();
                    UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Enabled, db.Token);

                    var names = new List<string>();
                    using (CTRecordset rs = new QueryManager { CommandText = query }.Execute(db.Token))
                    {
                        Assert.IsType<MockRecordset>(rs);
                        while (!rs.EoF)
                        {
                            names.Add(rs.Fields.Item("Name").Value);
                            rs.MoveNext();
                        }
                    }
                    Assert.Equal(new[] { "Flour", "Salt" }, names);
                }
                finally
                {
                    // The mode and the collected data are reset whatever the outcome, so later
                    // queries on the token reach the database again.
                    UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Disabled, db.Token);
                    UnitTestingConstaints.Clear(db.Token);
                }
            }
        }

        [Fact]
        public void ObjectTypeOfAUserTableIsTheCodeOfItsObject()
        {
            using (var db = new TestCompany())
            {
                // The OUDO row links the object code to the table name that the lookup is given.
                db.Sql("INSERT INTO \"OUDO\" (\"Code\", \"Name\", \"TableName\") VALUES ('CT_TST_OBJ', 'Test object', 'CT_TST_TABLE')");

                Assert.Equal("CT_TST_OBJ", UDOTools.GetObjectTypeByTableName(db.Token, "CT_TST_TABLE"));
            }
        }

        [Fact]
        public void MessageWithParametersIsTranslatedAfterAModelLookup()
        {
            using (var db = new TestCompany())
            {
                // Replaces TestCompany's empty message file with one message whose {0} is filled
                // by the argument.
                CoreConfiguration.Translations.TranslationPathInvoker = type => new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(
                    "<messageTranslations><Message id=\"CT_TST_Hello\"><translation lang=\"Default\">Hello {0}</translation></Message></messageTranslations>"));
                // The model's messages are loaded by the prefix before the message is asked for.
                CylaLia.Core.Translations.Translation.GetTrasnlationsForModel("CT_TST_");

                Assert.Equal("Hello Anna", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_TST_Hello", "Anna"));
            }
        }

        [Fact]
        public void WorkInATransactionThatIsRolledBackLeavesNoRows()
        {
            using (var db = new TestCompany())
            {
                db.Sql("CREATE TABLE \"@CT_TST_ITEMS\" (\"Code\" varchar(20), \"Name\" varchar(100))");

                // The row is inserted and counted inside the transaction; after the rollback a
                // separate Npgsql connection counts 0, as a bigint, hence 0L.
                ConnectionHolder.StartTransaction(db.Token);
                Assert.True(ConnectionHolder.InTransaction(db.Token));
                var insert = new QueryManager { CommandText = "INSERT INTO \"@CT_TST_ITEMS\" VALUES (@Code, @Name)" };
                insert.AddParameter("Code", "A");
                insert.AddParameter("Name", "Flour");
                insert.Execute(db.Token).Dispose();
                var count = new QueryManager { CommandText = "SELECT \"Name\" FROM \"@CT_TST_ITEMS\"" };
                using (var rs = count.Execute(db.Token))
                    Assert.Equal(1, rs.RecordCount);
                ConnectionHolder.EndTransaction(db.Token, SAPbobsCOM.BoWfTransOpt.wf_RollBack);

                Assert.False(ConnectionHolder.InTransaction(db.Token));
                Assert.Equal(0L, db.Scalar("SELECT count(*) FROM \"@CT_TST_ITEMS\""));
            }
        }
    }
}
