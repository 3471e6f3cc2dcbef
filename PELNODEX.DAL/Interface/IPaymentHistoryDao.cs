/*
 * Declares data access for payment history records, limited to counting, listing, filtered
 * listing, detail, add, update and delete.
 */
using System.Collections.Generic;
using PELNODEX.Model;

namespace PELNODEX.DAL.Interface
{
    //翻译款支付历史表 IPaymentHistoryDao接口
    public interface IPaymentHistoryDao
    {
        int GetMaxCounts();
        IList<PaymentHistory> GetList();
        IList<PaymentHistory> GetListByParameters(object objParameters);
        PaymentHistory GetDetail(string historyid);
        object Add(PaymentHistory paymenthistory);
        int Update(PaymentHistory paymenthistory);
        /// <summary>
        /// Delete is overloaded by id string or by whole record.
        /// </summary>
        int Delete(string historyid);
        int Delete(PaymentHistory paymenthistory);
    }
}
