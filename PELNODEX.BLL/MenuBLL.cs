/*
 * Business layer for menu records, reached through the lock-guarded lazy singleton Instance and
 * backed by one MenuSqlMapDao taken in the constructor. Besides pass-through CRUD, it builds
 * Hashtable filters for the DAO's parameterised list query. The filters select by parent ID plus
 * the Valid values of the state and delete enums, by menu name, or by parent ID with a TopCounts
 * value. GetMenuByName reduces such a list to its first entry. GetParentMenu makes two detail
 * lookups to step one level up the tree and return the parent's name. DAO errors are rethrown
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using PELNODEX.Model;
using PELNODEX.DAL;
using PELNODEX.Common.Enum;
namespace PELNODEX.BLL
{
    /// <summary>
    /// Menu的BLL类
    /// </summary>
    public class MenuBLL
    {
        /// <summary>
        /// IBatisNetDaoManager实体
        /// </summary>
        private IBatisNet.DataAccess.IDaoManager daoManager =
            PELNODEX.DAL.ServiceConfig.Instance.DaoManager;
        /// <summary>
        /// Menu的DAO实体
        /// </summary>
        private PELNODEX.DAL.Interface.IMenuDao dao = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        private MenuBLL()
        {
            // The DAO is fetched once, and every call on the singleton reuses it.
            this.dao = DAL.Dao.MenuSqlMapDao.Instance;
        }
        /// <summary>
        /// 单一实例
        /// </summary>
        private static MenuBLL instance = null;
        /// <summary>
        /// 取得该实例
        /// </summary>
        /// <returns>实体类实例</returns>
        public static MenuBLL Instance
        {
            get
            {
                // After the instance exists, this check skips the lock.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // The check is repeated inside the lock so that a thread which was blocked
                        // on syncRoot does not create a second MenuBLL.
                        if (instance == null)
                        {
                            instance = new MenuBLL();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// 静态同步变量，防止死锁
        /// </summary>
        private static object syncRoot = new object();

        public int GetMaxCounts()
        {
            try
            {
                int i = this.dao.GetMaxCounts();
                return i;
            }
            catch
            {
                // A bare throw rethrows the DAO's exception with its original stack trace; none of
                // the catch blocks here handle errors.
                throw;
            }
        }

        #region 查询Query()
        /// <summary>
        /// 取得查询结果列表
        /// </summary>
        /// <returns>结果列表</returns>
        public IList<Menu> GetList()
        {
            try
            {
                IList<Menu> menulist = this.dao.GetList();
                return menulist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 取得查询结果列表
        /// </summary>
        /// <returns>结果列表</returns>
        private IList<Menu> GetListByParameters(Object TopCounts, Menu menu)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                IList<Menu> menulist = this.dao.GetListByParameters(ht);
                return menulist;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// This public overload filters by parent: the map carries the TopCounts value and the
        /// parent ID under parentID.
        /// </summary>
        public IList<Menu> GetListByParameters(Object TopCounts, string id, string aaa)
        {
            try
            {
                Hashtable ht = new Hashtable();
                ht.Add("TopCounts", TopCounts);
                // The key "parentID" is the same one GetMenuByParentID uses, so both methods feed
                // the same parameter name to the list statement.
                ht.Add("parentID", id);
                IList<Menu> menulist = this.dao.GetListByParameters(ht);
                return menulist;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 查询明细Detail()
        /// <summary>
        /// 取得明细信息
        /// </summary>
        /// <returns>明细实体对象</returns>
        public Menu GetDetail(string menuid)
        {
            try
            {
                return this.dao.GetDetail(menuid);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 新增方法
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="Menu">menuModel</param>
        /// <returns>插入的ID</returns>
        public object Add(Menu menu)
        {
            try
            {
                // The DAO's insert result is returned as object without inspection.
                return this.dao.Add(menu);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns>更新记录数</returns>
        public int Update(Menu menu)
        {
            try
            {
                return this.dao.Update(menu);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>删除记录数</returns>
        public int Delete(string menuid)
        {
            try
            {
                // This is a delete by key string; the overload below hands the whole Menu to the
                // DAO instead.
                return this.dao.Delete(menuid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns>删除记录数</returns>
        public int Delete(Menu menu)
        {
            try
            {
                return this.dao.Delete(menu);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// 根据父菜单ID，验证是否已经设置的父菜单
        /// </summary>
        /// <param name="parentID"></param>
        /// <returns></returns>
        public IList<Menu> GetMenuByParentID(string parentID)
        {
            try
            {
                // Three values go to the same list query: parentID, plus state and isDel set to
                // the Valid member of each enum. The summary reads a non-empty result as "this
                // parent already has menus under it".
                Hashtable ht = new Hashtable();
                ht.Add("parentID", parentID);
                ht.Add("state", mellerexState.Valid);
                ht.Add("isDel", mellerexDel.Valid);
                return dao.GetListByParameters(ht);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据菜单名称判断是否已经添加菜单
        /// </summary>
        /// <param name="menuName"></param>
        /// <returns></returns>
        public Menu GetMenuByName(string menuName)
        {
            try
            {                
                Hashtable ht = new Hashtable();
                // Only menuName is passed, so no state or isDel filter applies here, unlike
                // GetMenuByParentID.
                ht.Add("menuName", menuName);
                IList<Menu> menus =dao.GetListByParameters(ht);
                // An empty list gives null. With several matches, the first entry in the order the
                // DAO returns wins.
                if (menus.Count > 0)
                {
                    return menus[0];
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 查询父类菜单，返回菜单名称
        /// </summary>
        /// <param name="menuid"></param>
        /// <returns></returns>
        public string GetParentMenu(string menuid)
        {
            try
            {
                // Returns "无" when the menu or its parent does not exist and when it is top level.
                Menu menu = dao.GetDetail(menuid);
                // If the menu itself is missing, control skips straight to the fallback.
                if (menu != null)
                {
                    // A ParentID of "0" marks a top-level menu, which has no parent to look up.
                    if (menu.ParentID != "0")
                    {
                        // The walk goes only one level up and never looks at the parent's own
                        // parent. For example, menu M with ParentID P returns P's MenuName, or the
                        // fallback if P no longer exists.
                        menu = this.dao.GetDetail(menu.ParentID);
                        if (menu != null)
                        {
                            return menu.MenuName;
                        }
                    }
                }
                return "无";
            }
            catch
            {
                throw;
            }
        }
    }
}
