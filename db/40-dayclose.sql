-- Day book and day close: the redemption counters the day-book screen shows
-- (LoanLogic.GetTodayAlertInfo: SELECT * FROM dbo.vw_LoanSystemOnlineRedemption, first row).

SET NAMES utf8mb4;

-- One row for today, over the loans still open (no FinishDate, and none of the closed,
-- written-off, sold or transferred statuses C/W/S/T that the day close passes over;
-- loans the day close set to D, overdue, stay counted):
--   EndCount         due today (EndDate is today)
--   WaitdayEndCount  the grace days after the end date run out today (EndDate + WaitDay is today)
--   LossCount        past the grace days (EndDate + WaitDay before today), as the day close's LossLoanCount
--   End30Count       30 days or more past the end date
--   End60Count       60 days or more past the end date
CREATE OR REPLACE VIEW `dbo`.`vw_LoanSystemOnlineRedemption` AS
SELECT DATE_FORMAT(CURDATE(), '%Y-%m-%d') AS `Date`,
       COUNT(CASE WHEN DATE(b.`EndDate`) = CURDATE() THEN 1 END) AS `EndCount`,
       COUNT(CASE WHEN DATE(b.`EndDate` + INTERVAL b.`WaitDay` DAY) = CURDATE() THEN 1 END) AS `WaitdayEndCount`,
       COUNT(CASE WHEN DATE(b.`EndDate` + INTERVAL b.`WaitDay` DAY) < CURDATE() THEN 1 END) AS `LossCount`,
       COUNT(CASE WHEN DATEDIFF(CURDATE(), b.`EndDate`) >= 30 THEN 1 END) AS `End30Count`,
       COUNT(CASE WHEN DATEDIFF(CURDATE(), b.`EndDate`) >= 60 THEN 1 END) AS `End60Count`
FROM `Loan`.`BillHdr` b
WHERE b.`FinishDate` IS NULL AND b.`Status` NOT IN ('C', 'W', 'S', 'T');
