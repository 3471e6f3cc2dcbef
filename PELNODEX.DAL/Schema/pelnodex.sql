-- PELNODEX schema for MariaDB 10.11, in place of the SQL Server database the code was written for.
-- Loaded by scripts/mariadb.sh into the database named in SqlMap.config; every table is dropped
-- and made anew.

DELIMITER //

-- T-SQL's newid(), which the ORDER BY text built in the BLL calls.
CREATE OR REPLACE FUNCTION newid() RETURNS CHAR(36) NOT DETERMINISTIC NO SQL
RETURN UUID()//

-- The paging procedure of every paged statement (parameterMap PagerParams in Maps/Pager.xml):
-- rows PageIndex (from 1) of pages of PageSize from TableName (a table, or a derived table with
-- an alias) with FieldList (default *), filtered by Where (SQL text, may be empty) and sorted by
-- Order (SQL text without ORDER BY) where SortType is 3, or by PrimaryKey ascending (1) or
-- descending (2). TotalCount and TotalPageCount come back as output parameters.
CREATE OR REPLACE PROCEDURE sp_Pager(
  IN TableName TEXT, IN FieldList TEXT, IN PrimaryKey VARCHAR(255), IN StrWhere TEXT,
  IN StrOrder TEXT, IN SortType INT, IN PageSize INT, IN PageIndex INT,
  OUT TotalCount INT, OUT TotalPageCount INT)
BEGIN
  DECLARE filter TEXT DEFAULT IF(IFNULL(TRIM(StrWhere), '') = '', '', CONCAT(' WHERE (', StrWhere, ')'));
  DECLARE sorting TEXT DEFAULT CASE
    WHEN SortType = 1 THEN CONCAT(' ORDER BY ', PrimaryKey, ' ASC')
    WHEN SortType = 2 THEN CONCAT(' ORDER BY ', PrimaryKey, ' DESC')
    WHEN IFNULL(TRIM(StrOrder), '') <> '' THEN CONCAT(' ORDER BY ', StrOrder)
    ELSE '' END;
  SET @pager_sql = CONCAT('SELECT COUNT(*) INTO @pager_total FROM ', TableName, filter);
  PREPARE pager_statement FROM @pager_sql;
  EXECUTE pager_statement;
  DEALLOCATE PREPARE pager_statement;
  SET TotalCount = @pager_total;
  SET TotalPageCount = IF(PageSize > 0, CEIL(@pager_total / PageSize), 0);
  SET @pager_sql = CONCAT('SELECT ', IF(IFNULL(TRIM(FieldList), '') = '', '*', FieldList), ' FROM ', TableName,
    filter, sorting, ' LIMIT ', GREATEST(PageSize, 0), ' OFFSET ', (GREATEST(PageIndex, 1) - 1) * GREATEST(PageSize, 0));
  PREPARE pager_statement FROM @pager_sql;
  EXECUTE pager_statement;
  DEALLOCATE PREPARE pager_statement;
END//

DELIMITER ;

-- 首页图片轮播
CREATE OR REPLACE TABLE Links (
  LinkID VARCHAR(36) NOT NULL PRIMARY KEY,
  LinkName VARCHAR(100),
  ImgPath VARCHAR(255),
  Url VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 1,
  CreateDate DATETIME(3) NOT NULL,
  UpdateDate DATETIME(3) NOT NULL,
  BeginDate DATETIME(3) NOT NULL,
  EndDate DATETIME(3) NOT NULL
) DEFAULT CHARSET = utf8mb4;

-- 会员
CREATE OR REPLACE TABLE UserInfo (
  UserID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserName VARCHAR(255),
  RealName VARCHAR(255),
  Password VARCHAR(255),
  Email VARCHAR(255),
  RoleID VARCHAR(36),
  Description TEXT,
  PhotoPath VARCHAR(255),
  Gender INT NOT NULL DEFAULT 0,
  PhoneNo VARCHAR(255),
  Birthday DATETIME(3),
  QQNo VARCHAR(255),
  Province VARCHAR(255),
  City VARCHAR(255),
  Address VARCHAR(255),
  GoodRating INT NOT NULL DEFAULT 0,
  BadRating INT NOT NULL DEFAULT 0,
  ReceiveDigest TINYINT(1) NOT NULL DEFAULT 0,
  LastLogin DATETIME(3),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3),
  WMAS_UK VARCHAR(255),
  WMAS_CK VARCHAR(255)
) DEFAULT CHARSET = utf8mb4;

-- 会员资料
CREATE OR REPLACE TABLE UserField (
  FieldID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserID VARCHAR(36),
  Industry VARCHAR(255),
  Education VARCHAR(255),
  Income VARCHAR(255),
  Marrige VARCHAR(255),
  Hobby VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 激活码与找回密码码, 每个用户每种用途一行
CREATE OR REPLACE TABLE ActivationCode (
  ACID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserID VARCHAR(36),
  Code VARCHAR(255),
  Status INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 按IP记录的登录失败次数
CREATE OR REPLACE TABLE FailedLogins (
  IpAddress VARCHAR(45) NOT NULL PRIMARY KEY,
  ErrorCount INT NOT NULL DEFAULT 0,
  LastUpdate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 角色
CREATE OR REPLACE TABLE RoleInfo (
  RoleID VARCHAR(36) NOT NULL PRIMARY KEY,
  RoleName VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 黑名单: UserID屏蔽了BlackUser
CREATE OR REPLACE TABLE BlackList (
  ListID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserID VARCHAR(36),
  BlackUser VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 菜单: ParentID为'0'的是顶级菜单
CREATE OR REPLACE TABLE Menu (
  MenuID VARCHAR(36) NOT NULL PRIMARY KEY,
  MenuName VARCHAR(255),
  ParentID VARCHAR(36),
  IconPath VARCHAR(255),
  PageUrl VARCHAR(255),
  IsBack TINYINT(1) NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 基础数据: 按DataKey分组的取值
CREATE OR REPLACE TABLE BaseData (
  DataID VARCHAR(36) NOT NULL PRIMARY KEY,
  DataKey VARCHAR(255),
  DataValue VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 行政区划
CREATE OR REPLACE TABLE GBAD (
  ADID VARCHAR(36) NOT NULL PRIMARY KEY,
  ADCode VARCHAR(255),
  ADLevel VARCHAR(255),
  ADParentCode VARCHAR(255),
  ADName VARCHAR(255),
  ADENName VARCHAR(255)
) DEFAULT CHARSET = utf8mb4;

-- 提现账户类型
CREATE OR REPLACE TABLE AccountType (
  AccountTypeID VARCHAR(36) NOT NULL PRIMARY KEY,
  AccountTypeName VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 用户的提现账户
CREATE OR REPLACE TABLE UserAccount (
  UserAccountID VARCHAR(36) NOT NULL PRIMARY KEY,
  AccountTypeID VARCHAR(36),
  UserID VARCHAR(36),
  Account VARCHAR(255),
  OpenAccountAdress VARCHAR(255),
  RealName VARCHAR(255),
  PhoneNo VARCHAR(255),
  State INT NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 服务
CREATE OR REPLACE TABLE ServiceInfo (
  ServiceID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserID VARCHAR(36),
  CategoryID VARCHAR(36),
  Title VARCHAR(255),
  Description TEXT,
  Instruction TEXT,
  Duration INT NOT NULL DEFAULT 0,
  Price DECIMAL(18,2) NOT NULL DEFAULT 0,
  Shippable TINYINT(1) NOT NULL DEFAULT 0,
  NativeShipCharge DECIMAL(18,2) NOT NULL DEFAULT 0,
  OtherShipCharge DECIMAL(18,2) NOT NULL DEFAULT 0,
  IsMobileService TINYINT(1) NOT NULL DEFAULT 0,
  MobileBrand VARCHAR(255),
  MobileModel VARCHAR(255),
  NeedStock TINYINT(1) NOT NULL DEFAULT 0,
  Stock INT NOT NULL DEFAULT 0,
  ServiceFrom VARCHAR(255),
  ExtraFor VARCHAR(255),
  HasVideo TINYINT(1) NOT NULL DEFAULT 0,
  GoodRating INT NOT NULL DEFAULT 0,
  MiddleRating INT NOT NULL DEFAULT 0,
  BadRating INT NOT NULL DEFAULT 0,
  SalesCount INT NOT NULL DEFAULT 0,
  ViewCount INT NOT NULL DEFAULT 0,
  StatusID INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 服务分类
CREATE OR REPLACE TABLE ServiceCategory (
  CategoryID VARCHAR(36) NOT NULL PRIMARY KEY,
  CategoryName VARCHAR(255),
  Sequence DOUBLE NOT NULL DEFAULT 0,
  Color VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 关键字
CREATE OR REPLACE TABLE Keyword (
  Counter INT NOT NULL DEFAULT 0,
  KeyID VARCHAR(36) NOT NULL PRIMARY KEY,
  Content VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 服务与关键字的关联
CREATE OR REPLACE TABLE ServiceKeyRela (
  RelaID VARCHAR(36) NOT NULL PRIMARY KEY,
  KeyID VARCHAR(36),
  ServiceID VARCHAR(36),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 服务的图片与视频
CREATE OR REPLACE TABLE ServiceAttachment (
  VideoLength VARCHAR(255),
  AttachmentID VARCHAR(36) NOT NULL PRIMARY KEY,
  ServiceID VARCHAR(36),
  ImagePath VARCHAR(255),
  VideoPath VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  UpdateDate DATETIME(3),
  CreateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 附加服务
CREATE OR REPLACE TABLE ExtraService (
  ExtraID VARCHAR(36) NOT NULL PRIMARY KEY,
  ServiceID VARCHAR(36),
  Title VARCHAR(255),
  Price DECIMAL(18,2) NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 收藏的服务
CREATE OR REPLACE TABLE Favorite (
  FavoriteID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserID VARCHAR(36),
  ServiceID VARCHAR(36),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 作品分享: 图片或视频的作品
CREATE OR REPLACE TABLE WorksShare (
  ShareID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserID VARCHAR(36),
  ServiceID VARCHAR(36),
  AttachFormat INT NOT NULL DEFAULT 0,
  AttachPath VARCHAR(255),
  StatusID INT NOT NULL DEFAULT 0,
  Description VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 订单
CREATE OR REPLACE TABLE OrderInfo (
  OrderID VARCHAR(36) NOT NULL PRIMARY KEY,
  OrderCode VARCHAR(255),
  Buyer VARCHAR(255),
  Seller VARCHAR(255),
  StatusID INT NOT NULL DEFAULT 0,
  Remark VARCHAR(255),
  ShipCharge DECIMAL(18,2) NOT NULL DEFAULT 0,
  IsLocalPayment TINYINT(1) NOT NULL DEFAULT 0,
  Total DECIMAL(18,2) NOT NULL DEFAULT 0,
  Payment DECIMAL(18,2) NOT NULL DEFAULT 0,
  Duration INT NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3),
  WMAS_UK VARCHAR(255),
  WMAS_CK VARCHAR(255)
) DEFAULT CHARSET = utf8mb4;

-- 订单明细: 主服务一项(ExtraID为空), 每个附加服务一项
CREATE OR REPLACE TABLE OrderItem (
  OrderItemID VARCHAR(36) NOT NULL PRIMARY KEY,
  ServiceID VARCHAR(36),
  ExtraID VARCHAR(36),
  OrderID VARCHAR(36),
  Price DECIMAL(18,2) NOT NULL DEFAULT 0,
  Quantity INT NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 订单状态日志: "状态:时间戳"以$相连
CREATE OR REPLACE TABLE OrderStatusLog (
  LogId VARCHAR(36) NOT NULL PRIMARY KEY,
  LogContent TEXT,
  OrderId VARCHAR(36),
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 订单留言记录
CREATE OR REPLACE TABLE OrderLog (
  HistoryId VARCHAR(36) NOT NULL PRIMARY KEY,
  OrderID VARCHAR(36),
  Sender VARCHAR(255),
  Receiver VARCHAR(255),
  Title VARCHAR(255),
  LogContent TEXT,
  StatusID INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 公告与提醒
CREATE OR REPLACE TABLE Bulletin (
  BulletinID VARCHAR(36) NOT NULL PRIMARY KEY,
  Title VARCHAR(255),
  BulletinContent TEXT,
  UserID VARCHAR(36),
  IsRead TINYINT(1) NOT NULL DEFAULT 0,
  ShowAlert TINYINT(1) NOT NULL DEFAULT 0,
  RedirectID VARCHAR(255),
  StatusID INT NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 订单的评价: IsGood为好评
CREATE OR REPLACE TABLE FeedBack (
  FeedBackID VARCHAR(36) NOT NULL PRIMARY KEY,
  ServiceID VARCHAR(36),
  UserId VARCHAR(36),
  OrderID VARCHAR(36),
  Content TEXT,
  IsGood TINYINT(1) NOT NULL DEFAULT 0,
  Reply TEXT,
  ReplyDate DATETIME(3),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 提现记录
CREATE OR REPLACE TABLE WithDrawLog (
  WithdrawLogID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserID VARCHAR(36),
  AccountTypeID VARCHAR(36),
  Account VARCHAR(255),
  OpenAccountAdress VARCHAR(255),
  RealName VARCHAR(255),
  PhoneNo VARCHAR(255),
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
  LastStatus INT NOT NULL DEFAULT 0,
  WithDrawStatus INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 在线支付记录
CREATE OR REPLACE TABLE PaymentHistory (
  HistoryId VARCHAR(36) NOT NULL PRIMARY KEY,
  UserId VARCHAR(36),
  ServiceId VARCHAR(36),
  PaymentAccount VARCHAR(255),
  TradeNo VARCHAR(255),
  OrderCode VARCHAR(255),
  TotalFee DECIMAL(18,2) NOT NULL DEFAULT 0,
  TradeStatus VARCHAR(255),
  IpAddress VARCHAR(255),
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 站内短信: 收发双方各有自己的状态
CREATE OR REPLACE TABLE Message (
  MessageID VARCHAR(36) NOT NULL PRIMARY KEY,
  Content TEXT,
  RefServiceID VARCHAR(36),
  RefRequestID VARCHAR(36),
  Sender VARCHAR(255),
  Receiver VARCHAR(255),
  ResourcePath VARCHAR(255),
  IsRead TINYINT(1) NOT NULL DEFAULT 0,
  SenderState INT NOT NULL DEFAULT 0,
  ReceiverState INT NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 会话: 每个用户与每个联系人一行, 记第一条和最新一条短信
CREATE OR REPLACE TABLE ContactList (
  ContactID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserID VARCHAR(36),
  ContactUserID VARCHAR(36),
  FirstMessage VARCHAR(255),
  LatestMessage VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 买家的服务请求
CREATE OR REPLACE TABLE RequestInfo (
  RequestID VARCHAR(36) NOT NULL PRIMARY KEY,
  UserID VARCHAR(36),
  Title VARCHAR(255),
  Description TEXT,
  Price DECIMAL(18,2) NOT NULL DEFAULT 0,
  RequestFrom VARCHAR(255),
  StatusID INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  IsDel INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

-- 举报
CREATE OR REPLACE TABLE InformList (
  RefServiceID VARCHAR(36),
  RefRequestID VARCHAR(36),
  InformReason TEXT,
  ListID VARCHAR(36) NOT NULL PRIMARY KEY,
  FromUser VARCHAR(255),
  ToUser VARCHAR(255),
  RefMessageID VARCHAR(36),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 0,
  CreateDate DATETIME(3),
  UpdateDate DATETIME(3),
  BeginDate DATETIME(3),
  EndDate DATETIME(3)
) DEFAULT CHARSET = utf8mb4;

INSERT INTO RoleInfo (RoleID, RoleName, IsDel, State, CreateDate, UpdateDate, BeginDate, EndDate)
VALUES (newid(), 'visitor', 0, 1, NOW(), NOW(), NOW(), NOW());
