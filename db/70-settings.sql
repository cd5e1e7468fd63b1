-- Settings of the pledge and sales lists (LoanLogic.LoanListSale) and of the interest tiers (LoanLogic.InterestConfig).

SET NAMES utf8mb4;

-- StartupInfo.BusinessTypes: the BillHdr.BusinessType values this shop works in (comma-separated);
-- a fresh install has the one default type 0.
INSERT INTO `Loan`.`LoanConfiguration` (`ConfigurationID`, `Name`, `Value`, `CreatedBy`, `CreatedDate`, `ModifiedBy`, `ModifiedDate`) VALUES
  ('Business_Types', 'Business types', '0', 0, NOW(6), 0, NOW(6));
