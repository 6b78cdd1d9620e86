using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Extensions
{
    public static class BaseExtensions
    {

        /// <summary>
        /// Run a function multiple times - identify potential problems with  
        /// queries failing due to user permissions over the objects involved 
        /// can be also used as simple basic try - catch
        /// </summary>
        /// <typeparam name="T">return type of the function</typeparam>
        /// <param name="func">function to be ran</param>
        /// <param name="maxAttempts">times to run before failing</param>
        /// <returns>any result of the function</returns>
        public static T RunAttempts<T>(this Func<T> func, int maxAttempts)
        {
            Exception lastException = null;
            // With maxAttempts of zero or less the function is never called and the exception
            // thrown has a null inner exception.
            for (int i = 0; i < maxAttempts; i++)
            {
                try
                {
                    // Calls are repeated at once with no delay, so only failures that can clear on
                    // their own are helped. With maxAttempts 3 and three failures, the function
                    // runs three times.
                    T result = func();    // *Will return if successful
                    return result;
                }
                catch (Exception ex)
                {
                    lastException = ex;
                }
            }
            // Only the last failure is kept as the inner exception; earlier ones are dropped.
            throw new Exception("Retries failed", lastException);
        }



        /// <summary>
        /// Run a function multiple times - identify potential problems with  
        /// queries failing due to user permissions over the objects involved 
        /// can be also used as simple basic try - catch
        /// </summary>
        /// <typeparam name="T">return type of the function</typeparam>
        /// <typeparam name="T1">parameter type of the function</typeparam>
        /// <param name="func">function to be ran</param>
        /// <param name="inParam">parameter passed to the function</param>
        /// <param name="maxAttempts">times to run before failing</param>
        /// <returns>any result of the function</returns>
        public static T RunAttempts<T1, T>(this Func<T1, T> func, T1 inParam, int maxAttempts)
        {
            Exception lastException = null;
            // Same rules as the overload above; the same inParam is passed on every attempt.
            for (int i = 0; i < maxAttempts; i++)
            {
                try
                {
                    T result = func(inParam);    // *Will return if successful
                    return result;
                }
                catch (Exception ex)
                {
                    lastException = ex;
                }
            }
            throw new Exception("Retries failed", lastException);
        }


    }
}
