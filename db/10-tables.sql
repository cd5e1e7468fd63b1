-- MariaDB DDL of every table mapped with [Table] in Super.Account.Manager.dll
-- (schema = database; column types follow the [Column(DbType=...)] mappings).
-- Loaded by db/start.sh after the databases dbo, Loan, System, Info, Cash, Pos, Phone exist.

SET NAMES utf8mb4;

-- Super.Account.Manager.CashInvoiceDetail
DROP TABLE IF EXISTS `Cash`.`CashInvoiceDetail`;
CREATE TABLE `Cash`.`CashInvoiceDetail` (
  `InvoiceDetailID` INT NOT NULL AUTO_INCREMENT,
  `InvoiceMapID` INT NULL,
  `InvoiceID` INT NOT NULL,
  `DebitAccountID` INT NOT NULL,
  `CurrencyID` INT NOT NULL,
  `CurrencyRate` DECIMAL(18,2) NOT NULL,
  `Amount` DECIMAL(18,2) NOT NULL,
  `AmountNonVat` DECIMAL(18,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`InvoiceDetailID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.CashInvoiceHeader
DROP TABLE IF EXISTS `Cash`.`CashInvoiceHeader`;
CREATE TABLE `Cash`.`CashInvoiceHeader` (
  `InvoiceID` INT NOT NULL AUTO_INCREMENT,
  `InvoiceMapID` INT NOT NULL,
  `InvType` VARCHAR(30) NOT NULL,
  `BillDate` DATETIME(6) NOT NULL,
  `BillNo` VARCHAR(50) NULL,
  `CreditAccountID` INT NOT NULL,
  `CustomerID` INT NOT NULL,
  `Amount` DECIMAL(18,2) NOT NULL,
  `AmountNonVat` DECIMAL(18,2) NOT NULL,
  `IsVat` CHAR(1) NOT NULL,
  `NoatIndicatorID` INT NULL,
  `Note` VARCHAR(500) NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`InvoiceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.InventoryBalance
DROP TABLE IF EXISTS `Cash`.`InventoryBalance`;
CREATE TABLE `Cash`.`InventoryBalance` (
  `InventoryBalanceID` INT NOT NULL AUTO_INCREMENT,
  `InvoiceMapID` INT NOT NULL,
  `InvDate` DATETIME(6) NOT NULL,
  `ItemID` INT NOT NULL,
  `KeeperID` INT NOT NULL,
  `AccountID` INT NOT NULL,
  `Qty` DECIMAL(18,2) NOT NULL,
  `Cost` DECIMAL(18,2) NOT NULL,
  `UnitPrice` DECIMAL(18,2) NOT NULL,
  `UnitPriceNonVat` DECIMAL(18,2) NOT NULL,
  `TotalAmount` DECIMAL(18,2) NOT NULL,
  `TotalAmountNonVat` DECIMAL(18,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`InventoryBalanceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.InventoryDtl
DROP TABLE IF EXISTS `Cash`.`InventoryDtl`;
CREATE TABLE `Cash`.`InventoryDtl` (
  `InventoryDtlID` INT NOT NULL AUTO_INCREMENT,
  `InvoiceID` INT NOT NULL,
  `InvoiceMapID` INT NOT NULL,
  `ItemID` INT NOT NULL,
  `KeeperID` INT NOT NULL,
  `Qty` DECIMAL(18,2) NOT NULL,
  `UnitPrice` DECIMAL(18,2) NOT NULL,
  `UnitPriceNonVat` DECIMAL(18,2) NOT NULL,
  `Cost` DECIMAL(18,2) NOT NULL,
  `TotalAmount` DECIMAL(18,2) NOT NULL,
  `TotalAmountNonVat` DECIMAL(18,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`InventoryDtlID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.InventoryHdr
DROP TABLE IF EXISTS `Cash`.`InventoryHdr`;
CREATE TABLE `Cash`.`InventoryHdr` (
  `InvoiceID` INT NOT NULL AUTO_INCREMENT,
  `InvoiceMapID` INT NOT NULL,
  `InvType` VARCHAR(30) NOT NULL,
  `BillDate` DATETIME(6) NOT NULL,
  `CreditAccountID` INT NOT NULL,
  `DebitAccountID` INT NOT NULL,
  `CustomerID` INT NOT NULL,
  `Amount` DECIMAL(18,2) NOT NULL,
  `AmountNonVat` DECIMAL(18,2) NOT NULL,
  `IsVat` CHAR(1) NOT NULL,
  `NoatIndicatorID` INT NULL,
  `CurrencyID` INT NULL,
  `CurrencyRate` DECIMAL(18,2) NULL,
  `Note` VARCHAR(500) NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`InvoiceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.InvoiceMap
DROP TABLE IF EXISTS `Cash`.`InvoiceMap`;
CREATE TABLE `Cash`.`InvoiceMap` (
  `InvoiceMapID` INT NOT NULL AUTO_INCREMENT,
  `InvDate` DATETIME(6) NOT NULL,
  `InvType` VARCHAR(30) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`InvoiceMapID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Currency
DROP TABLE IF EXISTS `Info`.`Currency`;
CREATE TABLE `Info`.`Currency` (
  `CurrencyID` INT NOT NULL AUTO_INCREMENT,
  `Code` VARCHAR(10) NULL,
  `Name` VARCHAR(75) NULL,
  `IsLocal` CHAR(1) NOT NULL,
  PRIMARY KEY (`CurrencyID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.CurrencyRate
DROP TABLE IF EXISTS `Info`.`CurrencyRate`;
CREATE TABLE `Info`.`CurrencyRate` (
  `CurrencyID` INT NOT NULL,
  `RateDate` DATETIME(6) NOT NULL,
  `Rate` DECIMAL(18,2) NOT NULL,
  PRIMARY KEY (`CurrencyID`, `RateDate`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Customer
DROP TABLE IF EXISTS `Info`.`Customer`;
CREATE TABLE `Info`.`Customer` (
  `CustomerID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(150) NULL,
  PRIMARY KEY (`CustomerID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.CustomerGroup
DROP TABLE IF EXISTS `Info`.`CustomerGroup`;
CREATE TABLE `Info`.`CustomerGroup` (
  `CustomerGroupID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(150) NULL,
  PRIMARY KEY (`CustomerGroupID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Item
DROP TABLE IF EXISTS `Info`.`Item`;
CREATE TABLE `Info`.`Item` (
  `ItemID` INT NOT NULL AUTO_INCREMENT,
  `Code` VARCHAR(30) NOT NULL,
  `Name` VARCHAR(75) NOT NULL,
  `ItemGroupID` INT NOT NULL,
  `MeasureID` INT NOT NULL,
  `Cost` DECIMAL(24,2) NOT NULL,
  `Price` DECIMAL(24,2) NOT NULL,
  `SalePrice` DECIMAL(24,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  `BarCode` VARCHAR(20) NULL,
  `ClassificationCode` VARCHAR(20) NULL,
  PRIMARY KEY (`ItemID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.ItemGroup
DROP TABLE IF EXISTS `Info`.`ItemGroup`;
CREATE TABLE `Info`.`ItemGroup` (
  `ItemGroupID` INT NOT NULL AUTO_INCREMENT,
  `Code` VARCHAR(30) NOT NULL,
  `Name` VARCHAR(75) NOT NULL,
  `ParentID` INT NULL,
  `SortedOrder` VARCHAR(75) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`ItemGroupID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Keeper
DROP TABLE IF EXISTS `Info`.`Keeper`;
CREATE TABLE `Info`.`Keeper` (
  `KeeperID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(150) NULL,
  PRIMARY KEY (`KeeperID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Measure
DROP TABLE IF EXISTS `Info`.`Measure`;
CREATE TABLE `Info`.`Measure` (
  `MeasureID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(75) NULL,
  PRIMARY KEY (`MeasureID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.NoatIndicator
DROP TABLE IF EXISTS `Info`.`NoatIndicator`;
CREATE TABLE `Info`.`NoatIndicator` (
  `NoatIndicatorID` INT NOT NULL AUTO_INCREMENT,
  `Type` VARCHAR(30) NULL,
  `Code` VARCHAR(30) NULL,
  `Name` VARCHAR(500) NULL,
  PRIMARY KEY (`NoatIndicatorID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Person
DROP TABLE IF EXISTS `Info`.`Person`;
CREATE TABLE `Info`.`Person` (
  `RegNo` VARCHAR(20) NOT NULL,
  `FirstName` VARCHAR(200) NULL,
  `LastName` VARCHAR(200) NULL,
  `FamilyName` VARCHAR(200) NULL,
  `Gender` VARCHAR(2) NULL,
  `Address` VARCHAR(1000) NULL,
  `Phone1` VARCHAR(20) NULL,
  `Phone2` VARCHAR(20) NULL,
  PRIMARY KEY (`RegNo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Address
DROP TABLE IF EXISTS `Loan`.`Address`;
CREATE TABLE `Loan`.`Address` (
  `AddressId` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`AddressId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.AgreementMap
DROP TABLE IF EXISTS `Loan`.`AgreementMap`;
CREATE TABLE `Loan`.`AgreementMap` (
  `AgreementMapID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `Status` INT NOT NULL,
  PRIMARY KEY (`AgreementMapID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.AutoMark
DROP TABLE IF EXISTS `Loan`.`AutoMark`;
CREATE TABLE `Loan`.`AutoMark` (
  `Id` VARCHAR(50) NOT NULL,
  `ManufacturerId` VARCHAR(50) NULL,
  `Name` VARCHAR(50) NULL,
  `DefaultControl` VARCHAR(50) NULL,
  `DefaultFuel` VARCHAR(50) NULL,
  `DefaultHrop` VARCHAR(50) NULL,
  `AutoType` INT NULL,
  `ViewOrder` INT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.AutoType, Super.Account.Manager.Entity.Loan.VehicleType
DROP TABLE IF EXISTS `Loan`.`AutoType`;
CREATE TABLE `Loan`.`AutoType` (
  `ID` INT NOT NULL,
  `Name` VARCHAR(4000) NULL,
  `ViewOrder` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.BailAgent
DROP TABLE IF EXISTS `Loan`.`BailAgent`;
CREATE TABLE `Loan`.`BailAgent` (
  `BailAgentID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(150) NULL,
  PRIMARY KEY (`BailAgentID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Bank
DROP TABLE IF EXISTS `Loan`.`Bank`;
CREATE TABLE `Loan`.`Bank` (
  `BankID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(150) NULL,
  PRIMARY KEY (`BankID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.BillAsset
DROP TABLE IF EXISTS `Loan`.`BillAsset`;
CREATE TABLE `Loan`.`BillAsset` (
  `BillAssetId` INT NOT NULL AUTO_INCREMENT,
  `BillHdrId` INT NOT NULL,
  `AssetTypeName` VARCHAR(60) NOT NULL,
  `AssetAmount` INT NOT NULL,
  `AssetOrg` VARCHAR(128) NOT NULL,
  `AssetGerchilgeeNo` VARCHAR(20) NOT NULL,
  `AssetRealGerchilgeeNo` VARCHAR(20) NOT NULL,
  `AssetName` VARCHAR(1024) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  `IsDeleted` INT NOT NULL,
  `DeletedBy` INT NULL,
  `DeletedDate` DATETIME(6) NULL,
  PRIMARY KEY (`BillAssetId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.BillCar
DROP TABLE IF EXISTS `Loan`.`BillCar`;
CREATE TABLE `Loan`.`BillCar` (
  `BillCarId` INT NOT NULL AUTO_INCREMENT,
  `BillHdrId` INT NOT NULL,
  `CarNo` VARCHAR(20) NOT NULL,
  `AutoTypeId` INT NOT NULL,
  `ManufacturerId` VARCHAR(50) NOT NULL,
  `AutoMarkId` VARCHAR(50) NOT NULL,
  `Motor` VARCHAR(20) NOT NULL,
  `BuildYear` INT NOT NULL,
  `ImportedDate` DATETIME(6) NOT NULL,
  `VIN` VARCHAR(20) NOT NULL,
  `ColorId` INT NOT NULL,
  `Control` VARCHAR(10) NOT NULL,
  `Khrop` VARCHAR(10) NOT NULL,
  `Fuel` VARCHAR(10) NOT NULL,
  `CarInfo` VARCHAR(200) NOT NULL,
  `CarDetail` VARCHAR(200) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`BillCarId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.BillContactHistory
DROP TABLE IF EXISTS `Loan`.`BillContactHistory`;
CREATE TABLE `Loan`.`BillContactHistory` (
  `BillContactHistoryID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `OrderDate` DATETIME(6) NULL,
  `ContactStatus` INT NULL,
  `Note` VARCHAR(500) NULL,
  `ActionDoneBy` INT NULL,
  `ActionDate` DATETIME(6) NULL,
  PRIMARY KEY (`BillContactHistoryID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.BillContract
DROP TABLE IF EXISTS `Loan`.`BillContract`;
CREATE TABLE `Loan`.`BillContract` (
  `BillContractID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `ContractDate` DATETIME(6) NOT NULL,
  `LoanAmount` DECIMAL(24,2) NOT NULL,
  `AddedLoanAmount` DECIMAL(24,2) NOT NULL,
  `DurationMonth` INT NOT NULL,
  `PaymentFrequency` VARCHAR(10) NOT NULL,
  `ConstAmount` DECIMAL(24,2) NOT NULL,
  `OnlyGiveRateMonth` INT NOT NULL,
  `RateDay` VARCHAR(10) NOT NULL,
  `MonthGiveAmount` DECIMAL(24,2) NOT NULL,
  `IsBankCalculation` VARCHAR(10) NOT NULL,
  `IsAmountRound` VARCHAR(10) NOT NULL,
  `IsMonthLastDay` VARCHAR(10) NULL,
  `TranId` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`BillContractID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.BillDtl
DROP TABLE IF EXISTS `Loan`.`BillDtl`;
CREATE TABLE `Loan`.`BillDtl` (
  `BillDtlID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `PaymentDate` DATETIME(6) NOT NULL,
  `ExtendDay` INT NOT NULL,
  `GiveAmount` DECIMAL(24,2) NOT NULL,
  `InterestAmount` DECIMAL(24,2) NOT NULL,
  `InterestDay` INT NOT NULL,
  `LossAmount` DECIMAL(24,2) NOT NULL,
  `LossDay` INT NOT NULL,
  `DecreaseLossDay` INT NOT NULL,
  `DecreaseLossNote` VARCHAR(500) NULL,
  `TranID` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`BillDtlID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.BillGoods
DROP TABLE IF EXISTS `Loan`.`BillGoods`;
CREATE TABLE `Loan`.`BillGoods` (
  `BillGoodsID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `GoodsGroupID` INT NOT NULL,
  `GoodsName` VARCHAR(3000) NOT NULL,
  `GoodsStandart` DECIMAL(6,2) NULL,
  `GoodsWeight` DECIMAL(6,2) NULL,
  `GoodsQty` DECIMAL(6,2) NULL,
  `Cost` DECIMAL(24,2) NULL,
  `GoodsID` INT NOT NULL,
  `Status` VARCHAR(10) NOT NULL,
  `SalePrice` DECIMAL(24,2) NULL,
  `SoldPrice` DECIMAL(24,2) NULL,
  `SoldBy` INT NULL,
  `SoldDate` DATETIME(6) NULL,
  `SoldProfitAmount` DECIMAL(24,2) NULL,
  `SoldGiveAmount` DECIMAL(24,2) NULL,
  `SaleStatus` VARCHAR(10) NOT NULL,
  PRIMARY KEY (`BillGoodsID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.BillGoodsDetailValue
DROP TABLE IF EXISTS `Loan`.`BillGoodsDetailValue`;
CREATE TABLE `Loan`.`BillGoodsDetailValue` (
  `BillGoodsDetailValueID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `BillGoodsID` INT NOT NULL,
  `DetailInfoID` VARCHAR(50) NOT NULL,
  `DetailID` VARCHAR(50) NOT NULL,
  PRIMARY KEY (`BillGoodsDetailValueID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.BillHdr
DROP TABLE IF EXISTS `Loan`.`BillHdr`;
CREATE TABLE `Loan`.`BillHdr` (
  `BillHdrID` INT NOT NULL AUTO_INCREMENT,
  `BillNo` VARCHAR(50) NOT NULL,
  `BillDate` DATETIME(6) NOT NULL,
  `RegisterNo` VARCHAR(12) NOT NULL,
  `LoanDay` INT NOT NULL,
  `IsMultiGoods` CHAR(1) NOT NULL,
  `GoodsGroupID` INT NOT NULL,
  `GoodsName` VARCHAR(300) NOT NULL,
  `GoodsStandart` DECIMAL(6,2) NOT NULL,
  `GoodsWeight` DECIMAL(6,2) NOT NULL,
  `GoodsQty` INT NOT NULL,
  `Cost` DECIMAL(24,2) NOT NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `SoldProfitAmount` DECIMAL(24,2) NOT NULL,
  `LoanAmount` DECIMAL(24,2) NOT NULL,
  `MonthRate` DECIMAL(24,2) NOT NULL,
  `DayRate` DECIMAL(18,4) NOT NULL,
  `CalcType` VARCHAR(50) NOT NULL,
  `LoanType` VARCHAR(30) NOT NULL,
  `BillMoney` DECIMAL(24,2) NOT NULL,
  `BillMoneyLoss` DECIMAL(24,2) NULL,
  `LostDayRate` DECIMAL(24,4) NOT NULL,
  `WaitDay` INT NOT NULL,
  `GiveAmount` DECIMAL(24,2) NOT NULL,
  `GiveBillMoney` DECIMAL(24,2) NOT NULL,
  `GiveBillMoneyLoss` DECIMAL(24,2) NULL,
  `LossAmount` DECIMAL(24,2) NOT NULL,
  `InterestAmount` DECIMAL(24,2) NOT NULL,
  `ExtendCount` INT NOT NULL,
  `FinishDate` DATETIME(6) NULL,
  `FinishDay` INT NULL,
  `LastExtendDay` INT NOT NULL,
  `Status` VARCHAR(30) NOT NULL,
  `IsContact` CHAR(1) NOT NULL,
  `ContactDate` DATETIME(6) NULL,
  `ContactNote` VARCHAR(300) NOT NULL,
  `Location` VARCHAR(300) NULL,
  `OtherPersonRegNo` VARCHAR(15) NULL,
  `OtherPersonName` VARCHAR(75) NULL,
  `SalePrice` DECIMAL(24,2) NOT NULL,
  `SoldPrice` DECIMAL(24,2) NOT NULL,
  `SoldBy` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  `DecreaseLossDay` INT NOT NULL,
  `CloseMoney` DECIMAL(24,2) NOT NULL,
  `ContactStatus` INT NULL,
  `RateCalcType` VARCHAR(50) NOT NULL,
  `RePaymentAmount` DECIMAL(24,2) NOT NULL,
  `InvTypeCode` INT NOT NULL DEFAULT 0,
  `CollateralID` INT NULL,
  `BusinessType` INT NOT NULL DEFAULT 0,
  `SecondEmployeeID` INT NOT NULL DEFAULT 0,
  `ContractFirstEmployeeID` INT NOT NULL DEFAULT 0,
  `ContractSecondEmployeeID` INT NOT NULL DEFAULT 0,
  `ContractLocalPrice` DECIMAL(24,2) NOT NULL DEFAULT 0,
  `CloseFromDate` DATETIME(6) NULL,
  `CloseToDate` DATETIME(6) NULL,
  `ContractHDate` DATETIME(6) NULL,
  `ContractDate` DATETIME(6) NULL,
  `OurFinalDate` DATETIME(6) NULL,
  `BorrowerFinalDate` DATETIME(6) NULL,
  `OurInsStart` DATETIME(6) NULL,
  `OurInsEnd` DATETIME(6) NULL,
  `BorrowerInsStart` DATETIME(6) NULL,
  `BorrowerInsEnd` DATETIME(6) NULL,
  `OurFeeAmt` DECIMAL(24,2) NOT NULL DEFAULT 0,
  `BorrowerFeeAmt` DECIMAL(24,2) NOT NULL DEFAULT 0,
  `BankID` INT NULL,
  `BankAccNo` VARCHAR(50) NULL,
  `BailAgentID` INT NULL,
  `TeleTran` VARCHAR(50) NULL,
  `CustomerPlanDueDay` INT NULL,
  PRIMARY KEY (`BillHdrID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.BillHdrContact
DROP TABLE IF EXISTS `Loan`.`BillHdrContact`;
CREATE TABLE `Loan`.`BillHdrContact` (
  `BillHdrContactID` INT NOT NULL AUTO_INCREMENT,
  `HdrRequestId` INT NOT NULL,
  `ContactName` VARCHAR(50) NOT NULL,
  `ContactType` VARCHAR(50) NOT NULL,
  `ContactPhone` VARCHAR(100) NOT NULL,
  `Status` VARCHAR(50) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`BillHdrContactID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.BillHdrHistories
-- One row per action on a bill (LoanLogic.AddBillHistory): HistoryID keys them, as the mapped key BillHdrID repeats.
DROP TABLE IF EXISTS `Loan`.`BillHdrHistory`;
CREATE TABLE `Loan`.`BillHdrHistory` (
  `HistoryID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `BillNo` VARCHAR(50) NOT NULL,
  `BillDate` DATETIME(6) NOT NULL,
  `RegisterNo` VARCHAR(12) NOT NULL,
  `LoanDay` INT NOT NULL,
  `IsMultiGoods` CHAR(1) NOT NULL,
  `GoodsGroupID` INT NOT NULL,
  `GoodsName` VARCHAR(300) NOT NULL,
  `GoodsStandart` DECIMAL(6,2) NOT NULL,
  `GoodsWeight` DECIMAL(6,2) NOT NULL,
  `GoodsQty` INT NOT NULL,
  `Cost` DECIMAL(24,2) NOT NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `SoldProfitAmount` DECIMAL(24,2) NOT NULL,
  `LoanAmount` DECIMAL(24,2) NOT NULL,
  `MonthRate` DECIMAL(24,2) NOT NULL,
  `DayRate` DECIMAL(18,4) NOT NULL,
  `CalcType` VARCHAR(50) NOT NULL,
  `LoanType` VARCHAR(30) NOT NULL,
  `BillMoney` DECIMAL(24,2) NOT NULL,
  `BillMoneyLoss` DECIMAL(24,2) NULL,
  `LostDayRate` DECIMAL(24,4) NOT NULL,
  `WaitDay` INT NOT NULL,
  `GiveAmount` DECIMAL(24,2) NOT NULL,
  `GiveBillMoney` DECIMAL(24,2) NOT NULL,
  `GiveBillMoneyLoss` DECIMAL(24,2) NULL,
  `LossAmount` DECIMAL(24,2) NOT NULL,
  `InterestAmount` DECIMAL(24,2) NOT NULL,
  `ExtendCount` INT NOT NULL,
  `FinishDate` DATETIME(6) NULL,
  `FinishDay` INT NULL,
  `LastExtendDay` INT NOT NULL,
  `Status` VARCHAR(30) NOT NULL,
  `IsContact` CHAR(1) NOT NULL,
  `ContactDate` DATETIME(6) NULL,
  `ContactNote` VARCHAR(300) NOT NULL,
  `Location` VARCHAR(300) NULL,
  `OtherPersonRegNo` VARCHAR(15) NULL,
  `OtherPersonName` VARCHAR(75) NULL,
  `SalePrice` DECIMAL(24,2) NOT NULL,
  `SoldPrice` DECIMAL(24,2) NOT NULL,
  `SoldBy` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  `DecreaseLossDay` INT NOT NULL,
  `CloseMoney` DECIMAL(24,2) NOT NULL,
  `ContactStatus` INT NULL,
  `RateCalcType` VARCHAR(50) NOT NULL,
  `RePaymentAmount` DECIMAL(24,2) NOT NULL,
  `TranID` INT NOT NULL,
  `HistoryStatus` VARCHAR(30) NOT NULL,
  PRIMARY KEY (`HistoryID`),
  KEY (`BillHdrID`, `TranID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.BillHdrRequest
DROP TABLE IF EXISTS `Loan`.`BillHdrRequest`;
CREATE TABLE `Loan`.`BillHdrRequest` (
  `BillHdrRequestID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `RequestNo` VARCHAR(50) NOT NULL,
  `RequestDate` DATETIME(6) NOT NULL,
  `RegisterNo` VARCHAR(12) NOT NULL,
  `RequestStatus` VARCHAR(50) NOT NULL,
  `TranId` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`BillHdrRequestID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.BillPicture
DROP TABLE IF EXISTS `Loan`.`BillPicture`;
CREATE TABLE `Loan`.`BillPicture` (
  `BillPictureID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `Picture` LONGBLOB NULL,
  PRIMARY KEY (`BillPictureID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.BillPrint
DROP TABLE IF EXISTS `Loan`.`BillPrint`;
CREATE TABLE `Loan`.`BillPrint` (
  `BillHdrID` INT NOT NULL,
  `ReportBillType` VARCHAR(100) NOT NULL,
  `BillMarginTop` INT NOT NULL,
  `BillMarginLeft` INT NOT NULL,
  `BillExtendMarginTop` INT NOT NULL,
  `BillExtendMarginLeft` INT NOT NULL,
  PRIMARY KEY (`BillHdrID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Borrower
DROP TABLE IF EXISTS `Loan`.`Borrower`;
CREATE TABLE `Loan`.`Borrower` (
  `BorrowerID` INT NOT NULL AUTO_INCREMENT,
  `RegNo` VARCHAR(20) NOT NULL,
  `Name` VARCHAR(200) NULL,
  `LastName` VARCHAR(200) NULL,
  `FamilyName` VARCHAR(200) NULL,
  `Address` VARCHAR(1000) NULL,
  `Phone1` VARCHAR(20) NULL,
  `Phone2` VARCHAR(20) NULL,
  `ContactPerson` VARCHAR(200) NULL,
  `ContactPhone` VARCHAR(50) NULL,
  `BeforeLoanCount` INT NOT NULL,
  `IsActiveLoan` INT NOT NULL,
  `OverdueLoanCount` INT NOT NULL,
  `DeadLoanCount` INT NOT NULL,
  `FirstLoanDate` DATETIME(6) NOT NULL,
  `LastLoanDate` DATETIME(6) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  `Status` INT NOT NULL DEFAULT 0,
  `CurrentAddressID` INT NULL,
  `StreetAddressID` INT NULL,
  PRIMARY KEY (`BorrowerID`),
  UNIQUE KEY (`RegNo`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.BorrowerPicture
DROP TABLE IF EXISTS `Loan`.`BorrowerPicture`;
CREATE TABLE `Loan`.`BorrowerPicture` (
  `BorrowerPictureID` INT NOT NULL AUTO_INCREMENT,
  `RequestId` INT NOT NULL,
  `Picture` LONGBLOB NOT NULL,
  PRIMARY KEY (`BorrowerPictureID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.AutoColor
DROP TABLE IF EXISTS `Loan`.`Color`;
CREATE TABLE `Loan`.`Color` (
  `Id` INT NOT NULL,
  `Name` VARCHAR(50) NOT NULL,
  `ViewOrder` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.ContactInfo
DROP TABLE IF EXISTS `Loan`.`ContactInfo`;
CREATE TABLE `Loan`.`ContactInfo` (
  `ContactId` INT NOT NULL AUTO_INCREMENT,
  `BillHdrId` INT NOT NULL,
  `ContactNumber` VARCHAR(50) NULL,
  `ContactDate` DATETIME(6) NOT NULL,
  `ContactStatus` VARCHAR(50) NULL,
  `ContactType` VARCHAR(50) NULL,
  `ContactInfo` VARCHAR(500) NULL,
  `ReContactDate` DATETIME(6) NULL,
  `ShowWarning` VARCHAR(1) NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`ContactId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.ContactType
DROP TABLE IF EXISTS `Loan`.`ContactType`;
CREATE TABLE `Loan`.`ContactType` (
  `ContactType` VARCHAR(50) NOT NULL,
  `Name` VARCHAR(50) NOT NULL,
  `ViewOrder` INT NOT NULL,
  PRIMARY KEY (`ContactType`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.DailyInfo
DROP TABLE IF EXISTS `Loan`.`DailyInfo`;
CREATE TABLE `Loan`.`DailyInfo` (
  `DailyInfoID` DATETIME(6) NOT NULL,
  `BeginBalance` DECIMAL(24,2) NOT NULL,
  `CashAmount` DECIMAL(24,2) NOT NULL,
  `GiveLoanAmount` DECIMAL(24,2) NOT NULL,
  `AddLoanAmount` DECIMAL(24,2) NOT NULL,
  `OtherOutcomeAmount` DECIMAL(24,2) NOT NULL,
  `PaidLoanAmount` DECIMAL(24,2) NOT NULL,
  `ExtendLoanAmount` DECIMAL(24,2) NOT NULL,
  `GoodsIncomeAmount` DECIMAL(24,2) NOT NULL,
  `OtherIncomeAmount` DECIMAL(24,2) NOT NULL,
  `LoanIncomeAmount` DECIMAL(24,2) NOT NULL,
  `WarningLoanCount` INT NOT NULL,
  `WarningLoanContactedCount` INT NOT NULL,
  `LossLoanCount` INT NOT NULL,
  `DeadLoanCount` INT NOT NULL,
  `MustPaidLoanCount` INT NOT NULL,
  `MustPaidLoanCountPayment` INT NOT NULL,
  `PaidLoanCount` INT NOT NULL,
  `ExtendLoanCount` INT NOT NULL,
  `GoodSaleCount` INT NOT NULL,
  `CreateLoanCount` INT NOT NULL,
  `AddedLoanCount` INT NOT NULL,
  `RegisterCount` INT NOT NULL,
  `NoRegisterCount` INT NOT NULL,
  `GoodSaleRegisterCount` INT NOT NULL,
  `IsCloseDay` CHAR(1) NOT NULL,
  `IsReClose` CHAR(1) NOT NULL,
  `CloseNote` VARCHAR(500) NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`DailyInfoID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.DailyInfoCoin
DROP TABLE IF EXISTS `Loan`.`DailyInfoCoin`;
CREATE TABLE `Loan`.`DailyInfoCoin` (
  `DailyInfoCoinID` INT NOT NULL AUTO_INCREMENT,
  `DailyDate` DATETIME(6) NOT NULL,
  `Coin` DECIMAL(24,2) NOT NULL,
  `Qty` INT NOT NULL,
  `Amount` DECIMAL(24,2) NOT NULL,
  PRIMARY KEY (`DailyInfoCoinID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.GoodsGroup
DROP TABLE IF EXISTS `Loan`.`GoodsGroup`;
CREATE TABLE `Loan`.`GoodsGroup` (
  `GoodsGroupID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(150) NULL,
  `ParentID` INT NULL,
  `SortedOrder` VARCHAR(75) NULL,
  `AvgCost` DECIMAL(24,2) NOT NULL,
  `LoanDay` INT NOT NULL,
  `MonthRate` DECIMAL(24,2) NOT NULL,
  `LossRate` DECIMAL(24,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`GoodsGroupID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.GoodsGroupDetail
DROP TABLE IF EXISTS `Loan`.`GoodsGroupDetail`;
CREATE TABLE `Loan`.`GoodsGroupDetail` (
  `Id` INT NOT NULL AUTO_INCREMENT,
  `GoodsGroupId` INT NOT NULL,
  `PrefixBillNo` VARCHAR(20) NOT NULL,
  `FormatBillNo` VARCHAR(20) NOT NULL,
  `LoanType` VARCHAR(30) NOT NULL,
  `IsAuto` VARCHAR(10) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.GoodsGroupDetailInfo
DROP TABLE IF EXISTS `Loan`.`GoodsGroupDetailInfo`;
CREATE TABLE `Loan`.`GoodsGroupDetailInfo` (
  `GoodsGroupID` INT NOT NULL,
  `DetailInfoID` VARCHAR(150) NOT NULL,
  `DetailInfoName` VARCHAR(150) NOT NULL,
  `Order` INT NOT NULL,
  `ControlType` VARCHAR(75) NOT NULL,
  `ValueType` VARCHAR(75) NULL,
  `Width` INT NOT NULL,
  `PreText` VARCHAR(75) NULL,
  `PostText` VARCHAR(75) NULL,
  PRIMARY KEY (`GoodsGroupID`, `DetailInfoID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.GoodsGroupDetailValue
DROP TABLE IF EXISTS `Loan`.`GoodsGroupDetailValue`;
CREATE TABLE `Loan`.`GoodsGroupDetailValue` (
  `DetailInfoID` VARCHAR(150) NOT NULL,
  `DetailID` VARCHAR(150) NOT NULL,
  `ParentDetailID` VARCHAR(150) NOT NULL,
  `Name` VARCHAR(75) NOT NULL,
  `Order` INT NOT NULL,
  PRIMARY KEY (`DetailInfoID`, `DetailID`, `ParentDetailID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.GracePeriod
DROP TABLE IF EXISTS `Loan`.`GracePeriod`;
CREATE TABLE `Loan`.`GracePeriod` (
  `GracePeriodID` INT NOT NULL AUTO_INCREMENT,
  `Days` INT NOT NULL,
  `Note` VARCHAR(500) NULL,
  `Status` INT NOT NULL,
  PRIMARY KEY (`GracePeriodID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.GraphicPayment
DROP TABLE IF EXISTS `Loan`.`GraphicPayment`;
CREATE TABLE `Loan`.`GraphicPayment` (
  `GraphicPaymentID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `TranID` INT NOT NULL,
  `MustPaymentDate` DATETIME(6) NOT NULL,
  `MustLoanDay` INT NOT NULL,
  `MustLoanAmount` DECIMAL(24,2) NOT NULL,
  `MustGiveLoanAmount` DECIMAL(24,2) NOT NULL,
  `MustRateLoanAmount` DECIMAL(24,2) NOT NULL,
  `MustTotalAmount` DECIMAL(24,2) NOT NULL,
  `LossDay` INT NOT NULL,
  `LossAmount` DECIMAL(24,2) NOT NULL,
  `PaymentDate` DATETIME(6) NOT NULL,
  `LoanDay` INT NOT NULL,
  `LoanAmount` DECIMAL(24,2) NOT NULL,
  `GiveLoanAmount` DECIMAL(24,2) NOT NULL,
  `RateLoanAmount` DECIMAL(24,2) NOT NULL,
  `TotalAmount` DECIMAL(24,2) NOT NULL,
  `AddedLoanAmount` DECIMAL(24,2) NOT NULL,
  `MorePaymentAmount` DECIMAL(24,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`GraphicPaymentID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.InterestConfig
DROP TABLE IF EXISTS `Loan`.`InterestConfig`;
CREATE TABLE `Loan`.`InterestConfig` (
  `InterestConfigID` INT NOT NULL AUTO_INCREMENT,
  `BeginAmount` DECIMAL(24,2) NOT NULL,
  `StartMonth` INT NOT NULL,
  `StartDay` INT NOT NULL,
  `EndMonth` INT NOT NULL,
  `EndDay` INT NOT NULL,
  `Interval` INT NOT NULL,
  `IntervalType` VARCHAR(30) NULL,
  `InterestMonth` DECIMAL(24,2) NOT NULL,
  `InterestDay` DECIMAL(18,4) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  `GoodsGroupID` INT NOT NULL DEFAULT 0,
  `Parts` DECIMAL(24,2) NOT NULL DEFAULT 0,
  `Percent` DECIMAL(18,4) NOT NULL DEFAULT 0,
  `Note` VARCHAR(500) NULL,
  `Status` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`InterestConfigID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.InterestConfigHistory
DROP TABLE IF EXISTS `Loan`.`InterestConfigHistory`;
CREATE TABLE `Loan`.`InterestConfigHistory` (
  `InterestConfigHistoryID` INT NOT NULL AUTO_INCREMENT,
  `BeginAmount` DECIMAL(24,2) NOT NULL,
  `EndAmount` DECIMAL(24,2) NOT NULL,
  `InterestMonth` DECIMAL(24,2) NOT NULL,
  `InterestDay` DECIMAL(24,2) NOT NULL,
  `ConfigStartDate` DATETIME(6) NOT NULL,
  `IsCalcLoan` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  `StartMonth` INT NOT NULL,
  `StartDay` INT NOT NULL,
  `EndMonth` INT NOT NULL,
  `EndDay` INT NOT NULL,
  `Interval` INT NOT NULL,
  `IntervalType` VARCHAR(30) NULL,
  `EffectiveEndDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`InterestConfigHistoryID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.LateChargeConfig
DROP TABLE IF EXISTS `Loan`.`LateChargeConfig`;
CREATE TABLE `Loan`.`LateChargeConfig` (
  `LateChargeConfigID` INT NOT NULL AUTO_INCREMENT,
  `Days` INT NOT NULL,
  `Status` INT NOT NULL,
  PRIMARY KEY (`LateChargeConfigID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.LoanConfiguration
DROP TABLE IF EXISTS `Loan`.`LoanConfiguration`;
CREATE TABLE `Loan`.`LoanConfiguration` (
  `ConfigurationID` VARCHAR(75) NOT NULL,
  `Name` VARCHAR(150) NOT NULL,
  `Value` VARCHAR(150) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`ConfigurationID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.LoanTime
DROP TABLE IF EXISTS `Loan`.`LoanTime`;
CREATE TABLE `Loan`.`LoanTime` (
  `LoanTimeID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(75) NULL,
  `Value` INT NOT NULL,
  `InterestMonth` DECIMAL(24,2) NOT NULL,
  `InterestDay` DECIMAL(18,4) NOT NULL,
  PRIMARY KEY (`LoanTimeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Lookup
DROP TABLE IF EXISTS `Loan`.`Lookup`;
CREATE TABLE `Loan`.`Lookup` (
  `LookupCode` VARCHAR(4000) NULL,
  `LookupType` VARCHAR(4000) NULL,
  `LookupName` VARCHAR(4000) NULL,
  `Sequence` INT NOT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.MailInfo
DROP TABLE IF EXISTS `Loan`.`MailInfo`;
CREATE TABLE `Loan`.`MailInfo` (
  `DailyInfoID` DATETIME(6) NOT NULL,
  `BackupFilePath` VARCHAR(1024) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `IsSent` INT NOT NULL,
  `SentDurationSeconds` INT NOT NULL,
  `FileSize` VARCHAR(64) NULL,
  `DownloadLink` VARCHAR(1024) NULL,
  `SentDate` DATETIME(6) NULL,
  `ErrorText` VARCHAR(1024) NULL,
  PRIMARY KEY (`DailyInfoID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Manufacturer
DROP TABLE IF EXISTS `Loan`.`Manufacturer`;
CREATE TABLE `Loan`.`Manufacturer` (
  `ID` VARCHAR(10) NOT NULL,
  `Name` VARCHAR(10) NULL,
  `ViewOrder` INT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.OtherTransaction
DROP TABLE IF EXISTS `Loan`.`OtherTransaction`;
CREATE TABLE `Loan`.`OtherTransaction` (
  `TransactionID` INT NOT NULL AUTO_INCREMENT,
  `Type` VARCHAR(50) NOT NULL,
  `Amount` DECIMAL(24,2) NOT NULL,
  `BillDate` DATETIME(6) NOT NULL,
  `BillNo` INT NOT NULL,
  `Note` VARCHAR(1000) NULL,
  `BillHdrID` INT NOT NULL,
  `TranID` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`TransactionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.OtherTransactionHistory
DROP TABLE IF EXISTS `Loan`.`OtherTransactionHistory`;
CREATE TABLE `Loan`.`OtherTransactionHistory` (
  `TransactionID` INT NOT NULL,
  `Type` VARCHAR(50) NOT NULL,
  `Amount` DECIMAL(24,2) NOT NULL,
  `BillDate` DATETIME(6) NOT NULL,
  `BillNo` INT NOT NULL,
  `Note` VARCHAR(1000) NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`TransactionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.PaymentHistory
-- HistoryType holds the longer types the payment methods of LoanLogic write ("GiveLoanPayment", "Portföy Kapama").
DROP TABLE IF EXISTS `Loan`.`PaymentHistory`;
CREATE TABLE `Loan`.`PaymentHistory` (
  `PaymentHistoryID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `HistoryDate` DATETIME(6) NOT NULL,
  `HistoryType` VARCHAR(30) NOT NULL,
  `PaymentAmount` DECIMAL(24,2) NOT NULL,
  `PaymentInterestAmount` DECIMAL(24,2) NOT NULL,
  `PaymentLossAmount` DECIMAL(24,2) NOT NULL,
  `BillMoney` DECIMAL(24,2) NOT NULL,
  `BillMoneyLoss` DECIMAL(24,2) NOT NULL,
  `BeginDate` DATETIME(6) NOT NULL,
  `EndDate` DATETIME(6) NOT NULL,
  `MustInterestAmount` DECIMAL(24,2) NOT NULL,
  `RePaymentAmount` DECIMAL(24,2) NOT NULL,
  `TranID` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`PaymentHistoryID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.PaymentSchedule
DROP TABLE IF EXISTS `Loan`.`PaymentSchedule`;
CREATE TABLE `Loan`.`PaymentSchedule` (
  `PaymentScheduleID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  `BillContractID` INT NOT NULL,
  `ScheduleDate` DATETIME(6) NOT NULL,
  `LoanDay` INT NOT NULL,
  `LoanAmount` DECIMAL(24,2) NOT NULL,
  `GiveLoanAmount` DECIMAL(24,2) NOT NULL,
  `RateLoanAmount` DECIMAL(24,2) NOT NULL,
  `TotalAmount` DECIMAL(24,2) NOT NULL,
  `Status` VARCHAR(30) NULL,
  PRIMARY KEY (`PaymentScheduleID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.ReportContractPayment
DROP TABLE IF EXISTS `Loan`.`ReportContractPayment`;
CREATE TABLE `Loan`.`ReportContractPayment` (
  `ReportContractPaymentID` INT NOT NULL AUTO_INCREMENT,
  `BillHdrID` INT NOT NULL,
  PRIMARY KEY (`ReportContractPaymentID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.SmsMessage
DROP TABLE IF EXISTS `Loan`.`SmsMessage`;
CREATE TABLE `Loan`.`SmsMessage` (
  `SmsMessageID` INT NOT NULL AUTO_INCREMENT,
  `SentDate` DATETIME(6) NOT NULL,
  `Status` INT NOT NULL,
  `SentCount` INT NOT NULL,
  `IsPaid` VARCHAR(10) NULL,
  `ConfirmText` VARCHAR(100) NULL,
  `Operator` VARCHAR(50) NULL,
  `TranId` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`SmsMessageID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Template
DROP TABLE IF EXISTS `Loan`.`Template`;
CREATE TABLE `Loan`.`Template` (
  `Id` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(150) NULL,
  `DisplayName` VARCHAR(150) NULL,
  `DesignFileBlob` LONGBLOB NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.Auto.TemplateByGroup
-- Id is generated (IsDbGenerated): AutoLogic.SetTemplateGoodsGroup inserts rows without it.
DROP TABLE IF EXISTS `Loan`.`TemplateByGroup`;
CREATE TABLE `Loan`.`TemplateByGroup` (
  `Id` INT NOT NULL AUTO_INCREMENT,
  `TemplateName` VARCHAR(150) NOT NULL,
  `GoodsGroupId` INT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Invoice
DROP TABLE IF EXISTS `Pos`.`Invoice`;
CREATE TABLE `Pos`.`Invoice` (
  `InvoiceId` BIGINT NOT NULL AUTO_INCREMENT,
  `InvoiceDate` DATETIME(6) NULL,
  `BillNo` INT NULL,
  `TotalAmount` DECIMAL(24,2) NOT NULL,
  `VatAmount` DECIMAL(24,2) NOT NULL,
  `CityAmount` DECIMAL(24,2) NOT NULL,
  `DiscountAmount` DECIMAL(24,2) NOT NULL,
  `CashAmount` DECIMAL(24,2) NOT NULL,
  `CardAmount` DECIMAL(24,2) NOT NULL,
  `LoanAmount` DECIMAL(24,2) NOT NULL,
  `PaidAmount` DECIMAL(24,2) NOT NULL,
  `CustomerRegNo` VARCHAR(15) NULL,
  `CustomerFirstName` VARCHAR(150) NULL,
  `CustomerLastName` VARCHAR(150) NULL,
  `CustomerAddress` VARCHAR(2000) NULL,
  `CustomerPhone` VARCHAR(20) NULL,
  `CustomerEMDNo` VARCHAR(15) NULL,
  `CustomerGender` VARCHAR(1) NULL,
  `CustomerAge` INT NULL,
  `Status` VARCHAR(200) NULL,
  `CreatedBy` INT NULL,
  `CreatedDate` DATETIME(6) NULL,
  PRIMARY KEY (`InvoiceId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.InvoiceDtl
DROP TABLE IF EXISTS `Pos`.`InvoiceDtl`;
CREATE TABLE `Pos`.`InvoiceDtl` (
  `InvoiceDtlID` BIGINT NOT NULL AUTO_INCREMENT,
  `InvoiceID` BIGINT NOT NULL,
  `ItemID` INT NOT NULL,
  `Price` DECIMAL(24,2) NOT NULL,
  `Qty` DECIMAL(24,2) NOT NULL,
  `DiscountAmount` DECIMAL(24,2) NOT NULL,
  `VatAmount` DECIMAL(24,2) NOT NULL,
  `CityAmount` DECIMAL(24,2) NOT NULL,
  `TotalAmount` DECIMAL(24,2) NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `CreatedBy` INT NOT NULL,
  PRIMARY KEY (`InvoiceDtlID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.InvoicePosApi
DROP TABLE IF EXISTS `Pos`.`InvoicePosApi`;
CREATE TABLE `Pos`.`InvoicePosApi` (
  `PosApiID` BIGINT NOT NULL AUTO_INCREMENT,
  `InvoiceID` BIGINT NOT NULL,
  `BillID` BIGINT NOT NULL,
  `BillDate` DATETIME(6) NOT NULL,
  `CustomerNo` VARCHAR(50) NOT NULL,
  `BillType` VARCHAR(3) NOT NULL,
  `Lottery` VARCHAR(25) NOT NULL,
  `Status` VARCHAR(25) NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`PosApiID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.PosApiLog
DROP TABLE IF EXISTS `Pos`.`PosApiLog`;
CREATE TABLE `Pos`.`PosApiLog` (
  `PosApiLogID` BIGINT NOT NULL AUTO_INCREMENT,
  `InvoiceID` BIGINT NOT NULL,
  `PosApiID` VARCHAR(50) NOT NULL,
  `Type` VARCHAR(15) NOT NULL,
  `Status` VARCHAR(15) NOT NULL,
  `ErrorID` VARCHAR(10) NOT NULL,
  `ErrorMessage` LONGTEXT NOT NULL,
  `WarningMessage` LONGTEXT NOT NULL,
  `InputData` LONGTEXT NOT NULL,
  `ResultData` LONGTEXT NOT NULL,
  `StartDate` DATETIME(6) NOT NULL,
  `FinishDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`PosApiLogID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Account
DROP TABLE IF EXISTS `System`.`Account`;
CREATE TABLE `System`.`Account` (
  `AccountID` INT NOT NULL AUTO_INCREMENT,
  `Code` VARCHAR(75) NOT NULL,
  `Name` VARCHAR(150) NOT NULL,
  `AccountGroupID` INT NOT NULL,
  `IsPassive` CHAR(1) NOT NULL,
  `IsNoat` CHAR(1) NULL,
  `Type` VARCHAR(300) NOT NULL,
  `CurrencyID` CHAR(10) NULL,
  PRIMARY KEY (`AccountID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.AccountGroup
DROP TABLE IF EXISTS `System`.`AccountGroup`;
CREATE TABLE `System`.`AccountGroup` (
  `AccountGroupID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(150) NULL,
  PRIMARY KEY (`AccountGroupID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.ArchiveUserLog
DROP TABLE IF EXISTS `System`.`ArchiveUserLog`;
CREATE TABLE `System`.`ArchiveUserLog` (
  `UserLogId` BIGINT NOT NULL,
  `UserId` INT NOT NULL,
  `LogDate` DATETIME(6) NOT NULL,
  `LogDateTime` DATETIME(6) NOT NULL,
  `TimeServer` VARCHAR(50) NOT NULL,
  `LogType` VARCHAR(50) NOT NULL,
  PRIMARY KEY (`UserLogId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.InvoiceNumber
DROP TABLE IF EXISTS `System`.`InvoiceNumber`;
CREATE TABLE `System`.`InvoiceNumber` (
  `InvoiceID` INT NOT NULL AUTO_INCREMENT,
  `InvID` VARCHAR(30) NOT NULL,
  `PeriodYear` INT NOT NULL,
  `PeriodMonth` INT NOT NULL,
  `Prefix` VARCHAR(30) NULL,
  `Start` INT NOT NULL,
  `Last` INT NOT NULL,
  PRIMARY KEY (`InvoiceID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Menu
DROP TABLE IF EXISTS `System`.`Menu`;
CREATE TABLE `System`.`Menu` (
  `MenuID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(150) NULL,
  PRIMARY KEY (`MenuID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Loan.UserLog
DROP TABLE IF EXISTS `System`.`UserLog`;
CREATE TABLE `System`.`UserLog` (
  `UserLogId` BIGINT NOT NULL AUTO_INCREMENT,
  `UserId` INT NOT NULL,
  `LogDate` DATETIME(6) NOT NULL,
  `LogDateTime` DATETIME(6) NOT NULL,
  `TimeServer` VARCHAR(50) NOT NULL,
  `LogType` VARCHAR(50) NOT NULL,
  PRIMARY KEY (`UserLogId`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.User
DROP TABLE IF EXISTS `System`.`Users`;
CREATE TABLE `System`.`Users` (
  `UserID` INT NOT NULL AUTO_INCREMENT,
  `LoginName` VARCHAR(20) NOT NULL,
  `Password` VARCHAR(300) NOT NULL,
  `Name` VARCHAR(50) NOT NULL,
  `Type` VARCHAR(30) NOT NULL,
  PRIMARY KEY (`UserID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

