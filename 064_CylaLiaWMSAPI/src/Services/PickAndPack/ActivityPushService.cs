using CylaLia.Connection;
using CylaLia.WMS.API.Services.SUAction.Options;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.API.Services.PickAndPack
{
    /// <summary>
    /// Generic result with actual status value and message indicating what has happened 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <seealso cref="CylaLia.WMS.API.Services.PickAndPack.ValidationResult{T}" />
    public class ActionResult<T> : ValidationResult<T>
    {
        /// <summary>
        /// The success flag is set here and the argument is stored in Item.
        /// </summary>
        public static ActionResult<T> Ok(T Acivity)
        {
            return new ActionResult<T>() { IsSuccess = true, Item = Acivity };
        }
        /// <summary>
        /// The flag and message are set, and the argument is stored in Item.
        /// </summary>
        public static ActionResult<T> Error(T activityy, string errorMessage)
        {
            return new ActionResult<T>() { IsSuccess = false, _errorMsg = errorMessage, Item = activityy };
        }
    }

    /// <summary>
    /// Generic result with actual status value and message indicating what validation has returned
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ValidationResult<T>
    {
        public T Item;


        /// <summary>
        /// These are protected so derived results can set them in object initializers. Outside code
        /// reads them only through Success and ErrorMessage.
        /// </summary>
        protected bool IsSuccess;
        protected string _errorMsg;



        public static ValidationResult<T> Ok(T Acivity)
        {
            return new ValidationResult<T>() { IsSuccess = true, Item = Acivity };
        }
        public static ValidationResult<T> Error(T activityy, string errorMessage)
        {
            return new ValidationResult<T>() { IsSuccess = false, _errorMsg = errorMessage, Item = activityy };
        }

        public bool Success
        {
            get
            {
                return IsSuccess;
            }
        }
        public string ErrorMessage {
            get
            {
                return _errorMsg;
            }
            private set
            {
                _errorMsg = value;
            }
        }
    }
   


    /// <summary>
    /// Generic service for saving IWMSActivity object as delta
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class ActivityPushService<T> : IActivityPushService<T> where T : IWMSActivity
    {
        protected readonly IActivityValidator<T> _activityValdator;

        /// <summary>
        /// Processes the activity.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="result">The result.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="processOptions">The process options.</param>
        protected abstract void ProcessActivity(T activity, out ValidationResult<T> result, WMSConnection connection, ProcessOptions processOptions);

        /// <summary>
        /// Processes the activity bulk for existing su.
        /// </summary>
        /// <param name="activityList">The activity list.</param>
        /// <param name="result">The result.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="processOptions">The process options.</param>
        protected abstract void ProcessActivityBulkForExistingSU(IEnumerable<T> activityList, out ValidationResult<IEnumerable<T>> result, WMSConnection connection, ProcessOptions processOptions);

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPushService{T}"/> class.
        /// </summary>
        /// <param name="activityValdator">The activity valdator.</param>
        public ActivityPushService(IActivityValidator<T> activityValdator)
        {
            _activityValdator = activityValdator;
        }

        /// <summary>
        /// Push service
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public ValidationResult<T> Push(T activity, WMSConnection connection, ProcessOptions processOptions)
        {
            // Push refuses to run without a validator. A null validator throws instead of letting
            // activities reach processing unchecked.
            if(_activityValdator==null)
            {
                throw new System.NotImplementedException();
            }
            // Validation must pass before processing. A failed result is returned as is, and
            // ProcessActivity is never called.
            ValidationResult<T> result = _activityValdator.Validate(activity);
            if (!result.Success)
                return result;

            // The validation result is overwritten here. The caller sees only what ProcessActivity
            // assigns to result.
            ProcessActivity(activity, out result,connection, processOptions);

            return result;
        }

        public ValidationResult<IEnumerable<T>> PushBulkForExistingSU(IEnumerable<T> activityList, WMSConnection connection, PickFromExistingSUOptions processOptions)
        {
            // The bulk path has the same rule: no validator means an exception before anything is
            // validated or processed.
            if (_activityValdator == null)
            {
                throw new System.NotImplementedException();
            }
            // The whole list is validated before any item is processed, so one bad item stops the
            // entire bulk.
            ValidationResult<IEnumerable<T>> result = _activityValdator.Validate(activityList);
            if (!result.Success)
                return result;

            ProcessActivityBulkForExistingSU(activityList, out result, connection, processOptions);

            return result;
        }
    }
}
