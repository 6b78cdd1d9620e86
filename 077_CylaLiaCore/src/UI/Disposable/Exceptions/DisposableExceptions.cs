/*
 * Defines marker exception types that derive directly from System.Exception and carry no message,
 * data or inner exception, so callers can tell failures apart only by type. Each type has just a
 * parameterless constructor, so Message falls back to the runtime's generic "Exception of type ...
 * was thrown" text.
 */
using System;

namespace CylaLia.Core.UI.Disposable.Exceptions
{
    /// <summary>
    /// DisposableMenus.RemoveEx throws this when the UID is not among its cached child wrappers,
    /// before it tries the COM removal. A menu that exists in the UI but was never fetched through
    /// Item or AddEx still triggers it.
    /// </summary>
    public class MenuItemDoesNotExistException : Exception
    {
        public MenuItemDoesNotExistException()
        {
        }
    }

    /// <summary>
    /// DisposableMenus.AddEx throws this when a wrapper for the creation package's UniqueID is
    /// already cached, so the COM AddEx call is skipped and no menu is created.
    /// </summary>
    public class MenuItemAlreadyExistsException : Exception
    {
        public MenuItemAlreadyExistsException()
        {
        }
    }

    public class DataTableAlreadyExistsException : Exception
    {
        public DataTableAlreadyExistsException()
        {
        }
    }

    public class MatrixColumnAlreadyExistsException : Exception
    {
        public MatrixColumnAlreadyExistsException()
        {
        }
    }

    public class MatrixColumnDoesNotExistException : Exception
    {
        public MatrixColumnDoesNotExistException()
        {
        }
    }

    public class DataTableColumnDoesNotExistException : Exception
    {
        public DataTableColumnDoesNotExistException()
        {
        }
    }

    public class DataTableColumnAlreadyExistsException : Exception
    {
        public DataTableColumnAlreadyExistsException()
        {
        }
    }

    public class DbDataSourceAlreadyExistsException : Exception
    {
        public DbDataSourceAlreadyExistsException()
        {
        }
    }

    public class NotSupportedControlException : Exception
    {
        public NotSupportedControlException()
        {
        }
    }

    public class UserDataSourceAlreadyExistsException : Exception
    {
        public UserDataSourceAlreadyExistsException()
        {
        }
    }

    public class NoChooseFromListConditionsAvailableException : Exception
    {
        public NoChooseFromListConditionsAvailableException()
        {
        }
    }

    public class SpecificObjectIsNoAvailableForRectangleException : Exception
    {
        public SpecificObjectIsNoAvailableForRectangleException()
        {
        }
    }

    public class UnknownControlTypeException : Exception
    {
        public UnknownControlTypeException()
        {
        }
    }

    public class ChildObjectDoesNotExistException : Exception
    {
        public ChildObjectDoesNotExistException()
        {
        }
    }

    public class ChildObjectIsAlreadyDefinedException : Exception
    {
        public ChildObjectIsAlreadyDefinedException()
        {
        }
    }

    public class ItemAlreadyExistsException : Exception
    {
        public ItemAlreadyExistsException()
        {
        }
    }

    public class NoValidValueIsSelectedException : Exception
    {
        public NoValidValueIsSelectedException()
        {
        }
    }

    public class ValidValueAlreadyExistsException : Exception
    {
        public ValidValueAlreadyExistsException()
        {
        }
    }

    /// <summary>
    /// Like every type here, it can only be raised bare, so a handler that needs the failing value
    /// must take it from its own context.
    /// </summary>
    public class ValidValueDoesNotExistException : Exception
    {
        public ValidValueDoesNotExistException()
        {
        }
    }
}
