/*
 * Bundles the settings of one paged query: the table, column list, key, filter text, ordering,
 * page size and page index. It also holds TotalPageCount, TotalCount and RecorderCount for the
 * counts. It holds values only and runs no query, and its text fields are stored as given, with no
 * quoting or checks.
 */
using System.Data.SqlClient;

namespace PELNODEX.Model
{
	/// <summary>
	/// 分页实体类
	/// </summary>
	public class NetPager
	{
        #region Model
        /// <summary>
        /// 查询的表名 
        /// </summary>
        private string tablename;
        public string TableName
        {
            get { return tablename; }
            set { tablename = value; }
        }

        /// <summary>
        /// 查询的表名对应的字段集 
        /// </summary>
        private string fieldlist = "*";
        /// <summary>
        /// FieldList defaults to "*", so a caller that never sets it asks for every column.
        /// </summary>
        public string FieldList
        {
            get { return fieldlist; }
            set { fieldlist = value; }
        }

        /// <summary>
        /// 排序或者分页的主键(必填) 
        /// </summary>
        private string primarykey;
        public string PrimaryKey
        {
            get { return primarykey; }
            set { primarykey = value; }
        }

        /// <summary>
        /// 查询条件 
        /// </summary>
        private string where;
        public string Where
        {
            get { return where; }
            set { where = value; }
        }

        /// <summary>
        /// 排序的字段名集 
        /// </summary>
        private string order;
        public string Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// 排序的类型1:增序 2:降序 3:复合排序 
        /// </summary>
        private int sorttype;
        /// <summary>
        /// SortType is a plain int. The nested SqlSortType enum uses the same codes; for example,
        /// (int)NetPager.SqlSortType.Desc is 2. Any other int is also accepted here.
        /// </summary>
        public int SortType
        {
            get { return sorttype; }
            set { sorttype = value; }
        }

        /// <summary>
        /// 总页数 
        /// </summary>
        private int totalpagecount = -1;
        /// <summary>
        /// TotalPageCount starts at -1, a value no real page count takes, so a caller can tell it
        /// apart from an empty result of 0.
        /// </summary>
        public int TotalPageCount
        {
            get { return totalpagecount; }
            set { totalpagecount = value; }
        }

        /// <summary>
        /// 总记录数 
        /// </summary>
        private int totalcount = -1;
        /// <summary>
        /// TotalCount also starts at -1, for the same reason.
        /// </summary>
        public int TotalCount
        {
            get { return totalcount; }
            set { totalcount = value; }
        }

        /// <summary>
        /// 每页显示记录数 
        /// </summary>
        private int pagesize;
        /// <summary>
        /// PageSize and PageIndex start at 0 and are not range-checked, so a caller must set both
        /// before the object is used.
        /// </summary>
        public int PageSize
        {
            get { return pagesize; }
            set { pagesize = value; }
        }

        /// <summary>
        /// 当前是第几页 
        /// </summary>
        private int pageindex;
        public int PageIndex
        {
            get { return pageindex; }
            set { pageindex = value; }
        }

        /// <summary>
        /// 查询条数
        /// </summary>
        private int recordcount = 0;
        /// <summary>
        /// RecorderCount starts at 0, not at -1 like the two totals.
        /// </summary>
        public int RecorderCount
        {
            get { return recordcount; }
            set { recordcount = value; }
        }
        #endregion
        /// <summary>
        /// 排序类型 
        /// </summary>
        public enum SqlSortType
        {
            /// <summary>
            /// 升序 
            /// </summary>
            Asc = 1,
            /// <summary>
            /// 降序 
            /// </summary>
            Desc = 2,
            /// <summary>
            /// 组合排序 
            /// </summary>
            Multi = 3
        }
	}
}
