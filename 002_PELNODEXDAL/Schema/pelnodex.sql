-- PELNODEX schema for MariaDB 10.11, in place of the SQL Server database the code was written for.
-- Loaded by scripts/mariadb.sh into the database named in SqlMap.config; every table is dropped
-- and made anew.

DELIMITER //

-- T-SQL's newid(), which the ORDER BY text built in the BLL calls.
CREATE OR REPLACE FUNCTION newid() RETURNS CHAR(36) NOT DETERMINISTIC NO SQL
RETURN UUID()//

DELIMITER ;

-- 首页图片轮播
CREATE OR REPLACE TABLE Links (
  LinkID VARCHAR(36) NOT NULL PRIMARY KEY,
  LinkName VARCHAR(100),
  ImgPath VARCHAR(255),
  Url VARCHAR(255),
  IsDel INT NOT NULL DEFAULT 0,
  State INT NOT NULL DEFAULT 1,
  CreateDate DATETIME NOT NULL,
  UpdateDate DATETIME NOT NULL,
  BeginDate DATETIME NOT NULL,
  EndDate DATETIME NOT NULL
) DEFAULT CHARSET = utf8mb4;
