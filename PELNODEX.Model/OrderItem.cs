/*
 * Holds one line of an order: which service, and optionally which extra, was bought, at what price
 * and quantity, linked to its order by OrderID. The class only stores values. It computes no line
 * total and checks no price or quantity, so a zero or negative amount is kept as given.
 * OrderStatus is a separate int from State, and setting one leaves the other unchanged.
 */
using System;
namespace PELNODEX.Model
{
    /// <summary>
    /// 订单子表 - 商务接中文件
    /// </summary>
    [Serializable]
    public class OrderItem
    {
        #region 成员变量

        private string _orderitemid;
        private string _serviceid;
        /// <summary>
        /// ExtraID starts as null, so a plain-service line that never sets it reads as null rather
        /// than an empty string; code that tests for "empty" should handle both.
        /// </summary>
        private string extraID;
        private string _orderid;
        /// <summary>
        /// Price is a decimal, so an amount such as 12.50 is held exactly; a line total comes from
        /// multiplying it by Quantity, for example 12.50 × 3 = 37.50.
        /// </summary>
        private decimal _price;
        private int _quantity;

        /// <summary>
        /// 用于Manage后台，显示OrderStatus
        /// </summary>
        private int orderStatus;

        private int _isdel;
        private int _state;
        /// <summary>
        /// The four dates start at 1900-1-1, so one still at that value was never set.
        /// </summary>
        private DateTime _createdate = DateTime.Parse("1900-1-1");
        private DateTime _updatedate = DateTime.Parse("1900-1-1");
        private DateTime _begindate = DateTime.Parse("1900-1-1");
        private DateTime _enddate = DateTime.Parse("1900-1-1");

        #endregion

        #region 属性

        /// <summary>
        /// 表记录ID
        /// </summary>
        public string OrderItemID
        {
            set { _orderitemid = value; }
            get { return _orderitemid; }
        }
        /// <summary>
        /// 可能是普通服务，也可能是扩展服务
        /// </summary>
        public string ServiceID
        {
            set { _serviceid = value; }
            get { return _serviceid; }
        }
        /// <summary>
        /// 若是普通服务，则该项为空
        /// 若是扩展服务，则该项有效
        /// </summary>
        public string ExtraID
        {
            set { extraID = value; }
            get { return extraID; }
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderID
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price
        {
            set { _price = value; }
            get { return _price; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public int Quantity
        {
            set { _quantity = value; }
            get { return _quantity; }
        }
        /// <summary>
        /// 是否有效
        /// </summary>
        public int IsDel
        {
            set { _isdel = value; }
            get { return _isdel; }
        }
        /// <summary>
        /// 状态码
        /// </summary>
        public int State
        {
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            set { _createdate = value; }
            get { return _createdate; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateDate
        {
            set { _updatedate = value; }
            get { return _updatedate; }
        }
        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime BeginDate
        {
            set { _begindate = value; }
            get { return _begindate; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDate
        {
            set { _enddate = value; }
            get { return _enddate; }
        }

        /// <summary>
        /// OrderStatus is backed by orderStatus through expression-bodied accessors, and it starts
        /// at 0 because that field has no initializer.
        /// </summary>
        public int OrderStatus { get => orderStatus; set => orderStatus = value; }

        #endregion
    }
}
