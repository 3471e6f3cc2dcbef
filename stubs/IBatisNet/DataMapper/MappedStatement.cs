// Stand-in for iBATIS.NET (not served by any registry): one statement of a map, its dynamic SQL
// (the elements this project's maps use), its parameters and the mapping of its rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace IBatisNet.DataMapper
{
    internal class MappedStatement
    {
        public readonly string Id;
        public readonly SelectKey SelectKey;
        private readonly bool isProcedure;
        private readonly SqlNode body;
        private readonly string resultClass;
        private readonly string parameterMapId;
        private readonly TypeResolver types;
        private ParameterMap parameterMap;

        public MappedStatement(XmlElement element, TypeResolver types, Dictionary<string, XmlElement> fragments)
        {
            Id = element.GetAttribute("id");
            isProcedure = element.LocalName == "procedure";
            // Only resultClass is read here. A resultMap attribute is ignored, whereas iBATIS.NET
            // maps rows through the named resultMap.
            resultClass = element.GetAttribute("resultClass");
            parameterMapId = element.GetAttribute("parameterMap");
            this.types = types;
            body = new SqlNode(element, fragments);
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child.LocalName == "selectKey")
                {
                    SelectKey = new SelectKey((XmlElement)child, types, fragments);
                }
            }
        }

        public void Bind(Dictionary<string, ParameterMap> parameterMaps)
        {
            if (parameterMapId.Length > 0 && parameterMap == null && !parameterMaps.TryGetValue(parameterMapId, out parameterMap))
            {
                throw new ConfigurationException("No parameterMap " + parameterMapId + " for " + Id);
            }
        }

        public DbCommand CreateCommand(DbConnection connection, DbTransaction transaction, object parameterObject)
        {
            DbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            if (isProcedure)
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = body.Text.Trim();
                foreach (ParameterMap.Parameter item in parameterMap.Parameters)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + item.Column;
                    parameter.Direction = item.Direction;
                    if (item.DbType.HasValue)
                    {
                        parameter.DbType = item.DbType.Value;
                    }
                    if (item.Direction != ParameterDirection.Output)
                    {
                        parameter.Value = Probe.ToDb(Probe.Get(parameterObject, item.Property));
                    }
                    command.Parameters.Add(parameter);
                }
            }
            else
            {
                SqlContext context = new SqlContext(command, parameterObject, types);
                command.CommandText = body.Render(context) ?? "";
            }
            return command;
        }

        /// <summary>
        /// Writes a procedure's output parameters back into the Hashtable or object passed in.
        /// </summary>
        public void WriteOutput(DbCommand command, object parameterObject)
        {
            if (!isProcedure)
            {
                return;
            }
            foreach (ParameterMap.Parameter item in parameterMap.Parameters)
            {
                if (item.Direction != ParameterDirection.Input)
                {
                    Probe.Set(parameterObject, item.Property, command.Parameters["@" + item.Column].Value);
                }
            }
        }

        /// <summary>
        /// One row as the result class (or the caller's type where the statement names none).
        /// </summary>
        public object MapRow(DbDataReader reader, Type defaultType)
        {
            Type type = types.Resolve(resultClass) ?? defaultType ?? typeof(object);
            if (type == typeof(object) || type.IsPrimitive || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid))
            {
                return Probe.Convert(reader[0], type);
            }
            object result = Activator.CreateInstance(type);
            IDictionary dictionary = result as IDictionary;
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (dictionary != null)
                {
                    dictionary[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                }
                else
                {
                    Probe.SetColumn(result, reader.GetName(i), reader.GetValue(i));
                }
            }
            return result;
        }
    }

    /// <summary>
    /// selectKey of an insert: run before it, its value set into the parameter's property and
    /// answered by Insert.
    /// </summary>
    internal class SelectKey
    {
        private readonly string property;
        private readonly string resultClass;
        private readonly TypeResolver types;
        private readonly SqlNode body;

        public SelectKey(XmlElement element, TypeResolver types, Dictionary<string, XmlElement> fragments)
        {
            property = element.GetAttribute("property");
            // The type attribute of selectKey is not read by this stub. In iBATIS.NET that
            // attribute chooses pre or post, meaning before or after the insert.
            resultClass = element.GetAttribute("resultClass");
            this.types = types;
            body = new SqlNode(element, fragments);
        }

        public object Run(DbConnection connection, DbTransaction transaction, object parameterObject)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = body.Render(new SqlContext(command, parameterObject, types));
                object key = Probe.Convert(command.ExecuteScalar(), types.Resolve(resultClass) ?? typeof(object));
                if (property.Length > 0 && parameterObject != null)
                {
                    Probe.Set(parameterObject, property, key);
                }
                return key;
            }
        }
    }

    /// <summary>
    /// The parameter object, the items of the iterate elements being rendered, and the command
    /// that collects the #Name# values as parameters.
    /// </summary>
    internal class SqlContext
    {
        public readonly DbCommand Command;
        public readonly object Parameter;
        public readonly TypeResolver Types;
        public readonly Stack<object> Items = new Stack<object>();

        public SqlContext(DbCommand command, object parameter, TypeResolver types)
        {
            Command = command;
            Parameter = parameter;
            Types = types;
        }

        /// <summary>
        /// A name as written in a map: "value" or any name for a scalar parameter, a key or
        /// property, "list[]" or "[]" (with ".Member" after it) for the current iterate item.
        /// </summary>
        public object Get(string name)
        {
            int open = name.IndexOf("[]", StringComparison.Ordinal);
            if (open >= 0)
            {
                string rest = name.Substring(open + 2).TrimStart('.');
                object item = Items.Peek();
                return rest.Length == 0 ? item : Probe.Get(item, rest);
            }
            return Probe.Get(Parameter, name);
        }

        /// <summary>
        /// The value that a dynamic element tests: null where the parameter has no such member,
        /// so that one statement serves a scalar parameter ("value") and an object.
        /// </summary>
        public object Find(string name)
        {
            return name.Contains("[]") || Probe.Has(Parameter, name) ? Get(name) : null;
        }

        public string AddParameter(object value)
        {
            DbParameter parameter = Command.CreateParameter();
            parameter.ParameterName = "@p" + Command.Parameters.Count;
            parameter.Value = Probe.ToDb(value);
            Command.Parameters.Add(parameter);
            return parameter.ParameterName;
        }
    }

    /// <summary>
    /// An element of a statement: its text, #Name# (#Name,type=int# converts the value) and
    /// $Name$, include of a sql fragment, and the dynamic elements the maps use: dynamic, isNull,
    /// isNotNull, isNotEmpty, isEqual, isParameterPresent, isPropertyAvailable,
    /// isNotPropertyAvailable and iterate.
    /// </summary>
    internal class SqlNode
    {
        private static readonly Regex inline = new Regex(@"#([^#:,]+)(?:,type=(\w+))?(?:[:,][^#]*)?#|\$([^$]+)\$");
        private readonly string tag;
        private readonly string text;
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();
        private readonly List<object> children = new List<object>();

        public SqlNode(XmlElement element, Dictionary<string, XmlElement> fragments)
        {
            // The XML is read here once: statements render on many threads at a time.
            tag = element.LocalName;
            text = element.InnerText;
            foreach (XmlAttribute attribute in element.Attributes)
            {
                attributes[attribute.LocalName] = attribute.Value;
            }
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlText || child is XmlCDataSection || child is XmlWhitespace || child is XmlSignificantWhitespace)
                {
                    children.Add(child.Value);
                }
                else if (child.LocalName == "include")
                {
                    XmlElement fragment;
                    if (!fragments.TryGetValue(((XmlElement)child).GetAttribute("refid"), out fragment))
                    {
                        throw new ConfigurationException("No sql fragment " + ((XmlElement)child).GetAttribute("refid"));
                    }
                    children.Add(new SqlNode(fragment, fragments));
                }
                else if (child is XmlElement && child.LocalName != "selectKey")
                {
                    children.Add(new SqlNode((XmlElement)child, fragments));
                }
            }
        }

        /// <summary>
        /// The plain text, for a procedure's name.
        /// </summary>
        public string Text
        {
            get { return text; }
        }

        private string Attribute(string name)
        {
            string value;
            return attributes.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>
        /// The element's SQL without its own prepend, or null where it renders nothing.
        /// </summary>
        public string Render(SqlContext context)
        {
            string property = Attribute("property");
            switch (tag)
            {
                case "isNull":
                    return context.Find(property) == null ? RenderChildren(context) : null;
                case "isNotNull":
                    return context.Find(property) != null ? RenderChildren(context) : null;
                case "isNotEmpty":
                    return !IsEmpty(context.Find(property)) ? RenderChildren(context) : null;
                case "isParameterPresent":
                    return context.Parameter != null ? RenderChildren(context) : null;
                case "isPropertyAvailable":
                    return Probe.Has(context.Parameter, property) ? RenderChildren(context) : null;
                case "isNotPropertyAvailable":
                    return !Probe.Has(context.Parameter, property) ? RenderChildren(context) : null;
                case "isEqual":
                    return IsEqual(context) ? RenderChildren(context) : null;
                case "iterate":
                    return Iterate(context);
                // Dynamic elements not listed above, such as isNotEqual, isEmpty or isGreaterThan,
                // land here and always render their children in this stub. iBATIS.NET tests their
                // condition first.
                default:
                    string sql = RenderChildren(context);
                    return tag == "dynamic" && sql.Trim().Length == 0 ? null : sql;
            }
        }

        private static bool IsEmpty(object value)
        {
            ICollection collection = value as ICollection;
            return value == null || value.ToString().Length == 0 || (collection != null && collection.Count == 0);
        }

        private bool IsEqual(SqlContext context)
        {
            object value = context.Find(Attribute("property"));
            // Only compareValue is used. compareProperty, which iBATIS.NET also accepts for
            // isEqual, is ignored here.
            return string.Equals(AsText(value), Attribute("compareValue"), StringComparison.OrdinalIgnoreCase);
        }

        private static string AsText(object value)
        {
            if (value != null && value.GetType().IsEnum)
            {
                value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private string Iterate(SqlContext context)
        {
            string property = Attribute("property");
            object collection = property.Length > 0 ? context.Get(property) : context.Parameter;
            IEnumerable items = collection as IEnumerable;
            if (items == null || collection is string)
            {
                return null;
            }
            List<string> parts = new List<string>();
            foreach (object item in items)
            {
                context.Items.Push(item);
                parts.Add(RenderChildren(context));
                context.Items.Pop();
            }
            if (parts.Count == 0)
            {
                return null;
            }
            return Attribute("open") + string.Join(Attribute("conjunction"), parts.ToArray()) + Attribute("close");
        }

        /// <summary>
        /// A child element that renders no text is left out with its prepend. Within dynamic, and
        /// within an element that has a prepend of its own, the first child element that renders
        /// drops its prepend.
        /// </summary>
        private string RenderChildren(SqlContext context)
        {
            bool dropFirstPrepend = tag == "dynamic" || attributes.ContainsKey("prepend");
            StringBuilder sql = new StringBuilder();
            foreach (object child in children)
            {
                string text = child as string;
                if (text != null)
                {
                    sql.Append(Substitute(text, context));
                    continue;
                }
                SqlNode node = (SqlNode)child;
                string rendered = node.Render(context);
                if (rendered == null || rendered.Trim().Length == 0)
                {
                    continue;
                }
                if (!dropFirstPrepend)
                {
                    sql.Append(' ').Append(node.Attribute("prepend"));
                }
                dropFirstPrepend = false;
                sql.Append(' ').Append(rendered).Append(' ');
            }
            return sql.ToString();
        }

        private static string Substitute(string text, SqlContext context)
        {
            return inline.Replace(text, delegate(Match match)
            {
                if (match.Groups[1].Success)
                {
                    object value = context.Get(match.Groups[1].Value.Trim());
                    if (match.Groups[2].Success)
                    {
                        value = Probe.Convert(value, context.Types.Resolve(match.Groups[2].Value));
                    }
                    return context.AddParameter(value);
                }
                return AsText(context.Get(match.Groups[3].Value.Trim()));
            });
        }
    }
}
