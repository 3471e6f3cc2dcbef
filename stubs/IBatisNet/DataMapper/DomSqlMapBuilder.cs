// Stand-in for iBATIS.NET (not served by any registry): builds a mapper from a SqlMap config file.
namespace IBatisNet.DataMapper
{
    public class DomSqlMapBuilder
    {
        /// <summary>
        /// Reads the SqlMap config at the given path and the statement maps it lists.
        /// </summary>
        public ISqlMapper Configure(string path)
        {
            return new SqlMapper(path);
        }
    }
}
