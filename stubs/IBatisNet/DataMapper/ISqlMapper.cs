// Stand-in for iBATIS.NET (not served by any registry): the members of ISqlMapper that this
// project calls.
using System.Collections;
using System.Collections.Generic;

namespace IBatisNet.DataMapper
{
    /// <summary>
    /// Called once per row by QueryWithRowDelegate, after the reader is closed.
    /// </summary>
    public delegate void RowDelegate(object obj, object parameterObject, IList list);

    public interface ISqlMapper
    {
        object QueryForObject(string statementName, object parameterObject);

        T QueryForObject<T>(string statementName, object parameterObject);

        IList QueryForList(string statementName, object parameterObject);

        IList<T> QueryForList<T>(string statementName, object parameterObject);

        IList QueryWithRowDelegate(string statementName, object parameterObject, RowDelegate rowDelegate);

        object Insert(string statementName, object parameterObject);

        int Update(string statementName, object parameterObject);

        int Delete(string statementName, object parameterObject);

        bool IsSessionStarted { get; }

        void BeginTransaction();

        void CommitTransaction();

        void RollBackTransaction();
    }
}
