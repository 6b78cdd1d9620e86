/*
 * Exposes three protected events, for an added row, a deleted row and the step before a row is
 * deleted, each keeping its handlers in a delegate field of this partial class. Subscribing and
 * unsubscribing swap that field with Interlocked.CompareExchange inside a retry loop, so
 * concurrent add and remove calls from several threads never overwrite each other's changes,
 * without taking a lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace CylaLia.Core2.Beans
{
  public abstract partial class UDOBean : IUDOBean, IDisposable, IAdvancedUDOBean
  {
    [global::PostSharp.Patterns.Diagnostics.Log("detailed")]
    protected event RowAddedDelegate RowAdded
    {
      add
      {
        // Take a snapshot of the current handler list; if another thread changes the field first,
        // the loop retries from the newer value.
        RowAddedDelegate current = rowAddedHandler;
        RowAddedDelegate previous;
        do
        {
          previous = current;
          // Delegate.Combine returns a new list and leaves the old one unchanged, so code already
          // holding the old list is unaffected; a null previous yields just value.
          RowAddedDelegate combined = (RowAddedDelegate)Delegate.Combine(previous, value);
          // The write happens only if the field still equals previous, and the returned value is
          // whatever was there, so a mismatch signals a race and triggers another pass.
          current = Interlocked.CompareExchange(ref rowAddedHandler, combined, previous);
        } while (!ReferenceEquals(current, previous));
      }
      remove
      {
        RowAddedDelegate current = rowAddedHandler;
        RowAddedDelegate previous;
        do
        {
          previous = current;
          // Delegate.Remove drops the last occurrence of value, returns the list unchanged if
          // value is absent, and returns null when the only handler is removed.
          RowAddedDelegate reduced = (RowAddedDelegate)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref rowAddedHandler, reduced, previous);
        } while (!ReferenceEquals(current, previous));
      }
    }

    [global::PostSharp.Patterns.Diagnostics.Log("detailed")]
    protected event RowDeleted_del RowDeleted
    {
      add
      {
        // The same lock-free loop as RowAdded, here over rowDeletedHandler.
        RowDeleted_del current = rowDeletedHandler;
        RowDeleted_del previous;
        do
        {
          previous = current;
          RowDeleted_del combined = (RowDeleted_del)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref rowDeletedHandler, combined, previous);
        } while (!ReferenceEquals(current, previous));
      }
      remove
      {
        RowDeleted_del current = rowDeletedHandler;
        RowDeleted_del previous;
        do
        {
          previous = current;
          RowDeleted_del reduced = (RowDeleted_del)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref rowDeletedHandler, reduced, previous);
        } while (!ReferenceEquals(current, previous));
      }
    }

    [global::PostSharp.Patterns.Diagnostics.Log("detailed")]
    protected event BeforeRowDeleted_del BeforeDeleteRow
    {
      add
      {
        // The same loop again, here over beforeRowDeletedHandler.
        BeforeRowDeleted_del current = beforeRowDeletedHandler;
        BeforeRowDeleted_del previous;
        do
        {
          previous = current;
          BeforeRowDeleted_del combined = (BeforeRowDeleted_del)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref beforeRowDeletedHandler, combined, previous);
        } while (!ReferenceEquals(current, previous));
      }
      remove
      {
        BeforeRowDeleted_del current = beforeRowDeletedHandler;
        BeforeRowDeleted_del previous;
        do
        {
          previous = current;
          BeforeRowDeleted_del reduced = (BeforeRowDeleted_del)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref beforeRowDeletedHandler, reduced, previous);
        } while (!ReferenceEquals(current, previous));
      }
    }
  }
}
