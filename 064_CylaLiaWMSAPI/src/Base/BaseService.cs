/*
 * Keeps one in-memory cache object in step with the database through an injected mapper; Execute,
 * SynchronizeToDB and LoadToModelFromDB all take the same lock and store the caller's token as the
 * last one used. Execute applies a change: it attaches an action to the cache, records it,
 * validates the whole cache with any IValidator<T> the Autofac container resolves, and saves. When
 * validation fails, it undoes the action instead of saving. LoadToModelFromDB refills the cache
 * and clears the action history.
 */
using System;
using FluentValidation;
using Autofac;
namespace CylaLia.WMS.API.Base
{
    public abstract class BaseService<T> where T : IBaseCacheObject
    {
        /// <summary>
        /// Execute calls SynchronizeToDB while it already holds this lock, which works because a C#
        /// lock is reentrant on the same thread.
        /// </summary>
        private object Lock = new object();
        private object _actionLock = new object();
        protected readonly IComponentContext Container;
        protected int actionCounter = 0;
        public readonly IBaseCacheMapper<T> Mapper;
        public UpdateDBobjectType SynchType { get; set; }
        public T Cache { get; set; }
        protected string LastusedToken { get; set; }

        internal BaseActionManager<BaseCacheAction> ActionManager { get; private set; }

        private static NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
        public BaseService(IBaseCacheMapper<T> mapper, ILifetimeScope container)
        {
            this.Mapper = mapper;
            this.ActionManager = new BaseActionManager<BaseCacheAction>();
            this.Container = container;
        }
        public void SynchronizeToDB(string token)
        {
            try
            {
                lock (Lock)
                {
                    // Save gets a copy made by Clone, and only when Save returns true does the
                    // mapper update the live cache from that copy.
                    var copyOfCache = (T)this.Cache.Clone();
                    this.LastusedToken = token;
                    if (Mapper.Save(this.LastusedToken, copyOfCache))
                    {
                        this.Mapper.UpdateOriginalData(copyOfCache, this.Cache);
                    }

                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"SynchronizeToDB {this.Cache} : {ex.Message}");
                throw;
            }

        }
        public void LoadToModelFromDB(string token)
        {
            try
            {
                lock (Lock)
                {
                    this.LastusedToken = token;
                    this.Mapper.Load(this.LastusedToken, this.Cache);
                    // Recorded actions refer to the state before the reload, so clearing them
                    // keeps Undo from stepping back across it.
                    this.ActionManager.Clear();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"LoadToModelFromDB {this.Cache} : {ex.Message}");
                throw;
            }
        }
        public IValidator<T> GetValidator()
        {
            return (IValidator<T>)this.GetValidator(typeof(T));
        }
        public IValidator GetValidator(Type type)
        {
            var validatorType = typeof(IValidator<>).MakeGenericType(type);
            // A null result means no validator is registered for the type, and Execute then skips
            // validation.
            if (Container.TryResolve(validatorType, out var validator))
            {
                return (IValidator)validator;
            }
            else
            {
                return null;
            }
        }
        public void Execute(BaseCacheAction action, string token)
        {
            try
            {
                lock (Lock)
                {
                    _logger.Debug($"Executing {action} for token {token}");
                    action.SetModel(this.Cache);
                    action.Token = token;
                    var validator = this.GetValidator();
                    this.LastusedToken = token;
                    this.ActionManager.RecordAction(action);
                    try
                    {
                        // ThrowOnFailures turns a failed rule into a ValidationException, so the
                        // recorded action is undone and nothing is saved.
                        validator?.Validate(this.Cache, options => options.ThrowOnFailures());
                    }
                    catch (ValidationException)
                    {
                        this.ActionManager.Undo();
                        return;
                    }
                    this.Cache.LastAction = action;
                    actionCounter++;
                    this.SynchronizeToDB(this.LastusedToken);
                }
            }
            catch (ValidationException)
            {
                this.ActionManager.Undo();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Execute {action} : {ex.Message}");
                throw;
            }
        }
    }
}
