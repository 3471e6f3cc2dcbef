/*
 * Holds one shared DaoManager, created up front around the SqlMapper of a new BaseSqlMapDao.
 */
using IBatisNet.DataAccess;

namespace PELNODEX.DAL
{
    /// <summary>
    /// DaoManager的配置: 事务作用于DAO共用的SqlMapper的当前请求(或线程)会话
    /// </summary>
    public class ServiceConfig
    {
        private static readonly ServiceConfig instance = new ServiceConfig();
        private readonly IDaoManager daoManager;

        private ServiceConfig()
        {
            // A throwaway BaseSqlMapDao is used only to reach its Mapper property.
            daoManager = new DaoManager(new BaseSqlMapDao().Mapper);
        }

        public static ServiceConfig Instance
        {
            get { return instance; }
        }

        public IDaoManager DaoManager
        {
            get { return daoManager; }
        }
    }
}
