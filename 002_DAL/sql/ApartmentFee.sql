-- 物业收费 database schema (T-SQL). One table per entity: Tbl + the entity's name, key int<Name>ID,
-- columns named as the entity's writable properties. Statements are separated by GO lines.

CREATE TABLE TblOperateLog (
    intOperateLogID INT IDENTITY(1,1) PRIMARY KEY,
    intApartmentInfoID INT NOT NULL DEFAULT 0,
    strOperateType NVARCHAR(50) NULL,
    strOperateMan NVARCHAR(50) NULL,
    strContent TEXT NULL,
    dtmOperateDate DATETIME NULL
)
GO
