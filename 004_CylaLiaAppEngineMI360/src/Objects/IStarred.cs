/*
 * Defines the Starred record as a bean contract. The attribute binds it to the @-prefixed Starred
 * table and its object code, Code is marked as the master key, and the U_ properties mirror the
 * fields StarredTable declares without that prefix. StarredType gives typed access to the
 * one-letter Type column.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.AppEngine.MI360.DBInstall.Tables.Starred;
using CylaLia.Core2.Beans;
using CylaLia.Core2.DI.Attributes;
using System;

namespace CylaLia.AppEngine.MI360.Objects
{

    [AppEngineUDOBean(TableName = "@" + StarredTable.TABLE_NAME, ObjectType = StarredTable.OBJECT_CODE, Ignore = false)]

    public interface IStarred : IUDOBean, IDisposable
    { 
        [AppEngineProperty(IsMasterKey = true)]
        string Code {
            get;
            set;
        }

        string Name {
            get;
            set;
        }

        string U_Name {
            get;
            set;
        }

        string U_Description {
            get;
            set;
        }

        int U_MainOrderCode
        {
            get;
            set;
        }

        int U_TaskCode
        {
            get;
            set;
        }

        int U_CheckpointCode
        {
            get;
            set;
        }

        StarredType U_Type
        {
            get;
            set;
        }

        string U_User
        {
            get;
            set;
        }

    }
    /// <summary>
    /// Pairs 1 with M, 2 with T and 3 with C, which are the same letters StarredTable allows as
    /// valid values for Type.
    /// </summary>
    [EnumType(new int[] {
            1, 
            2, 
            3}, new string[] {
            "M", 
            "T", 
            "C"}, 1)]

    public enum StarredType
    {

        MainOrder = 1,

        Task = 2,

        Checkpoint = 3,
    }
}
