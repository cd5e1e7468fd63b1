-- Phone import orders (PhoneDataContext, PhoneLogic): the Phone.* tables mapped with [Table],
-- the dbo names PhoneLogic.DeletePhoneOrder deletes from, and the order-number row.

SET NAMES utf8mb4;

-- Super.Account.Manager.Entity.Phone.Brand
DROP TABLE IF EXISTS `Phone`.`Brand`;
CREATE TABLE `Phone`.`Brand` (
  `BrandID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(75) NOT NULL,
  `ViewOrder` INT NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`BrandID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.Cargo
DROP TABLE IF EXISTS `Phone`.`Cargo`;
CREATE TABLE `Phone`.`Cargo` (
  `CargoID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(75) NOT NULL,
  `Phone` VARCHAR(75) NOT NULL,
  `BankAccount` VARCHAR(150) NOT NULL,
  `Address` VARCHAR(75) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`CargoID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.Currency
DROP TABLE IF EXISTS `Phone`.`Currency`;
CREATE TABLE `Phone`.`Currency` (
  `CurrencyID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(75) NOT NULL,
  `ShortName` VARCHAR(10) NOT NULL,
  `ImageIndex` INT NOT NULL,
  `IsLocal` VARCHAR(1) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`CurrencyID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.Mark
DROP TABLE IF EXISTS `Phone`.`Mark`;
CREATE TABLE `Phone`.`Mark` (
  `MarkID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(75) NOT NULL,
  `BrandID` INT NOT NULL,
  `Color` VARCHAR(75) NOT NULL,
  `Size` VARCHAR(75) NOT NULL,
  `IsReturn` VARCHAR(1) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`MarkID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.PhoneOrder
DROP TABLE IF EXISTS `Phone`.`PhoneOrder`;
CREATE TABLE `Phone`.`PhoneOrder` (
  `OrderID` INT NOT NULL AUTO_INCREMENT,
  `OrderNo` VARCHAR(20) NOT NULL,
  `OrderDate` DATETIME(6) NOT NULL,
  `Name` VARCHAR(150) NOT NULL,
  `Status` VARCHAR(15) NOT NULL,
  `TotalCost` DECIMAL(24,2) NOT NULL,
  `CargoCost` DECIMAL(24,2) NOT NULL,
  `ItemCost` DECIMAL(24,2) NOT NULL,
  `OtherCost` DECIMAL(24,2) NOT NULL,
  `CargoID` INT NOT NULL,
  `CargoCurrency` VARCHAR(10) NOT NULL,
  `CargoCurrencyRate` DECIMAL(24,2) NOT NULL,
  `ItemCurrency` VARCHAR(10) NOT NULL,
  `ItemCurrencyRate` DECIMAL(24,2) NOT NULL,
  `OtherCurrency` VARCHAR(10) NOT NULL,
  `OtherCurrencyRate` DECIMAL(24,2) NOT NULL,
  `CargoBeginDate` DATETIME(6) NOT NULL,
  `CargoEndDate` DATETIME(6) NOT NULL,
  `PackageCount` INT NOT NULL,
  `TotalWeight` DECIMAL(24,2) NOT NULL,
  `PaidAmount` DECIMAL(24,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`OrderID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.PhoneOrderCostInfo
DROP TABLE IF EXISTS `Phone`.`PhoneOrderCostInfo`;
CREATE TABLE `Phone`.`PhoneOrderCostInfo` (
  `CostInfoID` INT NOT NULL AUTO_INCREMENT,
  `OrderID` INT NOT NULL,
  `CostTypeID` VARCHAR(15) NOT NULL,
  `CurrencyName` VARCHAR(10) NOT NULL,
  `CurrencyRate` DECIMAL(24,2) NOT NULL,
  `AmountFcy` DECIMAL(24,2) NOT NULL,
  `Amount` DECIMAL(24,2) NOT NULL,
  `PaidAmountFcy` DECIMAL(24,2) NOT NULL,
  `PaidAmount` DECIMAL(24,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`CostInfoID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.PhoneOrderPaymentInfo
DROP TABLE IF EXISTS `Phone`.`OrderPaymentInfo`;
CREATE TABLE `Phone`.`OrderPaymentInfo` (
  `OrderPaymentInfoID` INT NOT NULL AUTO_INCREMENT,
  `OrderID` INT NOT NULL,
  `OrderCostInfoID` INT NOT NULL,
  `PaymentDate` DATETIME(6) NOT NULL,
  `PaymentPercent` INT NOT NULL,
  `CurrencyName` VARCHAR(10) NOT NULL,
  `CurrencyRate` DECIMAL(24,2) NOT NULL,
  `PaymentAmountFcy` DECIMAL(24,2) NOT NULL,
  `PaymentAmount` DECIMAL(24,2) NOT NULL,
  `PaidDate` DATETIME(6) NOT NULL,
  `PaidRate` DECIMAL(24,2) NOT NULL,
  `PaidAmountFcy` DECIMAL(24,2) NOT NULL,
  `PaidAmount` DECIMAL(24,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`OrderPaymentInfoID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.PhoneOrderFile
DROP TABLE IF EXISTS `Phone`.`OrderFile`;
CREATE TABLE `Phone`.`OrderFile` (
  `OrderFileID` INT NOT NULL AUTO_INCREMENT,
  `OrderID` INT NOT NULL,
  `OrderListID` INT NOT NULL,
  `FileName` VARCHAR(75) NOT NULL,
  `Data` LONGBLOB NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`OrderFileID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.PhoneOrderList
DROP TABLE IF EXISTS `Phone`.`PhoneOrderList`;
CREATE TABLE `Phone`.`PhoneOrderList` (
  `OrderListID` INT NOT NULL AUTO_INCREMENT,
  `OrderID` INT NOT NULL,
  `SupplierID` INT NOT NULL,
  `Qty` INT NOT NULL,
  `AmountFcy` DECIMAL(24,2) NOT NULL,
  `Amount` DECIMAL(24,2) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`OrderListID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.PhoneOrderItem
DROP TABLE IF EXISTS `Phone`.`PhoneOrderItem`;
CREATE TABLE `Phone`.`PhoneOrderItem` (
  `OrderItemID` INT NOT NULL AUTO_INCREMENT,
  `OrderID` INT NOT NULL,
  `BarCode` VARCHAR(75) NOT NULL,
  `Type` VARCHAR(30) NOT NULL,
  `SupplierID` INT NOT NULL,
  `CustomerID` INT NOT NULL,
  `MarkID` INT NOT NULL,
  `SerialCode` VARCHAR(30) NOT NULL,
  `Phone` VARCHAR(30) NOT NULL,
  `Color` VARCHAR(15) NOT NULL,
  `Size` VARCHAR(15) NOT NULL,
  `Running` VARCHAR(30) NOT NULL,
  `Chap` VARCHAR(30) NOT NULL,
  `IsReturn` VARCHAR(1) NOT NULL,
  `IsNew` VARCHAR(1) NOT NULL,
  `Price` DECIMAL(24,2) NOT NULL,
  `SalePrice` DECIMAL(24,2) NOT NULL,
  `Status` VARCHAR(30) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`OrderItemID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Super.Account.Manager.Entity.Phone.Supplier
DROP TABLE IF EXISTS `Phone`.`Supplier`;
CREATE TABLE `Phone`.`Supplier` (
  `SupplierID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(75) NOT NULL,
  `CreatedBy` INT NOT NULL,
  `CreatedDate` DATETIME(6) NOT NULL,
  `ModifiedBy` INT NOT NULL,
  `ModifiedDate` DATETIME(6) NOT NULL,
  PRIMARY KEY (`SupplierID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- PhoneLogic.DeletePhoneOrder names the order tables [dbo].[tblPhoneOrder*]: the same tables.
CREATE OR REPLACE VIEW `dbo`.`tblPhoneOrder` AS SELECT * FROM `Phone`.`PhoneOrder`;
CREATE OR REPLACE VIEW `dbo`.`tblPhoneOrderList` AS SELECT * FROM `Phone`.`PhoneOrderList`;
CREATE OR REPLACE VIEW `dbo`.`tblPhoneOrderFile` AS SELECT * FROM `Phone`.`OrderFile`;

-- Order payments ('POR') by RefNo = OrderID; no Phone.* table or entity holds them.
DROP TABLE IF EXISTS `dbo`.`tblPhoneTransactionType`;
CREATE TABLE `dbo`.`tblPhoneTransactionType` (
  `TransactionTypeID` INT NOT NULL AUTO_INCREMENT,
  `Code` VARCHAR(15) NOT NULL,
  PRIMARY KEY (`TransactionTypeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `dbo`.`tblPhoneOrderTransaction`;
CREATE TABLE `dbo`.`tblPhoneOrderTransaction` (
  `TransactionID` INT NOT NULL AUTO_INCREMENT,
  `TransactionTypeID` INT NOT NULL,
  `RefNo` INT NOT NULL,
  PRIMARY KEY (`TransactionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Order numbering: SetPhoneOrder(.., isAutoNumber: true) advances SystemLogic's "PhoneOrder" number.
INSERT INTO `System`.`InvoiceNumber` (`InvID`, `PeriodYear`, `PeriodMonth`, `Prefix`, `Start`, `Last`)
VALUES ('PhoneOrder', 0, 1, '', 1, 1);
