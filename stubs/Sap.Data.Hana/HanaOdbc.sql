-- Stand-in for what the HANA ODBC path reads outside the company's schema. An ODBC connection of the
-- code names no database (SERVERNODE, UID, PWD), so the PostgreSQL ODBC driver opens the database named
-- after the login: this script is run there by .ci/run, as that login.
-- SBOCOMMON.SRGC: SAP Business One's list of company databases (the licence server reads "dbName";
-- the code names the table unquoted, which PostgreSQL folds to lower case).
CREATE SCHEMA IF NOT EXISTS sbocommon;
CREATE TABLE IF NOT EXISTS sbocommon.srgc ("dbName" varchar(100) NOT NULL PRIMARY KEY);
