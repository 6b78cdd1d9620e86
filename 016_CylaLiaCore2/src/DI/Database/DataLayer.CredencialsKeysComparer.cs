/*
 * Lets hashed collections compare CredencialKey values, deferring equality to the key's own Equals
 * and hashing from Company and Server.
 */
using System;
using System.Collections.Generic;
namespace CylaLia.Core2.DI.Database
{
  public partial class DataLayer
  {
    private class CredencialsKeysComparer : IEqualityComparer<CredencialKey>
    {
      public bool Equals(CredencialKey x, CredencialKey y)
      {
        return x.Equals(y);
      }

      public int GetHashCode(CredencialKey obj)
      {
        // Weighting Company by 17 keeps swapped Company and Server values from hashing alike.
        return (obj.Company.GetHashCode() * 17) + (obj.Server.GetHashCode());
      }
    }
  }
}
