/*
 * Resolves the database user name and password for a server and company pair, and caches them per
 * pair after the first lookup. GetCreditionals checks the shared _Credentials cache and, on a
 * miss, asks the license server. The license server's major.minor version decides how the salt
 * that decrypts the returned credentials is obtained. Any failure in the remote lookup is rethrown
 * as DatabaseCreditionalsRecivingException.
 */
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database.Exceptions;
using CylaLia.Core2.DI.Tools;
using CylaLia.License.Client;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Version = System.Version;

namespace CylaLia.Core2.DI.Database
{
  public partial class DataLayer
  {
    private partial class DataLayerInfo : IDisposable
    {
      [return: NotLogged]
      private string[] GetCreditionals(string token, string licenceServer, string port, string dbName, string server, DatabaseType type)
      {
        // Lock-free fast path: a cache hit returns a new two-element array of user name then
        // password.
        if (_Credentials.TryGetValue(new CredencialKey() { Server = server, Company = dbName }, out var parameters))
          return new string[] { parameters.UserName, parameters.Password };
        lock (_lock)
        {
          // Checked again under the lock so that threads that missed together do not each query
          // the license server.
          if (!_Credentials.TryGetValue(new CredencialKey() { Server = server, Company = dbName }, out parameters))
          {
            parameters = GetCredentialsFromLiceneServer(token, licenceServer, port, dbName, server, type);
            // Reached only after a successful fetch, because a thrown exception skips it, so
            // failures are never cached.
            _Credentials.TryAdd(new CredencialKey() { Server = server, Company = dbName }, parameters);
          }
        }
        return new string[] { parameters.UserName, parameters.Password };


      }
      private Credencials GetCredentialsFromLiceneServer(string token, string licenceServer, string port, string dbName, string server, DatabaseType type)
      {
        try
        {
          var creditionalBuilder = new UriBuilder();
          creditionalBuilder.Scheme = "http";
          // An empty host falls back to localhost.
          if (string.IsNullOrEmpty(licenceServer))
            licenceServer = "localhost";
          creditionalBuilder.Host = licenceServer;
          // A port that is empty or not all digits, such as "30a", becomes 30002; an all-digit
          // value too large for Int32 throws in Convert and is wrapped below.
          if (string.IsNullOrEmpty(port) || !Regex.IsMatch(port, @"^[0-9]+$"))
            port = "30002";
          creditionalBuilder.Port = Convert.ToInt32(port);
          var url = creditionalBuilder.Uri.ToString().Trim(new char[] { '/' });
          var c = new LicenseServiceClient(url);
          Version licenseServerVersion = System.Version.Parse(c.GetServerVersion());
          // Only major and minor are compared, so 5.11.3 takes the new path and 5.10.9 the old
          // one.
          var licenseServerVersionShort = new Version(licenseServerVersion.Major, licenseServerVersion.Minor);
          if (licenseServerVersionShort >= new Version(5, 11))
            return GetCredenionalNew(token, dbName, server, c);

          return GetCredenionalOld(token, dbName, server, c);
        }
        catch (Exception e)
        {
          throw new DatabaseCreditionalsRecivingException(e.Message, e);
        }
      }
      private Credencials GetCredenionalOld(string token, string dbName, string server, LicenseServiceClient c)
      {
        try
        {
          var dbCrediantionals = c.GetDbCredentials(dbName, server);
          var salt = GetSalt(token, dbCrediantionals.TableName);
          // An empty salt from GetSalt falls back to the license-server lookup.
          if (salt == "") salt = GetSaltCloud(c, dbCrediantionals.TableName);
          dbCrediantionals.Decrypt(salt);
          var parameters = new Credencials() { UserName = dbCrediantionals.UserName, Password = dbCrediantionals.Password };
          return parameters;
        }
        catch (Exception e)
        {
          throw;
        }
      }
      private Credencials GetCredenionalNew(string token, string dbName, string server, LicenseServiceClient c)
      {
        try
        {
          var dbCrediantionals = c.GetDbCredentials(dbName, server);
          var salt = GetSaltNew(token, dbCrediantionals);
          dbCrediantionals.Decrypt(salt);
          var parameters = new Credencials() { UserName = dbCrediantionals.UserName, Password = dbCrediantionals.Password };
          return parameters;
        }
        catch (Exception e)
        {
          throw;
        }
      }
      [return: NotLogged]
      private string GetSaltNew(string token, DbData cr)
      {
        try
        {
          // Reads the salt through a query that uses the credential's table name as the lookup
          // value.
          var salt = QueryManager.ExecuteSimpleQuery<string>(token, "LSTERCES", "ENTRY", "KEY", cr.TableName);
          return salt;
        }
        catch (Exception e)
        {
          throw;
        }
      }
    }
  }
  }
