// Stand-in for iBATIS.NET (not served by any registry): the transaction calls of IDaoManager.
namespace IBatisNet.DataAccess
{
    public interface IDaoManager
    {
        void BeginTransaction();

        void CommitTransaction();

        void RollBackTransaction();
    }
}
