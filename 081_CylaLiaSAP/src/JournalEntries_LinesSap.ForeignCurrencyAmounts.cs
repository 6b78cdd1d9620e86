/*
 * Exposes the credit, FC debit and credit, FC currency, due date and short name of a journal entry
 * line by forwarding every get and set straight to the journalentries_lines object. No state is
 * kept here, so each read reflects the wrapped object's current value and each write lands on it
 * immediately.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;
using System;

using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
   partial class JournalEntries_LinesSap : BaseCOMBridge, JournalEntries_Lines
   {
      /// <summary>
      /// Values pass through without validation or rounding, so a later get returns whatever
      /// journalentries_lines then holds.
      /// </summary>
      public double Credit
      {
         get
         {
            return journalentries_lines.Credit;
         }
         set
         {
            journalentries_lines.Credit = value;
         }
      }

      /// <summary>
      /// FCDebit and FCCredit are set independently; assigning one never clears the other here.
      /// </summary>
      public double FCDebit
      {
         get
         {
            return journalentries_lines.FCDebit;
         }
         set
         {
            journalentries_lines.FCDebit = value;
         }
      }

      public double FCCredit
      {
         get
         {
            return journalentries_lines.FCCredit;
         }
         set
         {
            journalentries_lines.FCCredit = value;
         }
      }

      /// <summary>
      /// The currency string is passed through unchanged; this wrapper does no check for null or
      /// empty values.
      /// </summary>
      public string FCCurrency
      {
         get
         {
            return journalentries_lines.FCCurrency;
         }
         set
         {
            journalentries_lines.FCCurrency = value;
         }
      }

      public DateTime DueDate
      {
         get
         {
            return journalentries_lines.DueDate;
         }
         set
         {
            journalentries_lines.DueDate = value;
         }
      }


        /// <summary>
        /// Like the other properties, reads go to the wrapped object each time rather than to a
        /// cached copy.
        /// </summary>
        public string ShortName { 
            get 
            { 
              return  journalentries_lines.ShortName;
            } 
            set 
            { 
                journalentries_lines.ShortName = value ;
            } }
    }
}
