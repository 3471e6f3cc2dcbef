/*
 * Fills out OrderInfo rows with buyer and seller names as they are read, and collects them in
 * orderlist. Only GetFullList is public, shaped as a row callback. It sends each row through the
 * private GetFullOrder. Exceptions are wrapped with the handler's name and the original exception
 * is kept as the inner one.
 */
using System;
using System.Collections.Generic;

using PELNODEX.Model;
using PELNODEX.DAL.Dao;
using System.Collections;

namespace PELNODEX.DAL.Handler
{
    public class OrderInfoHandler
    {
      /// <summary>
      /// Collects the filled-out orders across callback calls. Use a new handler per query.
      /// </summary>
      public IList<OrderInfo> orderlist = new List<OrderInfo>();
      /// <summary>
      /// Row callback: only sender is used. Null rows give null and are not added.
      /// </summary>
      public void GetFullList(object sender, object parameterObj, IList list)
      {
        OrderInfo order = GetFullOrder(sender);
        if (order != null)
          orderlist.Add(order);
      }

      private OrderInfo GetFullOrder(Object sender)
        {
            try
            {
                if (sender != null)
                {
                    // A row that is not an OrderInfo throws InvalidCastException, which the catch
                    // wraps.
                    OrderInfo order = (OrderInfo)sender;
                    // One key object is reused. UserID is set to the buyer, then overwritten with
                    // the seller after the buyer lookup.
                    UserInfo user = new UserInfo();
                    user.UserID = order.Buyer;
                    UserInfo buyer = UserInfoSqlMapDao.Instance.GetDetail(user);
                    if (buyer != null)
                    {
                        order.BuyerName = buyer.UserName;
                    }
                    else
                    {
                        // Placeholder name used when no user matches the buyer id.
                        order.BuyerName = "找不到买家";
                    }
                    user.UserID = order.Seller;
                    UserInfo seller = UserInfoSqlMapDao.Instance.GetDetail(user);
                    if (seller != null)
                    {
                        order.SellerName = seller.UserName;
                    }
                    else
                    {
                        // Placeholder name used when no user matches the seller id.
                        order.SellerName = "找不到卖家";
                    }
                    return order;
                }
              // Reached only when sender is null.
              return null;
            }
            catch (Exception e)
            {
                throw new Exception("Error executing OrderInfoHandler,  Cause: " + e.Message, e);
            }
        }
    }
}
