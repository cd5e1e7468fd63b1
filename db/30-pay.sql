-- Paying, extending, closing, selling and undoing loans: the names the raw SQL of
-- these methods uses for the loan tables, and the two routines that recompute the day book and a
-- borrower's counters (LoanLogic.CalcProcedure, LoanLogic.CalcBorrowerInfo).

SET NAMES utf8mb4;

-- UPDATE [BillHdr] ... (LoanLogic.SetClosePayment; AutoLogic) and UPDATE BillGoods ...
-- (LoanLogic.SetLoanPayment) name the loan tables without their schema: the same tables.
CREATE OR REPLACE VIEW `dbo`.`BillHdr` AS SELECT * FROM `Loan`.`BillHdr`;
CREATE OR REPLACE VIEW `dbo`.`BillGoods` AS SELECT * FROM `Loan`.`BillGoods`;

-- UPDATE KS_BILLHDR ... (LoanLogic.SetGraphicLoanPayment): the loan header under its other
-- product's name, where the interest is RateAmount and the late fee LostAmount.
CREATE OR REPLACE VIEW `dbo`.`KS_BILLHDR` AS
  SELECT `BillHdrID`, `GiveAmount`, `InterestAmount` AS `RateAmount`, `LossAmount` AS `LostAmount`,
         `BeginDate`, `EndDate`
  FROM `Loan`.`BillHdr`;

DELIMITER //

-- EXEC CreatPrincipalDaily ['yyyy-MM-dd']: recomputes the day rows of Loan.DailyInfo from that
-- day on (from the first day when no day is given), in day order, from the transactions
-- (Loan.OtherTransaction) of each day, the way LoanLogic.SetLoanDailyBalance books them one by
-- one: the same type keys move the same amounts and counts, other types move nothing. A day
-- begins with the cash the day row before it ended with. The alert counters (due, warning,
-- overdue loans), which SetLoanDailyAlert and the day close keep by the bills' dates, stay.
DROP PROCEDURE IF EXISTS `dbo`.`CreatPrincipalDaily`//
CREATE PROCEDURE `dbo`.`CreatPrincipalDaily`(IN `p_date` DATE)
BEGIN
  DECLARE v_day DATETIME(6);
  DECLARE v_cash DECIMAL(24,2);
  DECLARE v_done INT DEFAULT 0;
  DECLARE c_days CURSOR FOR
    SELECT `DailyInfoID` FROM `Loan`.`DailyInfo`
    WHERE `p_date` IS NULL OR `DailyInfoID` >= `p_date` ORDER BY `DailyInfoID`;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET v_done = 1;

  SET v_cash = (SELECT `CashAmount` FROM `Loan`.`DailyInfo`
                WHERE `DailyInfoID` < `p_date` ORDER BY `DailyInfoID` DESC LIMIT 1);

  OPEN c_days;
  days: LOOP
    FETCH c_days INTO v_day;
    IF v_done = 1 THEN LEAVE days; END IF;

    UPDATE `Loan`.`DailyInfo` d
    JOIN (SELECT
            SUM(CASE WHEN t.`Type` IN ('CreateLoan', 'F') THEN t.`Amount` ELSE 0 END) AS `GiveLoan`,
            SUM(CASE WHEN t.`Type` IN ('AddLoan', 'AddLoanPayment') THEN t.`Amount` ELSE 0 END) AS `AddLoan`,
            SUM(CASE WHEN t.`Type` IN ('PaidLoan', 'ExtendLoan', 'CancelLoan', 'CancelPaidLoan', 'FinishLoan', 'GiveLoanPayment', 'L1PAY', 'AP') THEN t.`Amount` ELSE 0 END) AS `PaidLoan`,
            SUM(CASE WHEN t.`Type` IN ('IncomeOther', 'CancelIncomeOther', 'N1XE0z8UAp3wIRpwBt4c', 'Eop1Xn9kTcXkLQYDJLtJ', 'g46NjwOwqpVneKPXogSV',
                                       'InterestPayment', 'LossData', 'M', 'Deposit', 'BillMoneyLoss',
                                       'L1RATE', 'L1LOSS', 'PIS', 'PZT', 'L1PREPAY', 'AFT') OR t.`Type` LIKE '多收%' THEN t.`Amount` ELSE 0 END) AS `OtherIncome`,
            SUM(CASE WHEN t.`Type` IN ('OutcomeOther', 'CancelOutcomeOther', 'b3QOkHtXffcdGw5k7Lth', '應收') THEN t.`Amount`
                     WHEN t.`Type` = 'CancelSaleGoods' THEN -t.`Amount` ELSE 0 END) AS `OtherOutcome`,
            SUM(CASE WHEN t.`Type` = 'SaleGoods' THEN t.`Amount` ELSE 0 END) AS `GoodsIncome`,
            SUM(t.`Type` IN ('CreateLoan', 'F')) AS `CreateCount`,
            SUM(t.`Type` IN ('PaidLoan', 'FinishLoan', 'L1PAY', 'AP')) AS `PaidCount`,
            SUM(t.`Type` IN ('ExtendLoan', 'AddLoan', 'GiveLoanPayment', 'AddLoanPayment')) AS `ExtendCount`,
            SUM(t.`Type` IN ('AddLoan', 'AddLoanPayment')) AS `AddedCount`,
            SUM(t.`Type` = 'SaleGoods') AS `SaleCount`
          FROM `Loan`.`OtherTransaction` t
          WHERE t.`BillDate` >= v_day AND t.`BillDate` < v_day + INTERVAL 1 DAY) s
    SET d.`BeginBalance` = COALESCE(v_cash, d.`BeginBalance`),
        d.`CashAmount` = COALESCE(v_cash, d.`BeginBalance`)
          + COALESCE(s.`PaidLoan` + s.`OtherIncome` + s.`GoodsIncome` - s.`GiveLoan` - s.`AddLoan` - s.`OtherOutcome`, 0),
        d.`GiveLoanAmount` = COALESCE(s.`GiveLoan`, 0),
        d.`AddLoanAmount` = COALESCE(s.`AddLoan`, 0),
        d.`PaidLoanAmount` = COALESCE(s.`PaidLoan`, 0),
        d.`LoanIncomeAmount` = COALESCE(s.`PaidLoan`, 0),
        d.`OtherIncomeAmount` = COALESCE(s.`OtherIncome`, 0),
        d.`OtherOutcomeAmount` = COALESCE(s.`OtherOutcome`, 0),
        d.`GoodsIncomeAmount` = COALESCE(s.`GoodsIncome`, 0),
        d.`CreateLoanCount` = COALESCE(s.`CreateCount`, 0),
        d.`PaidLoanCount` = COALESCE(s.`PaidCount`, 0),
        d.`ExtendLoanCount` = COALESCE(s.`ExtendCount`, 0),
        d.`AddedLoanCount` = COALESCE(s.`AddedCount`, 0),
        d.`GoodSaleCount` = COALESCE(s.`SaleCount`, 0)
    WHERE d.`DailyInfoID` = v_day;

    SET v_cash = (SELECT `CashAmount` FROM `Loan`.`DailyInfo` WHERE `DailyInfoID` = v_day);
  END LOOP;
  CLOSE c_days;
END//

-- EXEC CreatPrincipalBorrower @registerNo: recomputes one borrower's counters from their bills:
-- loans taken, loans still open (not ended, not forfeited), overdue loans (status "D", as the day
-- close marks them), forfeited loans (whose goods were sold), and the first and last loan date.
DROP PROCEDURE IF EXISTS `dbo`.`CreatPrincipalBorrower`//
CREATE PROCEDURE `dbo`.`CreatPrincipalBorrower`(IN `p_registerNo` VARCHAR(20))
BEGIN
  UPDATE `Loan`.`Borrower` b
  JOIN (SELECT COUNT(*) AS `Loans`,
               SUM(h.`Status` NOT IN ('Ended', 'Forfeit')) AS `Active`,
               SUM(h.`Status` = 'D') AS `Overdue`,
               SUM(h.`Status` = 'Forfeit') AS `Dead`,
               MIN(h.`BillDate`) AS `FirstDate`,
               MAX(h.`BillDate`) AS `LastDate`
        FROM `Loan`.`BillHdr` h WHERE h.`RegisterNo` = `p_registerNo`) s
  SET b.`BeforeLoanCount` = s.`Loans`,
      b.`IsActiveLoan` = COALESCE(s.`Active`, 0),
      b.`OverdueLoanCount` = COALESCE(s.`Overdue`, 0),
      b.`DeadLoanCount` = COALESCE(s.`Dead`, 0),
      b.`FirstLoanDate` = COALESCE(s.`FirstDate`, b.`FirstLoanDate`),
      b.`LastLoanDate` = COALESCE(s.`LastDate`, b.`LastLoanDate`)
  WHERE b.`RegNo` = `p_registerNo`;
END//

DELIMITER ;
