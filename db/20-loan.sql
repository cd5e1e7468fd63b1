-- Loans: the TranID sequence and the rows a fresh install starts with
-- (loan settings that start-up loads through LoanLogic.SetLoanDefaultValues, document
-- numbers, goods groups and their detail fields, loan terms, interest tiers, car lookups).

SET NAMES utf8mb4;

-- Groups the rows of one business action (LoanLogic.GetNextTranId: SELECT NEXT VALUE FOR SQ_TranID).
DROP SEQUENCE IF EXISTS `dbo`.`SQ_TranID`;
CREATE SEQUENCE `dbo`.`SQ_TranID` START WITH 1 INCREMENT BY 1;

-- SMS billing periods, keyed by the confirmation text (raw UPDATE in LoanLogic.SetSmsPayment).
DROP TABLE IF EXISTS `dbo`.`SmsPayment`;
CREATE TABLE `dbo`.`SmsPayment` (
  `ConfirmText` VARCHAR(100) NOT NULL,
  `BeginDate` DATETIME(6) NULL,
  `EndDate` DATETIME(6) NULL,
  PRIMARY KEY (`ConfirmText`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `Loan`.`LoanConfiguration` (`ConfigurationID`, `Name`, `Value`, `CreatedBy`, `CreatedDate`, `ModifiedBy`, `ModifiedDate`) VALUES
  ('System_ID',           'System',                              'Lombard', 0, NOW(6), 0, NOW(6)),
  ('Lombard_Type',        'Pawn shop type',                      'Lombard', 0, NOW(6), 0, NOW(6)),
  ('BillMoney',           'Bill form price',                     '0',       0, NOW(6), 0, NOW(6)),
  ('BillMoneyLoss',       'Bill form loss price',                '0',       0, NOW(6), 0, NOW(6)),
  ('LoanWaitDay',         'Days kept after the end date',        '30',      0, NOW(6), 0, NOW(6)),
  ('RateOverDue',         'Interest runs after the end date',    'true',    0, NOW(6), 0, NOW(6)),
  ('ISchecked',           'Days need not be closed',             'true',    0, NOW(6), 0, NOW(6)),
  ('ReportBillType',      'Bill print form',                     'Bill',    0, NOW(6), 0, NOW(6)),
  ('BillMarginTop',       'Bill top margin',                     '0',       0, NOW(6), 0, NOW(6)),
  ('BillMarginLeft',      'Bill left margin',                    '0',       0, NOW(6), 0, NOW(6)),
  ('BillExtendMarginTop', 'Extension bill top margin',           '0',       0, NOW(6), 0, NOW(6)),
  ('BillExtendMarginLeft','Extension bill left margin',          '0',       0, NOW(6), 0, NOW(6));

-- Prefix holds the digit count of the number (SystemLogic.GetInvoiceNumberLoan1). The loan series are read by
-- InvID alone and carry no year; the year's "Cash" row is the per-year numbering's own (SystemLogic.GetInvoiceNumber).
INSERT INTO `System`.`InvoiceNumber` (`InvID`, `PeriodYear`, `PeriodMonth`, `Prefix`, `Start`, `Last`) VALUES
  ('Cash',         YEAR(NOW()), 1, '',  1,     1),
  ('F',            0,           1, '5', 10000, 10000),
  ('02',           0,           1, '5', 10000, 10000),
  ('SALE_INVOICE', 0,           1, '5', 1,     1);

INSERT INTO `Loan`.`GoodsGroup` (`GoodsGroupID`, `Name`, `ParentID`, `SortedOrder`, `AvgCost`, `LoanDay`, `MonthRate`, `LossRate`, `CreatedBy`, `CreatedDate`, `ModifiedBy`, `ModifiedDate`) VALUES
  (1, 'Gold',        NULL, '1', 0, 30, 3, 1, 0, NOW(6), 0, NOW(6)),
  (2, 'Electronics', NULL, '2', 0, 30, 5, 1, 0, NOW(6), 0, NOW(6)),
  (3, 'Vehicle',     NULL, '3', 0, 30, 4, 1, 0, NOW(6), 0, NOW(6));

INSERT INTO `Loan`.`GoodsGroupDetailInfo` (`GoodsGroupID`, `DetailInfoID`, `DetailInfoName`, `Order`, `ControlType`, `ValueType`, `Width`, `PreText`, `PostText`) VALUES
  (1, 'Purity', 'Purity', 1, 'ComboBox', 'String', 100, '', ''),
  (2, 'Brand',  'Brand',  1, 'TextBox',  'String', 150, '', '');

INSERT INTO `Loan`.`GoodsGroupDetailValue` (`DetailInfoID`, `DetailID`, `ParentDetailID`, `Name`, `Order`) VALUES
  ('Purity', '24K', '', '24K', 1),
  ('Purity', '18K', '', '18K', 2),
  ('Purity', '14K', '', '14K', 3);

INSERT INTO `Loan`.`LoanTime` (`Name`, `Value`, `InterestMonth`, `InterestDay`) VALUES
  ('7 days',  7,  3, 0.1000),
  ('15 days', 15, 3, 0.1000),
  ('30 days', 30, 3, 0.1000);

INSERT INTO `Loan`.`InterestConfig` (`BeginAmount`, `StartMonth`, `StartDay`, `EndMonth`, `EndDay`, `Interval`, `IntervalType`, `InterestMonth`, `InterestDay`, `CreatedBy`, `CreatedDate`, `ModifiedBy`, `ModifiedDate`) VALUES
  (0,       0, 0, 1, 0, 1, 'Month', 3.00, 0.1000, 0, NOW(6), 0, NOW(6)),
  (1000000, 0, 0, 1, 0, 1, 'Month', 2.50, 0.0833, 0, NOW(6), 0, NOW(6));

-- Car loans: fuel types (0921), engines (8121), materials (1512), makers and models.
INSERT INTO `Loan`.`Lookup` (`LookupCode`, `LookupType`, `LookupName`, `Sequence`) VALUES
  ('01', '0921', 'Diesel',   2),
  ('02', '0921', 'Gasoline', 1),
  ('03', '0921', 'Hybrid',   3),
  ('01', '8121', 'Automatic', 1),
  ('02', '8121', 'Manual',    2),
  ('01', '1512', 'Leather', 1),
  ('02', '1512', 'Fabric',  2);

INSERT INTO `Loan`.`Manufacturer` (`ID`, `Name`, `ViewOrder`) VALUES
  ('TOYOTA',  'Toyota',  2),
  ('HYUNDAI', 'Hyundai', 1);

INSERT INTO `Loan`.`AutoMark` (`Id`, `ManufacturerId`, `Name`, `DefaultControl`, `DefaultFuel`, `DefaultHrop`, `AutoType`, `ViewOrder`) VALUES
  ('PRIUS',   'TOYOTA',  'Prius',        '01', '03', '', 1, 1),
  ('LC200',   'TOYOTA',  'Land Cruiser', '01', '01', '', 1, 2),
  ('SONATA',  'HYUNDAI', 'Sonata',       '01', '02', '', 1, 1);
