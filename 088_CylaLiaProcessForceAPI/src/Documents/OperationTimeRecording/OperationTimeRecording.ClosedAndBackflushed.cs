/*
 * Holds the remarks, closed and backflushed properties of an operation time recording, each with
 * its own change event. Each setter stores a new value and then notifies that property's
 * subscribers.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using DataTable = System.Data.DataTable;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
   internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
   {
      /// <summary>
      /// These delegate fields back the explicit event accessors so the setters can test for
      /// subscribers and invoke them directly. A field stays null until a handler is added.
      /// </summary>
      private EventHandler backflushedChangedHandler;
      private EventHandler closedChangedHandler;
      private EventHandler remarksChangedHandler;
      public event EventHandler U_RemarksChanged
      {
         add { remarksChangedHandler += value; }
         remove { remarksChangedHandler -= value; }
      }
      public string U_Remarks
      {
         get { return _u_Remarks; }
         set
         {
            // Assigning a value equal to the current one does nothing, so no event is raised.
            if (_u_Remarks != value)
            {
               _u_Remarks = value;
               // When RaiseEvents is false the value still changes, but no handler is called.
               if (remarksChangedHandler != null && RaiseEvents)
               {
                  remarksChangedHandler(this, EventArgs.Empty);
               }
            }
         }
      }

      public event EventHandler U_ClosedChanged
      {
         add { closedChangedHandler += value; }
         remove { closedChangedHandler -= value; }
      }
      /// <summary>
      /// The attribute pairs the values 1 and 2 with the strings "Y" and "N".
      /// </summary>
      [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
      public YesNoType U_Closed
      {
         get { return _u_Closed; }
         set
         {
            if (_u_Closed != value)
            {
               _u_Closed = value;
               if (closedChangedHandler != null && RaiseEvents)
               {
                  closedChangedHandler(this, EventArgs.Empty);
               }
            }
         }
      }
      public event EventHandler U_BackflushedChanged
      {
         add { backflushedChangedHandler += value; }
         remove { backflushedChangedHandler -= value; }
      }
      [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
      public YesNoType U_Backflushed
      {
         get { return _u_Backflushed; }
         set
         {
            // This follows the same compare, assign and notify order as U_Closed.
            if (_u_Backflushed != value)
            {
               _u_Backflushed = value;
               if (backflushedChangedHandler != null && RaiseEvents)
               {
                  backflushedChangedHandler(this, EventArgs.Empty);
               }
            }
         }
      }
   }
}
