// Stand-in for iBATIS.NET (not served by any registry): reads the SqlMap config and its statement
// maps and runs the statements through ADO.NET on MySqlConnector. Written from this project's
// callers only: the calls of ISqlMapper, one data source, statements named without namespaces.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Xml;
using IBatisNet.Common;

namespace IBatisNet.DataMapper
{
    public class SqlMapper : ISqlMapper
    {
        /// <summary>
        /// The connection and transaction that BeginTransaction opened on this thread, for the
        /// request that was current then (null outside a request).
        /// </summary>
        private class Session
        {
            public DbConnection Connection;
            public DbTransaction Transaction;
            public HttpContext Request;
        }

        private readonly DataSource dataSource;
        private readonly TypeResolver types = new TypeResolver();
        private readonly Dictionary<string, MappedStatement> statements = new Dictionary<string, MappedStatement>();
        private readonly Dictionary<string, ParameterMap> parameterMaps = new Dictionary<string, ParameterMap>();
        private readonly Dictionary<string, XmlElement> fragments = new Dictionary<string, XmlElement>();
        private readonly ThreadLocal<Session> session = new ThreadLocal<Session>();

        public SqlMapper(string configPath)
        {
            XmlDocument config = new XmlDocument();
            config.Load(configPath);
            string directory = Path.GetDirectoryName(Path.GetFullPath(configPath));
            foreach (XmlElement element in config.GetElementsByTagName("dataSource", "*"))
            {
                dataSource = new DataSource(element.GetAttribute("name"), element.GetAttribute("connectionString"));
            }
            if (dataSource == null)
            {
                throw new ConfigurationException("No dataSource in " + configPath);
            }
            types.AddAliases(config);
            foreach (XmlElement element in config.GetElementsByTagName("sqlMap", "*"))
            {
                LoadMap(ReadMap(element, directory));
            }
        }

        /// <summary>
        /// A map is a file (resource, relative to the config) or a manifest resource
        /// (embedded="Full.Resource.Name, AssemblyName").
        /// </summary>
        private static XmlDocument ReadMap(XmlElement element, string directory)
        {
            XmlDocument map = new XmlDocument();
            string embedded = element.GetAttribute("embedded");
            if (embedded.Length > 0)
            {
                string[] parts = embedded.Split(',');
                Assembly assembly = Assembly.Load(parts[1].Trim());
                using (Stream stream = assembly.GetManifestResourceStream(parts[0].Trim()))
                {
                    if (stream == null)
                    {
                        throw new ConfigurationException("No embedded map " + embedded);
                    }
                    map.Load(stream);
                }
            }
            else
            {
                map.Load(Path.Combine(directory, element.GetAttribute("resource")));
            }
            return map;
        }

        private void LoadMap(XmlDocument map)
        {
            types.AddAliases(map);
            foreach (XmlElement element in map.GetElementsByTagName("parameterMap", "*"))
            {
                parameterMaps[element.GetAttribute("id")] = new ParameterMap(element);
            }
            foreach (XmlElement element in map.GetElementsByTagName("sql", "*"))
            {
                fragments[element.GetAttribute("id")] = element;
            }
            XmlNodeList groups = map.GetElementsByTagName("statements", "*");
            foreach (XmlElement group in groups)
            {
                foreach (XmlNode node in group.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element == null || element.LocalName == "sql")
                    {
                        continue;
                    }
                    MappedStatement statement = new MappedStatement(element, types, fragments);
                    if (statements.ContainsKey(statement.Id))
                    {
                        throw new ConfigurationException("Statement " + statement.Id + " is defined twice");
                    }
                    statements.Add(statement.Id, statement);
                }
            }
        }

        private MappedStatement GetStatement(string statementName)
        {
            MappedStatement statement;
            if (!statements.TryGetValue(statementName, out statement))
            {
                // An unknown statement name throws this stub's ConfigurationException, whereas
                // iBATIS.NET throws its DataMapperException.
                throw new ConfigurationException("No statement named " + statementName);
            }
            statement.Bind(parameterMaps);
            return statement;
        }

        /// <summary>
        /// The session of the current request, else of this thread. A session that an earlier
        /// request on this thread left open is rolled back here, so it never reaches a later one.
        /// </summary>
        private Session Current
        {
            get
            {
                Session current = session.Value;
                if (current != null && current.Request != HttpContext.Current)
                {
                    End(current, false);
                    current = null;
                }
                return current;
            }
        }

        /// <summary>
        /// Runs the work on the current session's transaction, or on a connection of its own.
        /// </summary>
        private T Run<T>(Func<DbConnection, DbTransaction, T> work)
        {
            Session current = Current;
            if (current != null)
            {
                return work(current.Connection, current.Transaction);
            }
            using (DbConnection connection = dataSource.OpenConnection())
            {
                return work(connection, null);
            }
        }

        public object QueryForObject(string statementName, object parameterObject)
        {
            IList list = QueryForList(statementName, parameterObject);
            // When the statement returns several rows, this stub returns the first and drops the
            // rest; iBATIS.NET throws instead when a query for an object finds more than one row.
            return list.Count > 0 ? list[0] : null;
        }

        public T QueryForObject<T>(string statementName, object parameterObject)
        {
            IList list = Query(GetStatement(statementName), parameterObject, typeof(T));
            // As in the untyped overload, extra rows are dropped here without error, unlike
            // iBATIS.NET, which throws on more than one row.
            return list.Count > 0 ? (T)list[0] : default(T);
        }

        public IList QueryForList(string statementName, object parameterObject)
        {
            return Query(GetStatement(statementName), parameterObject, null);
        }

        public IList<T> QueryForList<T>(string statementName, object parameterObject)
        {
            List<T> result = new List<T>();
            foreach (object row in Query(GetStatement(statementName), parameterObject, typeof(T)))
            {
                result.Add((T)row);
            }
            return result;
        }

        /// <summary>
        /// All rows are read and the reader closed before the delegate sees the first one, so the
        /// delegate may run statements of its own.
        /// </summary>
        public IList QueryWithRowDelegate(string statementName, object parameterObject, RowDelegate rowDelegate)
        {
            IList rows = Query(GetStatement(statementName), parameterObject, null);
            IList list = new ArrayList();
            foreach (object row in rows)
            {
                rowDelegate(row, parameterObject, list);
            }
            return list;
        }

        private IList Query(MappedStatement statement, object parameterObject, Type defaultType)
        {
            return Run(delegate(DbConnection connection, DbTransaction transaction)
            {
                ArrayList rows = new ArrayList();
                using (DbCommand command = statement.CreateCommand(connection, transaction, parameterObject))
                {
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            rows.Add(statement.MapRow(reader, defaultType));
                        }
                    }
                    statement.WriteOutput(command, parameterObject);
                }
                return (IList)rows;
            });
        }

        public object Insert(string statementName, object parameterObject)
        {
            MappedStatement statement = GetStatement(statementName);
            return Run(delegate(DbConnection connection, DbTransaction transaction)
            {
                object key = null;
                if (statement.SelectKey != null)
                {
                    key = statement.SelectKey.Run(connection, transaction, parameterObject);
                }
                Execute(statement, connection, transaction, parameterObject);
                return key;
            });
        }

        public int Update(string statementName, object parameterObject)
        {
            MappedStatement statement = GetStatement(statementName);
            return Run(delegate(DbConnection connection, DbTransaction transaction)
            {
                return Execute(statement, connection, transaction, parameterObject);
            });
        }

        public int Delete(string statementName, object parameterObject)
        {
            return Update(statementName, parameterObject);
        }

        private static int Execute(MappedStatement statement, DbConnection connection, DbTransaction transaction, object parameterObject)
        {
            using (DbCommand command = statement.CreateCommand(connection, transaction, parameterObject))
            {
                int rows = command.ExecuteNonQuery();
                statement.WriteOutput(command, parameterObject);
                return rows;
            }
        }

        public bool IsSessionStarted
        {
            get { return Current != null; }
        }

        public void BeginTransaction()
        {
            if (Current != null)
            {
                throw new InvalidOperationException("SqlMap could not invoke BeginTransaction(). A transaction is already started.");
            }
            DbConnection connection = dataSource.OpenConnection();
            try
            {
                session.Value = new Session { Connection = connection, Transaction = connection.BeginTransaction(), Request = HttpContext.Current };
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        public void CommitTransaction()
        {
            End(Current, true);
        }

        public void RollBackTransaction()
        {
            End(Current, false);
        }

        private void End(Session current, bool commit)
        {
            if (current == null)
            {
                throw new InvalidOperationException("SqlMap could not end the transaction. No transaction was started.");
            }
            session.Value = null;
            try
            {
                if (commit)
                {
                    current.Transaction.Commit();
                }
                else
                {
                    current.Transaction.Rollback();
                }
            }
            finally
            {
                current.Connection.Dispose();
            }
        }
    }

    /// <summary>
    /// A fault in the SqlMap config or a statement map.
    /// </summary>
    public class ConfigurationException : Exception
    {
        public ConfigurationException(string message) : base(message) { }
    }
}
