-- Car and asset loans (AutoLogic): the functions and procedures it calls and the
-- document-number rows a fresh install starts with.

SET NAMES utf8mb4;

-- Request numbers ("001") and bill numbers of car loans ("002") and of other asset loans ("003")
-- (SystemLogic.SetInvoiceNumberLoan / GetInvoiceNumberLoan1 in AutoLogic.CreateRequest).
INSERT INTO `System`.`InvoiceNumber` (`InvID`, `PeriodYear`, `PeriodMonth`, `Prefix`, `Start`, `Last`) VALUES
  ('001', 0, 1, '5', 10000, 10000),
  ('002', 0, 1, '5', 10000, 10000),
  ('003', 0, 1, '5', 10000, 10000);

-- Who a request's contact persons are to the borrower (AutoLogic.GetContactTypes; BillHdrContact.ContactType).
INSERT INTO `Loan`.`ContactType` (`ContactType`, `Name`, `ViewOrder`) VALUES
  ('01', 'Family',    1),
  ('02', 'Relative',  2),
  ('03', 'Colleague', 3),
  ('04', 'Friend',    4);

DELIMITER //

-- AutoLogic.GetNextTranId: the next transaction-group id. It draws from the sequence that
-- LoanLogic.GetNextTranId reads, so the ids of both never meet.
DROP FUNCTION IF EXISTS `dbo`.`fnc_GetNextTranId`//
CREATE FUNCTION `dbo`.`fnc_GetNextTranId`() RETURNS INT
  NOT DETERMINISTIC MODIFIES SQL DATA
BEGIN
  RETURN NEXT VALUE FOR `dbo`.`SQ_TranID`;
END//

-- AutoLogic.GetNextBillNo: the next bill number of a goods group, from its Loan.GoodsGroupDetail row:
-- PrefixBillNo, then one more than the highest number already after that prefix among the group's
-- bills, left-padded with zeros to the length of FormatBillNo (e.g. 'A' and '0000' give 'A0001').
-- Empty when the group has no bill-number format.
DROP FUNCTION IF EXISTS `dbo`.`fnc_GetNextBillNoByGoodsGroup`//
CREATE FUNCTION `dbo`.`fnc_GetNextBillNoByGoodsGroup`(`p_goodsGroupId` INT) RETURNS VARCHAR(50)
  READS SQL DATA
BEGIN
  DECLARE v_prefix VARCHAR(20);
  DECLARE v_format VARCHAR(20);
  DECLARE v_last BIGINT;

  SELECT `PrefixBillNo`, `FormatBillNo` INTO v_prefix, v_format
    FROM `Loan`.`GoodsGroupDetail` WHERE `GoodsGroupId` = p_goodsGroupId ORDER BY `Id` LIMIT 1;
  IF v_format IS NULL THEN
    RETURN '';
  END IF;

  SELECT MAX(CAST(SUBSTRING(`BillNo`, CHAR_LENGTH(v_prefix) + 1) AS UNSIGNED)) INTO v_last
    FROM `Loan`.`BillHdr`
   WHERE `GoodsGroupID` = p_goodsGroupId
     AND LEFT(`BillNo`, CHAR_LENGTH(v_prefix)) = v_prefix
     AND SUBSTRING(`BillNo`, CHAR_LENGTH(v_prefix) + 1) REGEXP '^[0-9]+$';

  RETURN CONCAT(v_prefix, LPAD(IFNULL(v_last, 0) + 1, GREATEST(CHAR_LENGTH(v_format), 1), '0'));
END//

-- The schedule rows the dashboards show: the payment rows (LoanDay > 0) of the latest contract of
-- each live instalment loan (Status "001" confirmed or "004" re-planned, AutoConstants) due this month.

-- AutoLogic.GetDashboardByDate: per due date, the loans due and what they must pay, and how many of
-- those rows are paid ("004", a GraphicPayment was written) and what those payments brought.
DROP PROCEDURE IF EXISTS `dbo`.`DashboardPaymentByDate`//
CREATE PROCEDURE `dbo`.`DashboardPaymentByDate`()
BEGIN
  DECLARE v_begin DATE DEFAULT DATE_FORMAT(CURDATE(), '%Y-%m-01');

  SELECT CAST(DATE(s.`ScheduleDate`) AS DATETIME) AS `PaymentDate`,
         COUNT(DISTINCT s.`BillHdrID`) AS `LoanCount`,
         IFNULL(SUM(s.`TotalAmount`), 0) AS `MustTotalAmount`,
         CAST(IFNULL(SUM(s.`Status` = '004'), 0) AS INT) AS `PaidCount`,
         IFNULL(SUM(CASE WHEN s.`Status` = '004' THEN
           (SELECT SUM(g.`TotalAmount`) FROM `Loan`.`GraphicPayment` g
             WHERE g.`BillHdrID` = s.`BillHdrID` AND g.`MustPaymentDate` = s.`ScheduleDate`) END), 0) AS `PaidAmount`
    FROM `Loan`.`PaymentSchedule` s
    JOIN `Loan`.`BillHdr` h ON h.`BillHdrID` = s.`BillHdrID`
   WHERE h.`Status` IN ('001', '004')
     AND s.`LoanDay` > 0
     AND s.`BillContractID` = (SELECT MAX(c.`BillContractID`) FROM `Loan`.`BillContract` c WHERE c.`BillHdrID` = s.`BillHdrID`)
     AND s.`ScheduleDate` >= v_begin AND s.`ScheduleDate` < v_begin + INTERVAL 1 MONTH
   GROUP BY DATE(s.`ScheduleDate`)
   ORDER BY `PaymentDate`;
END//

-- AutoLogic.GetDashboardLoanListByDate: the same rows one by one, with the loan and its borrower
-- (name written "L. Name" as AutoLogic.GetRequestList writes it); Status is the row's status.
DROP PROCEDURE IF EXISTS `dbo`.`DashboardLoanListByDate`//
CREATE PROCEDURE `dbo`.`DashboardLoanListByDate`()
BEGIN
  DECLARE v_begin DATE DEFAULT DATE_FORMAT(CURDATE(), '%Y-%m-01');

  SELECT s.`ScheduleDate` AS `PaymentDate`,
         h.`BillHdrID`, h.`BillNo`, h.`RegisterNo`,
         CONCAT(IFNULL(LEFT(b.`LastName`, 1), ''), '. ', IFNULL(b.`Name`, '')) AS `BorrowerName`,
         b.`Phone1` AS `Phone`,
         h.`LoanAmount`,
         s.`TotalAmount` AS `MustTotalAmount`,
         s.`Status`
    FROM `Loan`.`PaymentSchedule` s
    JOIN `Loan`.`BillHdr` h ON h.`BillHdrID` = s.`BillHdrID`
    LEFT JOIN `Loan`.`Borrower` b ON b.`RegNo` = h.`RegisterNo`
   WHERE h.`Status` IN ('001', '004')
     AND s.`LoanDay` > 0
     AND s.`BillContractID` = (SELECT MAX(c.`BillContractID`) FROM `Loan`.`BillContract` c WHERE c.`BillHdrID` = s.`BillHdrID`)
     AND s.`ScheduleDate` >= v_begin AND s.`ScheduleDate` < v_begin + INTERVAL 1 MONTH
   ORDER BY s.`ScheduleDate`, h.`BillNo`;
END//

-- AutoLogic.GetReportSeasonLoanInfo: the loans given in the season (calendar quarter) that holds
-- ReportDate, per goods group: how many and how much, the principal still owed (LoanAmount - GiveAmount),
-- the interest taken, and those still owing past their end date on ReportDate.
DROP PROCEDURE IF EXISTS `dbo`.`ReportSeasonLoanInfo`//
CREATE PROCEDURE `dbo`.`ReportSeasonLoanInfo`(IN `p_reportDate` DATE)
BEGIN
  DECLARE v_begin DATE DEFAULT MAKEDATE(YEAR(p_reportDate), 1) + INTERVAL (QUARTER(p_reportDate) - 1) QUARTER;

  SELECT h.`GoodsGroupID`,
         g.`Name` AS `GoodsGroupName`,
         COUNT(*) AS `LoanCount`,
         SUM(h.`LoanAmount`) AS `LoanAmount`,
         SUM(h.`LoanAmount` - h.`GiveAmount`) AS `BalanceAmount`,
         SUM(h.`InterestAmount`) AS `InterestAmount`,
         CAST(SUM(h.`LoanAmount` > h.`GiveAmount` AND h.`EndDate` < p_reportDate) AS INT) AS `OverdueCount`,
         SUM(CASE WHEN h.`LoanAmount` > h.`GiveAmount` AND h.`EndDate` < p_reportDate
                  THEN h.`LoanAmount` - h.`GiveAmount` ELSE 0 END) AS `OverdueAmount`
    FROM `Loan`.`BillHdr` h
    LEFT JOIN `Loan`.`GoodsGroup` g ON g.`GoodsGroupID` = h.`GoodsGroupID`
   WHERE h.`BillDate` >= v_begin AND h.`BillDate` < v_begin + INTERVAL 1 QUARTER
   GROUP BY h.`GoodsGroupID`, g.`Name`
   ORDER BY h.`GoodsGroupID`;
END//

DELIMITER ;
