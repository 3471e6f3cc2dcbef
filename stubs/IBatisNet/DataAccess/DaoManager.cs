// Stand-in for iBATIS.NET (not served by any registry): a DAO manager whose transactions are the
// session of the current request (else thread) on the one mapper that the DAOs use.
using IBatisNet.DataMapper;

namespace IBatisNet.DataAccess
{
    public class DaoManager : IDaoManager
    {
        private readonly ISqlMapper mapper;

        public DaoManager(ISqlMapper mapper)
        {
            this.mapper = mapper;
        }

        public void BeginTransaction()
        {
            mapper.BeginTransaction();
        }

        public void CommitTransaction()
        {
            mapper.CommitTransaction();
        }

        public void RollBackTransaction()
        {
            mapper.RollBackTransaction();
        }
    }
}
