/*
 * Keeps one process-wide DI connection. Both GetInstance overloads build it on the first call,
 * return the stored instance afterwards, and wrap construction failures in DIConnectionException.
 * The Company comes from the UI application's company through GetDICompany, and ReconnectDI
 * replaces it.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.Connection
{
  using SAPbobsCOM;

  using System;


  [Log("extreeme")]
  public class MultipleAddonsConnection : AbstractUIDIConnection, IUIDIConnection
  {
    /// <summary>
    /// Shared by both GetInstance overloads; once set, nothing here clears it.
    /// </summary>
    private static IUIDIConnection multipleAddonsConnection;

    private MultipleAddonsConnection()
    {
      ConnectToDI();
    }
    private MultipleAddonsConnection(bool tests)
    {
      this.UseConnectionString = tests;
      ConnectToDI();
    }

    public static IUIDIConnection GetInstance()
    {
      try
      {
        multipleAddonsConnection = multipleAddonsConnection == null
            ? new MultipleAddonsConnection()
            : multipleAddonsConnection;
      }
      catch (Exception ex)
      {
        throw new DIConnectionException("Exception in DI connection.", ex);
      }

      return multipleAddonsConnection;
    }

    public static IUIDIConnection GetInstance(bool useConnectionString)
    {
      try
      {
        // The flag counts only on the first call; GetInstance(true) after GetInstance() still
        // returns the instance built without the connection string.
        multipleAddonsConnection = multipleAddonsConnection == null
            ? new MultipleAddonsConnection(useConnectionString)
            : multipleAddonsConnection;
      }
      catch (Exception ex)
      {
        throw new DIConnectionException("Exception in DI connection.", ex);
      }

      return multipleAddonsConnection;
    }

    public override Company GetCompany()
    {
      return this.Company;
    }

    [Log("detailed")]
    protected override Company FindCompany()
    {
      return (Company)this.GetApplication().Company.GetDICompany();
    }

    public void ReconnectDI()
    {
      // The old company is disconnected and its COM object released before the UI application is
      // asked for a new one.
      this.Company.Disconnect();
      DI.Tools.Memory.ReleaseComObject(Company);
      this.Company = this.GetApplication().Company.GetDICompany() as Company;
    }

    public void SetCompany(Company company)
    {
      this.Company = company;
    }
  }
}
