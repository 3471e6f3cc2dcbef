// Stand-in for iBATIS.NET (not served by any registry): type aliases, result maps, parameter maps,
// and reading and writing the members of parameter and result objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace IBatisNet.DataMapper
{
    /// <summary>
    /// Resolves the class names of the maps: typeAlias entries, int, string, decimal, Hashtable.
    /// </summary>
    internal class TypeResolver
    {
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Only these four built-in names are known here. iBATIS.NET also predefines aliases such
        /// as bool, long and datetime; this stub looks those up as type names and throws "Unknown
        /// class".
        /// </summary>
        private readonly Dictionary<string, Type> resolved = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "int", typeof(int) }, { "string", typeof(string) }, { "decimal", typeof(decimal) },
            { "hashtable", typeof(Hashtable) },
        };

        public void AddAliases(XmlDocument document)
        {
            foreach (XmlElement element in document.GetElementsByTagName("typeAlias", "*"))
            {
                aliases[element.GetAttribute("alias")] = element.GetAttribute("type");
            }
        }

        public Type Resolve(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            lock (resolved)
            {
                Type type;
                if (!resolved.TryGetValue(name, out type))
                {
                    string typeName;
                    if (!aliases.TryGetValue(name, out typeName))
                    {
                        typeName = name;
                    }
                    type = Type.GetType(typeName, false, true);
                    if (type == null)
                    {
                        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                        {
                            type = assembly.GetType(typeName.Split(',')[0].Trim(), false, true);
                            if (type != null)
                            {
                                break;
                            }
                        }
                    }
                    if (type == null)
                    {
                        throw new ConfigurationException("Unknown class " + name);
                    }
                    resolved[name] = type;
                }
                return type;
            }
        }
    }

    /// <summary>
    /// parameterMap: the parameters of a procedure, in order, with their direction.
    /// </summary>
    internal class ParameterMap
    {
        public class Parameter
        {
            public string Property;
            public string Column;
            public ParameterDirection Direction;
            public DbType? DbType;
        }

        public readonly List<Parameter> Parameters = new List<Parameter>();

        public ParameterMap(XmlElement element)
        {
            foreach (XmlElement item in element.GetElementsByTagName("parameter", "*"))
            {
                Parameter parameter = new Parameter();
                parameter.Property = item.GetAttribute("property");
                parameter.Column = item.HasAttribute("column") ? item.GetAttribute("column") : parameter.Property;
                string direction = item.GetAttribute("direction");
                parameter.Direction = direction.Length == 0 ? ParameterDirection.Input
                    : (ParameterDirection)Enum.Parse(typeof(ParameterDirection), direction, true);
                string dbType = item.GetAttribute("dbType");
                if (dbType.Length > 0)
                {
                    parameter.DbType = DbTypeOf(dbType);
                }
                Parameters.Add(parameter);
            }
        }

        /// <summary>
        /// The SQL Server names of the maps (Int, VarChar, Text) as ADO.NET types.
        /// </summary>
        private static DbType DbTypeOf(string name)
        {
            // Every dbType other than int becomes DbType.String in this stub, so a DateTime or
            // Decimal parameter is typed as a string. iBATIS.NET instead parses the name against
            // the provider's own type enum.
            return name.ToLowerInvariant() == "int" ? System.Data.DbType.Int32 : System.Data.DbType.String;
        }
    }

    /// <summary>
    /// Reads and writes members of parameter and result objects: Hashtable keys (as written),
    /// properties (by name, any case), or a scalar parameter itself.
    /// </summary>
    internal static class Probe
    {
        private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> properties = new Dictionary<Type, Dictionary<string, PropertyInfo>>();

        public static bool IsScalar(object value)
        {
            Type type = value.GetType();
            return type.IsPrimitive || type.IsEnum || value is string || value is decimal
                || value is DateTime || value is Guid;
        }

        private static PropertyInfo Property(Type type, string name)
        {
            Dictionary<string, PropertyInfo> map;
            lock (properties)
            {
                if (!properties.TryGetValue(type, out map))
                {
                    map = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
                    foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (property.GetIndexParameters().Length == 0 && !map.ContainsKey(property.Name))
                        {
                            map.Add(property.Name, property);
                        }
                    }
                    properties.Add(type, map);
                }
            }
            PropertyInfo found;
            return map.TryGetValue(name, out found) ? found : null;
        }

        /// <summary>
        /// Whether the object has the member: a key of a Hashtable, a property of a class, "value"
        /// of a scalar. A dotted path is judged by its first member.
        /// </summary>
        public static bool Has(object target, string path)
        {
            string name = path.Split('.')[0];
            if (target == null)
            {
                return false;
            }
            IDictionary dictionary = target as IDictionary;
            if (dictionary != null)
            {
                return dictionary.Contains(name);
            }
            return IsScalar(target) ? name == "value" : Property(target.GetType(), name) != null;
        }

        /// <summary>
        /// The value of a member, a dotted path of members, or of the scalar parameter itself
        /// (whatever name a #Name# gives it).
        /// </summary>
        public static object Get(object target, string path)
        {
            object value = target;
            foreach (string name in path.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }
                IDictionary dictionary = value as IDictionary;
                if (dictionary != null)
                {
                    value = dictionary.Contains(name) ? dictionary[name] : null;
                }
                else if (!IsScalar(value))
                {
                    PropertyInfo property = Property(value.GetType(), name);
                    if (property == null)
                    {
                        throw new ConfigurationException("There is no member named " + name + " in " + value.GetType().Name);
                    }
                    value = property.GetValue(value, null);
                }
            }
            return value is DBNull ? null : value;
        }

        public static void Set(object target, string name, object value)
        {
            IDictionary dictionary = target as IDictionary;
            if (dictionary != null)
            {
                dictionary[name] = value is DBNull ? null : value;
                return;
            }
            PropertyInfo property = Property(target.GetType(), name);
            if (property == null || !property.CanWrite)
            {
                throw new ConfigurationException("There is no writable member named " + name + " in " + target.GetType().Name);
            }
            if (value != null && !(value is DBNull))
            {
                property.SetValue(target, Convert(value, property.PropertyType), null);
            }
        }

        /// <summary>
        /// Sets a member of a result object from a column, when the class has it.
        /// </summary>
        public static void SetColumn(object target, string column, object value)
        {
            PropertyInfo property = Property(target.GetType(), column);
            if (property != null && property.CanWrite && !(value is DBNull))
            {
                property.SetValue(target, Convert(value, property.PropertyType), null);
            }
        }

        public static object Convert(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            if (target.IsEnum)
            {
                return Enum.ToObject(target, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if (target == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            if (target == typeof(string))
            {
                return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A value as a command parameter: null as DBNull, an enum as its number.
        /// </summary>
        public static object ToDb(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value.GetType().IsEnum)
            {
                return System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            return value;
        }
    }
}
