-- 物业收费 database schema (T-SQL). One table per entity: Tbl + the entity's name, key int<Name>ID,
-- columns named as the entity's writable properties. Statements are separated by GO lines.

CREATE TABLE TblApartmentInfo (
    intApartmentInfoID INT IDENTITY(1,1) PRIMARY KEY,
    strApartmentName NVARCHAR(255) NULL,
    strMemo TEXT NULL,
    strPhone NVARCHAR(255) NULL,
    intSortNo INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblAuth (
    intAuthID INT IDENTITY(1,1) PRIMARY KEY,
    strAuthName NVARCHAR(255) NULL,
    intParentAuthID INT NULL,
    intSortNo INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblBuilding (
    intBuildingID INT IDENTITY(1,1) PRIMARY KEY,
    intApartmentInfoID INT NOT NULL DEFAULT 0,
    strBuildingName NVARCHAR(255) NULL,
    intParentBuildingID INT NULL,
    intSortNo INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblChargeBatch (
    intChargeBatchID INT IDENTITY(1,1) PRIMARY KEY,
    intApartmentInfoID INT NOT NULL DEFAULT 0,
    intClientID INT NULL,
    strOuterClientName NVARCHAR(255) NULL,
    strOperateMan NVARCHAR(255) NULL,
    dtmOperateDate DATETIME NULL,
    intPayWay INT NOT NULL DEFAULT 0,
    intTicketType INT NOT NULL DEFAULT 0,
    strPrintSn NVARCHAR(255) NULL,
    strChargeExemptMemo TEXT NULL,
    strBatchMemo TEXT NULL,
    decLastAccount DECIMAL(18,4) NOT NULL DEFAULT 0,
    decThisAccount DECIMAL(18,4) NOT NULL DEFAULT 0,
    intAuditStatus INT NOT NULL DEFAULT 0,
    strAuditMemo TEXT NULL,
    strAuditCode NVARCHAR(255) NULL,
    dtmAuditSend DATETIME NULL,
    dtmAuditPass DATETIME NULL,
    strTransactionID NVARCHAR(255) NULL
)
GO

CREATE TABLE TblChargeBatchDetail (
    intChargeBatchDetailID INT IDENTITY(1,1) PRIMARY KEY,
    intChargeBatchID INT NOT NULL DEFAULT 0,
    intChargeSettingID INT NOT NULL DEFAULT 0,
    intChargeStatus INT NOT NULL DEFAULT 0,
    dtmStartDate DATETIME NULL,
    dtmEndDate DATETIME NULL,
    decUnitPrice DECIMAL(18,4) NULL,
    decCount DECIMAL(18,4) NULL,
    intMeterID INT NULL,
    decStartData DECIMAL(18,4) NULL,
    decEndData DECIMAL(18,4) NULL,
    decTimes DECIMAL(18,4) NULL,
    decWaste DECIMAL(18,4) NULL,
    decShouldMoney DECIMAL(18,4) NOT NULL DEFAULT 0,
    decLateFee DECIMAL(18,4) NOT NULL DEFAULT 0,
    decExemptMoney DECIMAL(18,4) NOT NULL DEFAULT 0,
    decUseAccount DECIMAL(18,4) NOT NULL DEFAULT 0,
    decChargeMoney DECIMAL(18,4) NOT NULL DEFAULT 0,
    strMemo TEXT NULL,
    intClientChargeSettingRelationID INT NULL,
    intUnChargeID INT NULL
)
GO

CREATE TABLE TblChargePrepayDetail (
    intChargePrepayDetailID INT IDENTITY(1,1) PRIMARY KEY,
    intChargeBatchID INT NOT NULL DEFAULT 0,
    intChargeSettingID INT NULL,
    intChargeStatus INT NOT NULL DEFAULT 0,
    decChargeMoney DECIMAL(18,4) NOT NULL DEFAULT 0,
    decExemptMoney DECIMAL(18,4) NOT NULL DEFAULT 0,
    strPrepayExemptMemo TEXT NULL,
    intUnChargeID INT NULL
)
GO

CREATE TABLE TblChargeSetting (
    intChargeSettingID INT IDENTITY(1,1) PRIMARY KEY,
    intApartmentInfoID INT NOT NULL DEFAULT 0,
    strChargeName NVARCHAR(255) NULL,
    intChargeType INT NOT NULL DEFAULT 0,
    intSortNo INT NOT NULL DEFAULT 0,
    blnEnableLateFee BIT NOT NULL DEFAULT 0,
    blnAutoLateFee BIT NOT NULL DEFAULT 0,
    intLateFeeBeginDays INT NOT NULL DEFAULT 0,
    decLateFeeRate DECIMAL(18,4) NOT NULL DEFAULT 0,
    blnChargeFromEndDate BIT NOT NULL DEFAULT 0,
    blnAlwaysOnePeriod BIT NOT NULL DEFAULT 0,
    intPeriodType INT NULL,
    intWasteWay INT NULL,
    decWaste DECIMAL(18,4) NOT NULL DEFAULT 0,
    decTaxRate DECIMAL(18,4) NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblChargeSettingDetail (
    intChargeSettingDetailID INT IDENTITY(1,1) PRIMARY KEY,
    intChargeSettingID INT NOT NULL DEFAULT 0,
    decMoney DECIMAL(18,4) NOT NULL DEFAULT 0,
    decUnitPrice DECIMAL(18,4) NULL,
    intCountType INT NULL,
    intIntervalMonth INT NULL,
    strFormulaSrc TEXT NULL
)
GO

CREATE TABLE TblClient (
    intClientID INT IDENTITY(1,1) PRIMARY KEY,
    intHouseID INT NOT NULL DEFAULT 0,
    strClientName NVARCHAR(255) NULL,
    strPhone NVARCHAR(255) NULL,
    strSMPhone NVARCHAR(255) NULL,
    strIdentity NVARCHAR(255) NULL,
    strClientMemo TEXT NULL,
    blnIsLiving BIT NOT NULL DEFAULT 0,
    intCompanyID INT NULL,
    decPopulation DECIMAL(18,4) NULL,
    decCustomData1 DECIMAL(18,4) NULL,
    decCustomData2 DECIMAL(18,4) NULL,
    strCustomText1 NVARCHAR(255) NULL,
    strCustomText2 NVARCHAR(255) NULL,
    strBankCode NVARCHAR(255) NULL,
    strBankAccount NVARCHAR(255) NULL,
    dtmContractEndDate DATETIME NULL
)
GO

CREATE TABLE TblClientAccount (
    intClientAccountID INT IDENTITY(1,1) PRIMARY KEY,
    intClientID INT NOT NULL DEFAULT 0,
    decAccount DECIMAL(18,4) NOT NULL DEFAULT 0,
    intChargeSettingID INT NULL
)
GO

CREATE TABLE TblClientChargeSettingRelation (
    intClientChargeSettingRelationID INT IDENTITY(1,1) PRIMARY KEY,
    intClientID INT NOT NULL DEFAULT 0,
    intChargeSettingDetailID INT NOT NULL DEFAULT 0,
    dtmChargeStartDay DATETIME NULL,
    dtmChargeEndDay DATETIME NULL,
    intIntervalMonth INT NULL,
    decMoney DECIMAL(18,4) NULL
)
GO

CREATE TABLE TblClientEllavioRelated (
    intClientEllavioRelatedID INT IDENTITY(1,1) PRIMARY KEY,
    strResidentId NVARCHAR(255) NULL,
    strAddressIds NVARCHAR(255) NULL,
    intClientID INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblClientRelated (
    intClientRelatedID INT IDENTITY(1,1) PRIMARY KEY,
    intClientID INT NOT NULL DEFAULT 0,
    intGroupID INT NOT NULL DEFAULT 0,
    decShouldMoney DECIMAL(18,4) NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblCustomerService (
    intCustomerServiceID INT IDENTITY(1,1) PRIMARY KEY,
    intApartmentInfoID INT NOT NULL DEFAULT 0,
    intClientID INT NULL,
    strPublicAreaName NVARCHAR(255) NULL,
    strPublicAreaReporter NVARCHAR(255) NULL,
    strPhone NVARCHAR(255) NULL,
    intVisitWay INT NOT NULL DEFAULT 0,
    intServiceType INT NOT NULL DEFAULT 0,
    strRequestContent TEXT NULL,
    strRegistMemo TEXT NULL,
    strRegistPerson NVARCHAR(255) NULL,
    dtmRegistTime DATETIME NULL,
    intStatus INT NOT NULL DEFAULT 0,
    strPrintSn NVARCHAR(255) NULL
)
GO

CREATE TABLE TblDealCustomerService (
    intDealCustomerServiceID INT IDENTITY(1,1) PRIMARY KEY,
    intCustomerServiceID INT NOT NULL DEFAULT 0,
    intDealStatus INT NOT NULL DEFAULT 0,
    strDealPerson NVARCHAR(255) NULL,
    strWriteDealPerson NVARCHAR(255) NULL,
    dtmDealBeginTime DATETIME NULL,
    dtmDealEndTime DATETIME NULL,
    strCloseReason TEXT NULL,
    strDealContent TEXT NULL
)
GO

CREATE TABLE TblFamilyMember (
    intFamilyMemberID INT IDENTITY(1,1) PRIMARY KEY,
    intClientID INT NOT NULL DEFAULT 0,
    strName NVARCHAR(255) NULL,
    strRelation NVARCHAR(255) NULL,
    strPhone NVARCHAR(255) NULL
)
GO

CREATE TABLE TblHouse (
    intHouseID INT IDENTITY(1,1) PRIMARY KEY,
    intBuildingID INT NOT NULL DEFAULT 0,
    strHouseCode NVARCHAR(255) NULL,
    decFloorArea DECIMAL(18,4) NULL,
    decInsideArea DECIMAL(18,4) NULL,
    decSharedArea DECIMAL(18,4) NULL,
    intFloor INT NULL,
    intBuildingStatus INT NULL,
    intSortNo INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblMeter (
    intMeterID INT IDENTITY(1,1) PRIMARY KEY,
    intYearMonth INT NOT NULL DEFAULT 0,
    decStartData DECIMAL(18,4) NULL,
    decEndData DECIMAL(18,4) NULL,
    decTimes DECIMAL(18,4) NULL,
    decWaste DECIMAL(18,4) NULL,
    intClientID INT NOT NULL DEFAULT 0,
    intChargeSettingDetailID INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblMsgLog (
    intMsgLogID INT IDENTITY(1,1) PRIMARY KEY,
    intApartmentInfoID INT NOT NULL DEFAULT 0,
    strSenderName NVARCHAR(255) NULL,
    strReceiverName NVARCHAR(255) NULL,
    strReceiverPhone NVARCHAR(255) NULL,
    strContent TEXT NULL,
    dtmSendDate DATETIME NULL
)
GO

CREATE TABLE TblOperateLog (
    intOperateLogID INT IDENTITY(1,1) PRIMARY KEY,
    intApartmentInfoID INT NOT NULL DEFAULT 0,
    strOperateType NVARCHAR(255) NULL,
    strOperateMan NVARCHAR(255) NULL,
    strContent TEXT NULL,
    dtmOperateDate DATETIME NULL
)
GO

CREATE TABLE TblParkArea (
    intParkAreaID INT IDENTITY(1,1) PRIMARY KEY,
    intApartmentInfoID INT NOT NULL DEFAULT 0,
    strAreaName NVARCHAR(255) NULL,
    intParentAreaID INT NULL,
    intSortNo INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblParkInfo (
    intParkInfoID INT IDENTITY(1,1) PRIMARY KEY,
    intParkAreaID INT NOT NULL DEFAULT 0,
    strParkCode NVARCHAR(255) NULL,
    decFloorArea DECIMAL(18,4) NULL,
    intParkStatus INT NULL,
    strParkMemo TEXT NULL,
    intSortNo INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblParkUser (
    intParkUserID INT IDENTITY(1,1) PRIMARY KEY,
    intParkInfoID INT NOT NULL DEFAULT 0,
    blnIsCurrentUser BIT NOT NULL DEFAULT 0,
    blnIsParkOwner BIT NOT NULL DEFAULT 0,
    dtmBeginDate DATETIME NULL,
    dtmEndDate DATETIME NULL,
    strCarOwnerName NVARCHAR(255) NULL,
    strContactPhone NVARCHAR(255) NULL,
    strIdentity NVARCHAR(255) NULL,
    strCarLicence NVARCHAR(255) NULL,
    strCarInfo NVARCHAR(255) NULL,
    strCarMemo TEXT NULL,
    intClientID INT NULL
)
GO

CREATE TABLE TblPrintTemplate (
    intPrintTemplateID INT IDENTITY(1,1) PRIMARY KEY,
    strTemplateName NVARCHAR(255) NULL,
    strXmlFileName TEXT NULL,
    strXsltFileName TEXT NULL,
    decWidth DECIMAL(18,4) NOT NULL DEFAULT 0,
    decHeight DECIMAL(18,4) NOT NULL DEFAULT 0,
    decLeft DECIMAL(18,4) NOT NULL DEFAULT 0,
    decTop DECIMAL(18,4) NOT NULL DEFAULT 0,
    intMergepageCount INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblReviewCustomerService (
    intReviewCustomerServiceID INT IDENTITY(1,1) PRIMARY KEY,
    intCustomerServiceID INT NOT NULL DEFAULT 0,
    intReviewGrade INT NOT NULL DEFAULT 0,
    dtmReviewTime DATETIME NULL,
    strReviewPerson NVARCHAR(255) NULL,
    strReviewContent TEXT NULL
)
GO

CREATE TABLE TblSystemVariable (
    intSystemVariableID INT IDENTITY(1,1) PRIMARY KEY,
    chvVarValue NVARCHAR(255) NULL
)
GO

CREATE TABLE TblTextValueConfig (
    intTextValueID INT IDENTITY(1,1) PRIMARY KEY,
    intConfigType INT NOT NULL DEFAULT 0,
    intValue INT NOT NULL DEFAULT 0,
    strText NVARCHAR(255) NULL,
    intApartmentInfoID INT NULL
)
GO

CREATE TABLE TblUnCharge (
    intUnChargeID INT IDENTITY(1,1) PRIMARY KEY,
    intClientID INT NOT NULL DEFAULT 0,
    intChargeSettingID INT NOT NULL DEFAULT 0,
    intChargeType INT NOT NULL DEFAULT 0,
    intYearMonth INT NOT NULL DEFAULT 0,
    dtmStartDate DATETIME NULL,
    dtmEndDate DATETIME NULL,
    decUnitPrice DECIMAL(18,4) NULL,
    decStartData DECIMAL(18,4) NULL,
    decEndData DECIMAL(18,4) NULL,
    decTimes DECIMAL(18,4) NULL,
    decWaste DECIMAL(18,4) NULL,
    decCount DECIMAL(18,4) NULL,
    decShouldMoney DECIMAL(18,4) NOT NULL DEFAULT 0,
    decLateFee DECIMAL(18,4) NOT NULL DEFAULT 0,
    decExemptMoney DECIMAL(18,4) NOT NULL DEFAULT 0,
    strMemo TEXT NULL,
    dtmInputDate DATETIME NULL,
    intChargeBatchID INT NULL
)
GO

CREATE TABLE TblUserApartment (
    intUserApartmentID INT IDENTITY(1,1) PRIMARY KEY,
    intUserInfoID INT NOT NULL DEFAULT 0,
    intApartmentInfoID INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblUserAuth (
    intUserAuthID INT IDENTITY(1,1) PRIMARY KEY,
    intUserInfoID INT NOT NULL DEFAULT 0,
    intAuthID INT NOT NULL DEFAULT 0
)
GO

CREATE TABLE TblUserInfo (
    intUserInfoID INT IDENTITY(1,1) PRIMARY KEY,
    strLoginName NVARCHAR(255) NULL,
    strPwd NVARCHAR(255) NULL,
    strRealName NVARCHAR(255) NULL
)
GO

-- ===== Seed rows the program needs to start =====

-- 权限 (TblAuth). Top level = the groups (1-5, for the top-level menus); below them the menus and the
-- operations inside a window. Ids the client checks: the Gloabal.HaveAuth(N) literals,
-- EntityAuthority.EnumAuthorityType.费用减免 (37), Model.enumMenuAuthDetail.删除操作日志 (102) and the MenuItem Tags
-- of VIndex.xaml; the comment names the handler or enum member. User -1 (系统管理员) holds every right without
-- link rows.
SET IDENTITY_INSERT TblAuth ON
GO
INSERT INTO TblAuth (intAuthID, strAuthName, intParentAuthID, intSortNo) VALUES
(1, N'收费管理', NULL, 1),                      -- top-level menu
(2, N'报表查询', NULL, 2),                      -- top-level menu
(3, N'基础资料', NULL, 3),                      -- top-level menu
(4, N'数据导入', NULL, 4),                      -- top-level menu
(5, N'公司设置', NULL, 5),                      -- top-level menu
(6, N'客户收费', 1, 1),                         -- VWelcome btnChargeClient; menuChargeClient
(7, N'批量收费', 1, 2),                         -- menuChargeAll
(8, N'自动缴费', 1, 3),                         -- VWelcome btnAutopay; menuAutopay
(9, N'抄表录入', 1, 4),                         -- VWelcome btnMeterInput; menuMeterInput
(10, N'欠费管理', 1, 5),                        -- VWelcome btnUnCharge (VUnChargeMain); menuUncharge
(37, N'费用减免', 6, 1),                        -- VMChargeCurrent Exempt_*; VMAddPrepay (EnumAuthorityType.费用减免)
(38, N'计算滞纳金', 6, 2),                      -- VMChargeCurrent ComputeLateFee_Visibility
(39, N'修改收费单信息', 6, 3),                  -- VMChargeCurrent HaveEditBatchinfoAuth / EditChargeBatch_Visibility
(81, N'修改收费人', 39, 1),                     -- VEditChargeBatch txtOperateMan
(82, N'修改收费日期', 39, 2),                   -- VEditChargeBatch dtpOperateDate
(83, N'修改收据号', 39, 3),                     -- VEditChargeBatch txtPrintSn
(53, N'修改客户资料', 6, 4),                    -- VChargeMain linkClientName (VEditClient)
(69, N'编辑收费项', 6, 5),                      -- VMChargeCurrent EditChargeItem_Visibility
(85, N'预打印', 6, 6),                          -- VMChargeCurrent PrePrint_Visibility; VMChargeAll PrePrint_Visibility (EnumAuthorizeID.UnCharge总帐分户查询_打印预打印)
(42, N'批量删除欠费', 10, 1),                   -- VMUnChargeMain CanDeleteBatch (ProjectCode.Auth.Uncharge_DeleteBatch)
(43, N'删除欠费', 10, 2),                       -- VMUnChargeMain / ConverterDeleteButtonVisible (ProjectCode.Auth.Uncharge_DeleteSingle)
(11, N'已收费明细', 2, 1),                      -- VWelcome btnChargedList; menuChargedList_Client
(44, N'打印收据', 11, 1),                       -- VMChargedHistory_Client PrintVisibilisty
(45, N'冲销收费', 11, 2),                       -- ConvertStatusToBool; VMAutopayDetailBySetting undo (冲销)
(94, N'冲销已审核押金', 11, 3),                 -- ConvertStatusToBool: deposit items (type 3) whose batch is 审核通过
(88, N'提交审核', 11, 4),                       -- VMChargedHistory_Client SubmitVisibilisty
(89, N'审核', 11, 5),                           -- VMChargedHistory_Client AuditVisibilisty
(40, N'修改收费记录', 11, 6),                   -- VMChargedDetail EditVisible (EnumFramework.Authority.操作员权限_修改收费记录)
(12, N'欠费明细', 2, 2),                        -- VWelcome btnUnChargeList and the arrears links; menuUnChargedList_Client
(78, N'保存短信模板', 12, 1),                   -- VSendUnchargeSms btnSaveTemplate
(41, N'发送短信', 12, 2),                       -- VMUnChargeList_Client SendMsgVisible (EnumAuth.发送短信)
(20, N'客户明细', 2, 3),                        -- VWelcome linkContractEndcount (VClientDetail); menuClientDetail
(46, N'导出客户资料', 20, 1),                   -- VMClientDetail ExportClientVisible (Auth.Client_ExportClient)
(84, N'查看本小区全部收入', 2, 4),              -- VWelcome: today's takings of the whole estate, else only one's own
(13, N'已收费明细(按费项)', 2, 5),              -- menuChargedList_Setting
(14, N'欠费明细(按费项)', 2, 6),                -- menuUnChargedList_Setting
(15, N'应收明细(按费项)', 2, 7),                -- menuShouldChargeList_Setting
(16, N'应收明细(按客户)', 2, 8),                -- menuShouldChargeList_Client
(17, N'收费率', 2, 9),                          -- menuChargeRate
(18, N'按日收入统计', 2, 10),                   -- menuMoneyListByDay
(19, N'按收费员统计', 2, 11),                   -- menuMoneyListByUser
(21, N'按客户统计', 2, 12),                     -- menuMoneyListByClient
(22, N'按楼栋统计', 2, 13),                     -- menuMoneyListByBuilding
(23, N'按收款方式统计', 2, 14),                 -- menuMoneyListByCashway
(26, N'按所属期统计', 2, 15),                   -- menuMoneyListByPeriod
(27, N'按月统计', 2, 16),                       -- menuMoneyListByMonth
(28, N'按审核编号统计', 2, 17),                 -- menuMoneyListByAudit
(30, N'税金统计', 2, 18),                       -- menuMoneyListBTax
(31, N'减免明细', 2, 19),                       -- menuExemptDetail
(32, N'预交款明细', 2, 20),                     -- menuPrepayDetail
(33, N'预存款余额', 2, 21),                     -- menuClientAccount
(80, N'调整预存款', 33, 1),                     -- VMClientAccountDetail blnOkEnable
(34, N'预存款抵扣明细(按费项)', 2, 22),         -- menuAutopayDetailBySetting
(35, N'预存款抵扣明细(按客户)', 2, 23),         -- menuAutopayDetailByClient
(36, N'费项按月状态', 2, 24),                   -- menuSettingByMonth
(133, N'缴费截止日', 2, 25),                    -- menuUnchargeDateList
(103, N'抄表明细', 2, 26),                      -- menuMeterDetail
(104, N'房屋状态统计', 2, 27),                  -- menuBuildingStatus
(105, N'短信记录', 2, 28),                      -- menuMsgLog
(63, N'删除短信记录', 105, 1),                  -- VSMList stackDeleteBatch
(106, N'短信统计(按发送人)', 2, 29),            -- menuMsgCountBySender
(107, N'短信统计(按日期)', 2, 30),              -- menuMsgCountBySendDate
(108, N'操作日志', 2, 31),                      -- menuOperateLog
(102, N'删除操作日志', 108, 1),                 -- VMOperateLogList DeleteLinkVisibility (Model.enumMenuAuthDetail.删除操作日志 = 102)
(109, N'各小区收入统计', 2, 32),                -- menuChargedByApartment
(110, N'各小区收费率', 2, 33),                  -- menuChargeRateByApartment
(24, N'收费项目设置', 3, 1),                    -- VWelcome btnChargeSetting; menuChargeSetting
(25, N'客户管理', 3, 2),                        -- VWelcome btnClientManage; menuClientMange
(90, N'修改面积', 25, 1),                       -- VEditClient tbFloorArea
(111, N'房屋状态设置', 3, 3),                   -- menuBuildingStatusSetting
(112, N'客户单位设置', 3, 4),                   -- menuClientCompany
(113, N'收款方式设置', 3, 5),                   -- menuPayWay
(114, N'车位管理', 3, 6),                       -- menuParkManage
(101, N'添加车位区域', 114, 1),                 -- VMParkManageMain AddParkAreaVisible
(100, N'修改车位区域', 114, 2),                 -- VMParkManageMain EditParkAreaVisible
(92, N'删除车位区域', 114, 3),                  -- VMParkManageMain DeleteParkAreaVisible
(99, N'添加车位', 114, 4),                      -- VMParkManageMain AddParkInfoVisible
(98, N'修改车位', 114, 5),                      -- VMParkManageMain EditParkInfoVisible
(93, N'删除车位', 114, 6),                      -- VMParkManageMain DeleteParkInfoVisible
(115, N'客服管理', 3, 7),                       -- menuCustomerService
(48, N'客服登记', 115, 1),                      -- VMServiceList RegistVisibility (DAL.Procedures.EnumAuth.std_FWJL_Regist)
(116, N'打印模板设置', 3, 8),                   -- menuSetPrintTemplate
(117, N'导入客户', 4, 1),                       -- menuImportClient
(118, N'导入欠费(按金额)', 4, 2),               -- menuImportUnChargeByMoney
(119, N'导入欠费(按日期)', 4, 3),               -- menuImportUnChargeByDate
(120, N'导入预存款', 4, 4),                     -- menuImportClientAccount
(121, N'导入收费记录', 4, 5),                   -- menuImportChargedInfo
(122, N'导入车位', 4, 6),                       -- menuImportParkInfo
(29, N'小区管理', 5, 1),                        -- VWelcome btnApartmentList; menuApartmentSetting, menuEditCurrentApartment
(123, N'用户管理', 5, 2),                       -- menuLoginUser, menuCurrentLoginUser
(124, N'公司选项', 5, 3),                       -- menuCompanyOption
(125, N'小区选项', 5, 4),                       -- menuApartmentOption
(126, N'数据备份', 5, 5),                       -- menuBackupDb
(127, N'清空数据', 5, 6),                       -- menuClearData
(128, N'SQL管理', 5, 7),                        -- menuSqlManage
(129, N'修改预存款余额', 5, 8),                 -- menuEditClientAccountClick
(130, N'合并收费项目', 5, 9),                   -- menuMergeSettingClick
(131, N'修改收费批次', 5, 10),                  -- menuEditChargeBatch
(132, N'调整收费标准', 5, 11)                   -- menuAdjustSettingDetail
GO
SET IDENTITY_INSERT TblAuth OFF
GO

-- 系统变量 (TblSystemVariable), one row per EntitySystemVariable.EnumSystemVariableID. Empty, not NULL: the alias
-- text is parsed with Regex.Matches, which throws on null.
SET IDENTITY_INSERT TblSystemVariable ON
GO
INSERT INTO TblSystemVariable (intSystemVariableID, chvVarValue) VALUES
(2, N''),                                       -- SMSUserName 短信用户名
(3, N''),                                       -- SMSPwd 短信密码
(4, N'')                                        -- DisplayAlias 字段别名
GO
SET IDENTITY_INSERT TblSystemVariable OFF
GO

-- 文本-值配置 (TblTextValueConfig): the charge window picks the pay way whose intValue is 1 with Single
-- (VMChargeCurrent), so that entry must exist; 自动扣款 is the pay way of autopay batches (both are kept from
-- deletion by VPayWayList). intConfigType 3 = EnumConfigType.CashWay; shared by all estates.
INSERT INTO TblTextValueConfig (intConfigType, intValue, strText, intApartmentInfoID) VALUES
(3, 1, N'现金', NULL),
(3, 2, N'自动扣款', NULL)
GO

-- The lists no window edits, which a family member's relation, registering a service request (VMServiceAdd picks the
-- type holding 派工 by default), reviewing it and recording a parking space pick from: 4 家庭关系, 5 ParkInfoStatus,
-- 6 VisitWay, 7 ServiceType, 8 CustomerServiceReviewGrade.
INSERT INTO TblTextValueConfig (intConfigType, intValue, strText, intApartmentInfoID) VALUES
(4, 1, N'配偶', NULL),
(4, 2, N'子女', NULL),
(4, 3, N'父母', NULL),
(4, 4, N'其他', NULL),
(5, 1, N'空闲', NULL),
(5, 2, N'已售', NULL),
(5, 3, N'已租', NULL),
(6, 1, N'电话', NULL),
(6, 2, N'上门', NULL),
(7, 1, N'维修', NULL),
(7, 2, N'投诉', NULL),
(7, 3, N'咨询', NULL),
(7, 4, N'派工', NULL),
(8, 1, N'满意', NULL),
(8, 2, N'一般', NULL),
(8, 3, N'不满意', NULL)
GO

-- 登录用户 (TblUserInfo): the administrator. Id -1 is the 系统管理员 that Gloabal.HaveAuth lets through every
-- right; the password is stored as typed (VLogin/VMLogin send the plain text to UserInfo_Validate).
SET IDENTITY_INSERT TblUserInfo ON
GO
INSERT INTO TblUserInfo (intUserInfoID, strLoginName, strPwd, strRealName) VALUES
(-1, N'admin', N'admin', N'系统管理员')
GO
SET IDENTITY_INSERT TblUserInfo OFF
GO

-- 打印模板 (TblPrintTemplate): 1 收据 (charge receipt), 3 派工单 (dispatch ticket). The XML/XSLT files are read
-- from the server's template folder by these names (PrintTemplate_DownLoadFile); sizes in centimetres.
SET IDENTITY_INSERT TblPrintTemplate ON
GO
INSERT INTO TblPrintTemplate (intPrintTemplateID, strTemplateName, strXmlFileName, strXsltFileName, decWidth, decHeight, decLeft, decTop, intMergepageCount) VALUES
(1, N'收据', N'Receipt.xml', N'Receipt.xslt', 24.1, 9.3, 0, 0, 1),
(3, N'派工单', N'ServiceTicket.xml', N'ServiceTicket.xslt', 21.0, 14.0, 0, 0, 1)
GO
SET IDENTITY_INSERT TblPrintTemplate OFF
GO
