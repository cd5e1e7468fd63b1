-- Backup and clearing of the database (SystemLogic.BackupDB, ClearDB).
-- SQL Server's BACKUP DATABASE is done here with MariaDB's own SELECT ... INTO OUTFILE
-- (db/start.sh lets the server write anywhere): one file of rows a table, and beside them
-- a script that loads them back, which is what the SqlClient stand-in runs for RESTORE DATABASE.

SET NAMES utf8mb4;

DELIMITER //

-- EXEC sp_BackupDB @backupPath = <folder>: returns the backup's script, <folder>/Backup_<time>.sql.
DROP PROCEDURE IF EXISTS `dbo`.`sp_BackupDB` //
CREATE PROCEDURE `dbo`.`sp_BackupDB`(IN backupPath VARCHAR(1024))
BEGIN
  DECLARE done INT DEFAULT 0;
  DECLARE s, t VARCHAR(64);
  DECLARE prefix VARCHAR(1100) DEFAULT CONCAT(backupPath, IF(RIGHT(backupPath, 1) IN ('/', '\\'), '', '/'),
                                              'Backup_', DATE_FORMAT(NOW(6), '%Y%m%d_%H%i%s_%f'));
  DECLARE script LONGTEXT DEFAULT '';
  DECLARE tables CURSOR FOR
    SELECT TABLE_SCHEMA, TABLE_NAME FROM information_schema.TABLES
    WHERE TABLE_SCHEMA IN ('dbo', 'Loan', 'System', 'Info', 'Cash', 'Pos', 'Phone') AND TABLE_TYPE = 'BASE TABLE'
    ORDER BY TABLE_SCHEMA, TABLE_NAME;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;

  OPEN tables;
  copy: LOOP
    FETCH tables INTO s, t;
    IF done THEN LEAVE copy; END IF;
    SET @file = CONCAT(prefix, '.', s, '.', t, '.txt');
    SET @query = CONCAT('SELECT * FROM `', s, '`.`', t, '` INTO OUTFILE ', QUOTE(@file), ' CHARACTER SET binary');
    PREPARE query FROM @query;
    EXECUTE query;
    DEALLOCATE PREPARE query;
    SET script = CONCAT(script, 'DELETE FROM `', s, '`.`', t, '`;\n',
                        'LOAD DATA INFILE ', QUOTE(@file), ' INTO TABLE `', s, '`.`', t, '` CHARACTER SET binary;\n');
  END LOOP;
  CLOSE tables;

  SET @query = CONCAT('SELECT ', QUOTE(script), ' INTO DUMPFILE ', QUOTE(CONCAT(prefix, '.sql')));
  PREPARE query FROM @query;
  EXECUTE query;
  DEALLOCATE PREPARE query;
  SELECT CONCAT(prefix, '.sql') AS BackupFile;
END //

-- EXEC sp_ClearTransData: empties the transaction data (loans and what belongs to them,
-- payments, cash and stock transactions, sales, phone orders, days); master data, settings,
-- users and their logs stay. Tables that do not exist are passed over.
DROP PROCEDURE IF EXISTS `dbo`.`sp_ClearTransData` //
CREATE PROCEDURE `dbo`.`sp_ClearTransData`()
BEGIN
  DECLARE done INT DEFAULT 0;
  DECLARE s, t VARCHAR(64);
  DECLARE tables CURSOR FOR
    SELECT TABLE_SCHEMA, TABLE_NAME FROM information_schema.TABLES
    WHERE TABLE_TYPE = 'BASE TABLE' AND CONCAT(TABLE_SCHEMA, '.', TABLE_NAME) IN (
      'Loan.BillHdr', 'Loan.BillHdrHistory', 'Loan.BillDtl', 'Loan.BillGoods', 'Loan.BillGoodsDetailValue',
      'Loan.BillPicture', 'Loan.BillPrint', 'Loan.BillContract', 'Loan.BillCar', 'Loan.BillAsset',
      'Loan.BillHdrRequest', 'Loan.BillHdrContact', 'Loan.BorrowerPicture', 'Loan.BillContactHistory',
      'Loan.ContactInfo', 'Loan.PaymentHistory', 'Loan.PaymentSchedule', 'Loan.GraphicPayment',
      'Loan.OtherTransaction', 'Loan.OtherTransactionHistory', 'Loan.SmsMessage', 'Loan.DailyInfo', 'Loan.DailyInfoCoin',
      'Cash.InvoiceMap', 'Cash.CashInvoiceHeader', 'Cash.CashInvoiceDetail', 'Cash.InventoryHdr', 'Cash.InventoryDtl',
      'Cash.InventoryBalance', 'Pos.Invoice', 'Pos.InvoiceDtl', 'Pos.InvoicePosApi', 'Pos.PosApiLog',
      'Phone.PhoneOrder', 'Phone.PhoneOrderList', 'Phone.PhoneOrderItem', 'Phone.PhoneOrderCostInfo',
      'Phone.OrderPaymentInfo', 'Phone.OrderFile', 'dbo.tblPhoneOrderTransaction');
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;

  OPEN tables;
  clear: LOOP
    FETCH tables INTO s, t;
    IF done THEN LEAVE clear; END IF;
    SET @query = CONCAT('DELETE FROM `', s, '`.`', t, '`');
    PREPARE query FROM @query;
    EXECUTE query;
    DEALLOCATE PREPARE query;
  END LOOP;
  CLOSE tables;
END //

DELIMITER ;
