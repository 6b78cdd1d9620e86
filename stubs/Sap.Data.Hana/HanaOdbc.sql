-- Stand-in for what the HANA ODBC path reads outside the company's schema. An ODBC connection of the
-- code names no database (SERVERNODE, UID, PWD), so the HANA ODBC stand-in (odbc/hdbodbc.c) opens the
-- database named after the login: this script is run there by .ci/run, as that login.
-- SBOCOMMON.SRGC: SAP Business One's list of company databases (the licence server reads "dbName";
-- the code names the table unquoted, which HANA, and the ODBC stand-in, fold to upper case).
CREATE SCHEMA IF NOT EXISTS "SBOCOMMON";
CREATE TABLE IF NOT EXISTS "SBOCOMMON"."SRGC" ("dbName" varchar(100) NOT NULL PRIMARY KEY);
