/*
 * Copies a calendar template's working hours, working-hour exceptions and holidays onto the
 * calendars of a list of resources, replacing their existing rows. The full constructor loads the
 * template by key and stores the resource codes. Update then runs validation and the copy, turning
 * any thrown exception into a false result with ErrorMessage set. For each resource, the calendar
 * document is loaded and each child collection is cut down to one row. Template rows are then
 * written into the last row and added one by one, and the document is saved before the next
 * resource.
 */
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Calendars.CalendarTemplate;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar.Updater
{
    public class ResourceCalendarUpdater
    {
        #region Private properties  

        /// template code
        private string _templateCode;
        /// calendar template
        private ICalendarTemplate _templateData;
        /// resource codes
        private List<string> _resources;

        /// <summary>
        /// User session token
        /// </summary>
        internal string Token;

        #endregion

        #region Constructors  

        /// <summary>
        /// Creates a template document and an empty resource list; with only this constructor
        /// GetByKey is never called, so Validate alone judges the template data.
        /// </summary>
        public ResourceCalendarUpdater(string token)
        {
            Token = token;
            _templateData = UdoFactoryClass.CreateDocument(token, Core.ObjectTypes.CalendarTemplate);
            _resources = new List<string>();
        }

        public ResourceCalendarUpdater(string token, string templateCode, List<string> resources) : this(token)
        {
            _templateCode = templateCode;

            // GetByKey counts as successful only when it returns 0. Any other result throws here,
            // outside Update's try block, so the constructor's caller receives the exception.
            if (_templateData.GetByKey(templateCode) != 0)
            {
                throw new Exception("The calendar template code is invalid.");
            }

            // The caller's list is kept by reference, not copied; a null list passes here and is
            // rejected later by Validate.
            _resources = resources;
        }

        #endregion

        #region Public properties  

        /// error message
        public string ErrorMessage { get; set; }


        #endregion

        #region Public methods

        /// <summary>
        /// Updates the resource calendar entries
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // Any exception from validation, loading, row editing or saving is caught and reported
            // through ErrorMessage instead of being rethrown.
            try
            {
                if (UpdateResourceCalendarEntries())
                {
                    /// return True 
                    return true;
                }
                /// return False 
                return false;
            }
            catch (Exception ex)
            {
                ErrorMessage = string.Format("Critical error: {0}", ex.Message);
                return false;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Validates the user input 
        /// </summary>
        /// <returns></returns>
        private bool Validate()
        {
            // Checks run in order and stop at the first failure, each leaving a single
            // ErrorMessage.
            if (_templateData == null || string.IsNullOrEmpty(_templateData.Code))
            {
                ErrorMessage = "The calendar template data is invalid.";
                return false;
            }

            if (_resources == null || _resources.Count == 0)
            {
                ErrorMessage = "Resource collection is invalid.";
                return false;
            }

            // Every resource's calendar is loaded once here before any is changed, so a missing
            // calendar stops the run before the first save; the main loop loads each one again.
            foreach (var resource in _resources)
            {
                IResourceCalendar udo = UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.ResourceCalendar);

                if (!udo.GetByResourceCode(resource))
                {
                    ErrorMessage = string.Format("There is no calendar data available for the '{0}' resource.", resource);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the resource calendar entries
        /// </summary>
        /// <returns></returns>
        private bool UpdateResourceCalendarEntries()
        {
            if (!Validate())
            {
                return false;
            }

            // Resources are processed and saved one at a time, so a failure on a later resource
            // returns false after earlier resources have already been saved.
            foreach (var resource in _resources)
            {
                IResourceCalendar udo = UdoFactoryClass.CreateDocument(Token, Core.ObjectTypes.ResourceCalendar);

                if (!udo.GetByResourceCode(resource))
                {
                    ErrorMessage = string.Format("The '{0}' resource calendar data could not be retrieved.", resource);
                    return false;
                }

                #region Clears the current collection of the rows  

                // Deleting row 0 until one row remains leaves exactly one row when the collection
                // had any: a Count of 4 takes three deletions.
                while (udo.WorkingHours.Count > 1)
                {
                    udo.WorkingHours.DelRowAtPos(0);
                }

                #endregion


                #region Executes the logic for the Working hours tab  

                for (var i = 0; i < _templateData.WorkingHours.Count; i++)
                {
                    _templateData.WorkingHours.SetCurrentLine(i);

                    // Each template row is written into the collection's current last row before
                    // Add is called. A return of 1 counts as success, and anything else ends the
                    // whole update.
                    udo.WorkingHours.SetCurrentLine(udo.WorkingHours.Count - 1);

                    udo.WorkingHours.U_Day = _templateData.WorkingHours.U_Day;
                    udo.WorkingHours.U_FromTime = _templateData.WorkingHours.U_FromTime;
                    udo.WorkingHours.U_ToTime = _templateData.WorkingHours.U_ToTime;

                    if (udo.WorkingHours.Add() != 1)
                    {
                        ErrorMessage = string.Format("The following working hours entry could not be added for the '{0}' resource: {1}.", resource, _templateData.WorkingHours.U_Day);
                        return false;
                    }
                }

                #endregion


                #region Clears the current collection of the rows  

                // Exceptions are cleared and refilled the same way as working hours, with
                // U_Remarks also copied.
                while (udo.WorkingHoursExceptions.Count > 1)
                {
                    udo.WorkingHoursExceptions.DelRowAtPos(0);
                }

                #endregion


                #region Executes the logic for the Work exceptions  

                for (var i = 0; i < _templateData.WorkingHoursExceptions.Count; i++)
                {
                    _templateData.WorkingHoursExceptions.SetCurrentLine(i);

                    udo.WorkingHoursExceptions.SetCurrentLine(udo.WorkingHoursExceptions.Count - 1);

                    udo.WorkingHoursExceptions.U_Date = _templateData.WorkingHoursExceptions.U_Date;
                    udo.WorkingHoursExceptions.U_FromTime = _templateData.WorkingHoursExceptions.U_FromTime;
                    udo.WorkingHoursExceptions.U_ToTime = _templateData.WorkingHoursExceptions.U_ToTime;
                    udo.WorkingHoursExceptions.U_Remarks = _templateData.WorkingHoursExceptions.U_Remarks;

                    if (udo.WorkingHoursExceptions.Add() != 1)
                    {
                        ErrorMessage = string.Format("The following working hours exception entry could not be added for the '{0}' resource: {1}.", resource, _templateData.WorkingHoursExceptions.U_Date);
                        return false;
                    }
                }

                #endregion


                #region Executes the logic for the Holidays  

                /// removes rows
                while (udo.Holidays.Count > 1)
                {
                    udo.Holidays.DelRowAtPos(0);
                }

                /// add row
                for (var i = 0; i < _templateData.Holidays.Count; i++)
                {
                    _templateData.Holidays.SetCurrentLine(i);

                    // Holidays follow the same pattern, copying date and remarks into the last row
                    // before each Add.
                    udo.Holidays.SetCurrentLine(udo.Holidays.Count - 1);

                    udo.Holidays.U_Date = _templateData.Holidays.U_Date;
                    udo.Holidays.U_Remarks = _templateData.Holidays.U_Remarks;

                    if (udo.Holidays.Add() != 1)
                    {
                        ErrorMessage = string.Format("The following holiday entry could not be added for the '{0}' resource: {1}.", resource, _templateData.Holidays.U_Date);
                        return false;
                    }
                }

                #endregion

                // A return of 0 from Update counts as success; any other value stops the run at
                // this resource.
                if (udo.Update() != 0)
                {
                    ErrorMessage = string.Format("The resource calendar data could not be updated for the '{0}' resource.", resource);
                    return false;
                }
            }

            // ErrorMessage is assigned only on failure paths, so after a true result it still
            // holds any message from an earlier call.
            return true;
        }
        #endregion
    }
}
