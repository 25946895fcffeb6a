-- PaymentGateway database (PG_CONN_STRING): tables and stored procedures called by PGAdmin's screens.
-- Plain T-SQL that also runs on SQL Server; the SQL Server stand-in (stubs/SqlServer) creates it on first use.

-- Disclaimer screen (frmDisclaimer): one row holding the notification text (max 5000 characters).
CREATE TABLE tbl_Disclaimer (
    iDisclaimerId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sDisclaimer VARCHAR(5000) NOT NULL DEFAULT (''),
    dtUpdatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

INSERT INTO tbl_Disclaimer (sDisclaimer) VALUES ('Investments are subject to market risks. Read all related documents carefully before investing.')
GO

CREATE PROCEDURE stp_GetDisclaimer
AS
BEGIN
    SET NOCOUNT ON
    SELECT TOP 1 iDisclaimerId, sDisclaimer, dtUpdatedOn FROM tbl_Disclaimer ORDER BY iDisclaimerId
END
GO

CREATE PROCEDURE stp_UpdateDisclaimer
    @sDisclaimer VARCHAR(5000)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM tbl_Disclaimer)
        UPDATE tbl_Disclaimer SET sDisclaimer = @sDisclaimer, dtUpdatedOn = GETDATE()
        WHERE iDisclaimerId = (SELECT MIN(iDisclaimerId) FROM tbl_Disclaimer)
    ELSE
        INSERT INTO tbl_Disclaimer (sDisclaimer) VALUES (@sDisclaimer)
END
GO

-- PG views and exports (frmPayIn, frmPayOut, frmHoldTransferView, frmHoldView, frmReleaseView,
-- frmPGUpdateTransactionLog, frmPGFailedTransactionLogs): they read the PG requests sent to the banks
-- and the banks' answers, the funds credited per periodicity, the update log, the payout and
-- withdrawal requests and the S2S releases. Sample rows are dated 4 and 5 March 2024.
-- Shared with other sections, written the same way here: tbl_BankMaster (its two rows),
-- tbl_BankResponse, tbl_PGTransactionUpdateLog, tbl_PGFundPeriodicityMapping,
-- tbl_PGFundAllocationRequest, tbl_PGProductPeriodicity (its row), stp_GetBankDetails and
-- stp_GetActiveBankDetails as in PG Update Transaction's section; tbl_BankRequest as there plus the
-- column sHoldExpiryDate; tbl_ProductMaster and stp_GetProducts as in PG Config's section;
-- tbl_PGFundWithdrawalRequest as in Fund Withdrawal's; tbl_ReleaseRequest and tbl_ReleaseResponse as
-- in S2S Release Transfer's. Keep one copy of each.

CREATE TABLE tbl_BankMaster (
    sBankId VARCHAR(50) NOT NULL PRIMARY KEY,
    sBankName VARCHAR(100) NOT NULL DEFAULT (''),
    sBankURL VARCHAR(500) NOT NULL DEFAULT (''),
    sReturnURL VARCHAR(500) NOT NULL DEFAULT (''),
    bReconciliation BIT NOT NULL DEFAULT (0),
    sReconciliationURL VARCHAR(500) NOT NULL DEFAULT (''),
    sInterfaceType VARCHAR(10) NOT NULL DEFAULT ('EPI'),
    BlockThirdParty INT NOT NULL DEFAULT (0),
    nGroupId INT NOT NULL DEFAULT (0),
    sActive VARCHAR(1) NOT NULL DEFAULT ('Y')
)
GO

INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL, sInterfaceType, nGroupId)
VALUES ('HDFCS2S', 'HDFC Bank S2S', 'http://127.0.0.1:8089/fcr', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/fcr', 'S2S', 3)
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL, sInterfaceType, nGroupId)
VALUES ('HDFC', 'HDFC Bank', 'http://127.0.0.1:8089/pay/hdfc', 'http://127.0.0.1/pg/response', 1, '', 'EPI', 0)
GO

-- The other banks of the sample requests (INGHOLD marks liens that expire).
INSERT INTO tbl_BankMaster (sBankId, sBankName) VALUES ('ICI', 'ICICI Bank')
INSERT INTO tbl_BankMaster (sBankId, sBankName) VALUES ('KOTAK', 'Kotak Mahindra Bank')
INSERT INTO tbl_BankMaster (sBankId, sBankName) VALUES ('INGHOLD', 'ING Vysya Bank Lien')
GO

-- One row per payment (FUND TRANSFER), hold or release request sent to a bank. sFlag: N pending,
-- Y completed, I ignored, P waiting for the fund intimation answer. sToAccNo is the broker's account;
-- sHoldExpiryDate (dd-MM-yyyy) the day a lien expires, for the banks that give one.
CREATE TABLE tbl_BankRequest (
    nTxnRefNo VARCHAR(50) NOT NULL PRIMARY KEY,
    sInterfaceType VARCHAR(10) NOT NULL DEFAULT ('EPI'),
    sTransType VARCHAR(20) NOT NULL DEFAULT ('FUND TRANSFER'),
    sBankId VARCHAR(50) NOT NULL,
    sMerchantId VARCHAR(50) NOT NULL DEFAULT (''),
    sSubMerchantId VARCHAR(50) NOT NULL DEFAULT (''),
    sFromCustId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sFromAccNo VARCHAR(50) NOT NULL DEFAULT (''),
    sAccCustId VARCHAR(50) NOT NULL DEFAULT (''),
    sToAccNo VARCHAR(50) NOT NULL DEFAULT (''),
    nAmount DECIMAL(18,2) NOT NULL,
    sCurrency VARCHAR(10) NOT NULL DEFAULT ('INR'),
    sProductId VARCHAR(10) NOT NULL DEFAULT ('1'),
    sProductType VARCHAR(50) NOT NULL DEFAULT (''),
    sManagerId VARCHAR(50) NOT NULL DEFAULT (''),
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE()),
    sBankRefNo VARCHAR(100) NOT NULL DEFAULT (''),
    sUPIOrderID VARCHAR(100) NOT NULL DEFAULT (''),
    sUPIID VARCHAR(100) NOT NULL DEFAULT (''),
    sIOBTokenId VARCHAR(200) NOT NULL DEFAULT (''),
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    sFlag VARCHAR(1) NOT NULL DEFAULT ('N'),
    sHoldExpiryDate VARCHAR(10) NOT NULL DEFAULT ('')
)
GO

-- The banks' answers (stp_InsertBankResponse); nResponseStatus 0 is a confirmed payment.
CREATE TABLE tbl_BankResponse (
    nResponseId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sInterfaceType VARCHAR(10) NOT NULL DEFAULT (''),
    nTxnRefNo VARCHAR(50) NOT NULL,
    nResponseStatus INT NOT NULL DEFAULT (1),
    sFromCustId VARCHAR(50) NOT NULL DEFAULT (''),
    sToCustId VARCHAR(50) NOT NULL DEFAULT (''),
    sCurrency VARCHAR(10) NOT NULL DEFAULT (''),
    nOrderAmount DECIMAL(18,2) NOT NULL DEFAULT (0),
    nPGCharge DECIMAL(18,2) NOT NULL DEFAULT (0),
    sSuccessFlag VARCHAR(1) NOT NULL DEFAULT (''),
    sFailureFlag VARCHAR(1) NOT NULL DEFAULT (''),
    sDateTime VARCHAR(30) NOT NULL DEFAULT (''),
    sBankRefNo VARCHAR(100) NOT NULL DEFAULT (''),
    sResponseDescription VARCHAR(500) NOT NULL DEFAULT (''),
    sBankId VARCHAR(50) NOT NULL DEFAULT (''),
    sFromAccNo VARCHAR(50) NOT NULL DEFAULT (''),
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sINBRefNo VARCHAR(100) NOT NULL DEFAULT (''),
    dtCreatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- The update transaction log; sTransType FT, H or R.
CREATE TABLE tbl_PGTransactionUpdateLog (
    nLogId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sUserId VARCHAR(50) NOT NULL DEFAULT (''),
    nTxnRefNo VARCHAR(50) NOT NULL DEFAULT (''),
    nAmount DECIMAL(18,2) NOT NULL DEFAULT (0),
    sCurrency VARCHAR(10) NOT NULL DEFAULT (''),
    sBankId VARCHAR(50) NOT NULL DEFAULT (''),
    sManagerId VARCHAR(50) NOT NULL DEFAULT (''),
    sProduct VARCHAR(50) NOT NULL DEFAULT (''),
    sPID VARCHAR(50) NOT NULL DEFAULT (''),
    sErrorMsg VARCHAR(1000) NOT NULL DEFAULT (''),
    sStatus VARCHAR(1) NOT NULL DEFAULT (''),
    sTransType VARCHAR(5) NOT NULL DEFAULT (''),
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- Funds credited to a client: the periodicity mappings sent to the manager and the fund allocation
-- requests (nTransactionType 1 deposit, 7 IPO, 8 mutual fund, 2 the withdrawal made when a release is
-- requested, which a rollback deletes; nAmount in paise).
CREATE TABLE tbl_PGFundPeriodicityMapping (
    nMappingId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sProductId VARCHAR(10) NOT NULL DEFAULT (''),
    nPGPeriodicityId BIGINT NOT NULL,
    sDealerId VARCHAR(50) NOT NULL DEFAULT (''),
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    nCashCollateral BIGINT NOT NULL DEFAULT (0),
    nTxnRefNo VARCHAR(50) NOT NULL,
    sFlag VARCHAR(1) NOT NULL DEFAULT ('Y'),
    sEnteredBy VARCHAR(50) NOT NULL DEFAULT (''),
    sManagerVersion VARCHAR(20) NOT NULL DEFAULT (''),
    dtCreatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

CREATE TABLE tbl_PGFundAllocationRequest (
    nAllocationId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    nTransactionType INT NOT NULL,
    sAccountId VARCHAR(50) NOT NULL DEFAULT (''),
    nAmount DECIMAL(18,2) NOT NULL DEFAULT (0),
    nTxnRefNo VARCHAR(50) NOT NULL,
    sSource VARCHAR(10) NOT NULL DEFAULT (''),
    sEnteredBy VARCHAR(50) NOT NULL DEFAULT (''),
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    dtCreatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- The PG periodicities mapped to a product per manager version (sActive '1').
CREATE TABLE tbl_PGProductPeriodicity (
    sProductId VARCHAR(10) NOT NULL,
    sManagerVersion VARCHAR(20) NOT NULL,
    nPGPeriodicityId BIGINT NOT NULL,
    sPGPeriodicityName VARCHAR(50) NOT NULL DEFAULT (''),
    sActive VARCHAR(1) NOT NULL DEFAULT ('1')
)
GO

INSERT INTO tbl_PGProductPeriodicity (sProductId, sManagerVersion, nPGPeriodicityId, sPGPeriodicityName, sActive)
VALUES ('1', '10.0.0.0', 1, 'Normal', '1')
GO

INSERT INTO tbl_PGProductPeriodicity (sProductId, sManagerVersion, nPGPeriodicityId, sPGPeriodicityName, sActive) VALUES ('1', '10.0.0.0', 2, 'Expiry', '1')
INSERT INTO tbl_PGProductPeriodicity (sProductId, sManagerVersion, nPGPeriodicityId, sPGPeriodicityName, sActive) VALUES ('2', '10.0.0.0', 4, 'FO Normal', '1')
GO

-- Products per manager version.
CREATE TABLE tbl_ProductMaster (
    sProductId VARCHAR(20) NOT NULL,
    sProductName VARCHAR(100) NOT NULL,
    sVersionNumber VARCHAR(20) NOT NULL,
    PRIMARY KEY (sProductId, sVersionNumber)
)
GO

INSERT INTO tbl_ProductMaster (sProductId, sProductName, sVersionNumber) VALUES ('1', 'NSE CASH', '10.0.0.0')
INSERT INTO tbl_ProductMaster (sProductId, sProductName, sVersionNumber) VALUES ('2', 'NSE FNO', '10.0.0.0')
INSERT INTO tbl_ProductMaster (sProductId, sProductName, sVersionNumber) VALUES ('3', 'BSE CASH', '10.0.0.0')
GO

-- Clients' fund withdrawal (payout) requests: sStatus P pending, A accepted (or another status the
-- caller sets). nAmount in rupees.
CREATE TABLE tbl_PGFundWithdrawalRequest (
    sTxnRefNo VARCHAR(50) NOT NULL PRIMARY KEY,
    sClientId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    nFromProductId INT NOT NULL,
    nToProductId INT NOT NULL,
    nAmount DECIMAL(18, 2) NOT NULL,
    sStatus VARCHAR(1) NOT NULL DEFAULT ('P'),
    dRequestDateTime DATETIME NOT NULL DEFAULT (GETDATE()),
    sRequestedBy VARCHAR(50) NOT NULL DEFAULT (''),
    dStatusDateTime DATETIME NULL,
    nStatusByAdmin INT NULL
)
GO

-- S2S release requests and the banks' answers, as frmReleaseTransfer records them
-- (sTransactionId 7005 transfer, 7003 hold release).
CREATE TABLE tbl_ReleaseRequest (
    nReleaseRequestId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sInterfaceType VARCHAR(10) NOT NULL,
    sAppId VARCHAR(10) NOT NULL,
    sTransactionId VARCHAR(10) NOT NULL,
    sAgencyId VARCHAR(50) NOT NULL,
    nTxnRefNo BIGINT NOT NULL,
    sFromCustId VARCHAR(50) NOT NULL,
    sFromAccNo VARCHAR(50) NOT NULL,
    sToCustId VARCHAR(50) NOT NULL,
    sToAccNo VARCHAR(50) NOT NULL,
    sDescription VARCHAR(100) NOT NULL,
    nAmount DECIMAL(18,2) NOT NULL,
    sCurrency VARCHAR(10) NOT NULL,
    sBankId VARCHAR(20) NOT NULL,
    nServiceCharge DECIMAL(18,2) NOT NULL DEFAULT (0),
    sExchange VARCHAR(50) NOT NULL,
    sDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

CREATE TABLE tbl_ReleaseResponse (
    nReleaseResponseId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    nTxnRefNo BIGINT NULL,
    sBankId VARCHAR(20) NOT NULL,
    sInterfaceType VARCHAR(10) NOT NULL,
    sBankRefNo VARCHAR(50) NOT NULL,
    nResponseCode INT NOT NULL,
    sResponseMsg VARCHAR(500) NOT NULL,
    sFromCustId VARCHAR(50) NOT NULL,
    sToCustId VARCHAR(50) NOT NULL,
    nAmount DECIMAL(18,2) NOT NULL,
    sCurrency VARCHAR(10) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL,
    sDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- Payout requests: funds to be transferred to the client's bank account (Pay Out's first two formats).
CREATE TABLE tbl_TransferRequest (
    sReferenceNo VARCHAR(50) NOT NULL PRIMARY KEY,
    sAccountNo VARCHAR(50) NOT NULL DEFAULT (''),
    sLoginId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    nAmount DECIMAL(18,2) NOT NULL,
    sProductId VARCHAR(10) NOT NULL,
    dUTCDatetime DATETIME NOT NULL DEFAULT (GETDATE()),
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    sBankId VARCHAR(50) NOT NULL DEFAULT (''),
    sBankAccountNo VARCHAR(50) NOT NULL DEFAULT ('')
)
GO

-- Sample pay-ins, holds and a release: 1001 paid, 1002 refused by the bank, 1003 and 1004 liens marked
-- (credited to their periodicities), 1005 a refused release, 1006 unanswered.
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1001', 'FUND TRANSFER', 'HDFC', 'MERCHANT1', 'CLIENT1', 'GRP1', '50100000001234', '50100000000001', 1500.00, '1', 'ODIN', '127.0.0.1', '2024-03-05 09:05:07', 'HDFC0001001', 'Pay in')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1002', 'FUND TRANSFER', 'ICI', 'MERCHANT1', 'CLIENT2', 'GRP1', '', '50100000000001', 2500.00, '2', 'WEB', '127.0.0.1', '2024-03-05 14:30:00', 'ICI0001002', 'Pay in')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1003', 'HOLD', 'HDFC', 'MERCHANT1', 'CLIENT1', 'GRP1', '50100000001234', '50100000000001', 3000.00, '1', 'ODIN', '127.0.0.1', '2024-03-04 11:00:00', 'HDFC0001003', 'Lien marked')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription, sHoldExpiryDate)
VALUES ('1004', 'HOLD', 'INGHOLD', 'MERCHANT1', 'CLIENT2', 'GRP1', '60200000005678', '60200000000002', 4000.00, '2', 'WEB', '127.0.0.1', '2024-03-05 10:00:00', 'ING0001004', 'Lien marked', '30-04-2024')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1005', 'RELEASE', 'HDFC', 'MERCHANT1', 'CLIENT1', 'GRP1', '50100000001234', '50100000000001', 1000.00, '1', 'ODIN', '127.0.0.1', '2024-03-05 15:00:00', 'HDFC0001005', 'Lien release')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1006', 'FUND TRANSFER', 'KOTAK', 'MERCHANT1', 'CLIENT3', 'GRP2', '70300000009012', '50100000000001', 700.00, '1', 'MOBILE', '127.0.0.1', '2024-03-05 16:00:00', '', 'Pay in')
GO

INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1001', 0, 'CLIENT1', 'INR', 1500.00, 'Y', 'N', '05/03/2024 09:05:09', 'HDFC0001001', 'SUCCESS', 'HDFC', '50100000001234', 'GRP1', 'PAY1001', '2024-03-05 09:05:09')
INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1002', 1, 'CLIENT2', 'INR', 2500.00, 'N', 'Y', '05/03/2024 14:30:02', 'ICI0001002', 'Insufficient funds', 'ICI', '', 'GRP1', 'PAY1002', '2024-03-05 14:30:02')
INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1003', 0, 'CLIENT1', 'INR', 3000.00, 'Y', 'N', '04/03/2024 11:00:02', 'HDFC0001003', 'SUCCESS', 'HDFC', '50100000001234', 'GRP1', 'PAY1003', '2024-03-04 11:00:02')
INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1004', 0, 'CLIENT2', 'INR', 4000.00, 'Y', 'N', '05/03/2024 10:00:02', 'ING0001004', 'SUCCESS', 'INGHOLD', '60200000005678', 'GRP1', 'PAY1004', '2024-03-05 10:00:02')
INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1005', 2, 'CLIENT1', 'INR', 1000.00, 'N', 'Y', '05/03/2024 15:00:02', 'HDFC0001005', 'Hold not found', 'HDFC', '50100000001234', 'GRP1', 'PAY1005', '2024-03-05 15:00:02')
GO

INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sEnteredBy, sManagerVersion, dtCreatedOn)
VALUES ('1', 1, 'DEALER1', 'GRP1', 150000, '1001', 'DEALER1', '10.0.0.0', '2024-03-05 09:05:10')
INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sEnteredBy, sManagerVersion, dtCreatedOn)
VALUES ('1', 1, 'DEALER1', 'GRP1', 200000, '1003', 'DEALER1', '10.0.0.0', '2024-03-04 11:00:03')
INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sEnteredBy, sManagerVersion, dtCreatedOn)
VALUES ('1', 2, 'DEALER1', 'GRP1', 100000, '1003', 'DEALER1', '10.0.0.0', '2024-03-04 11:00:03')
INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sEnteredBy, sManagerVersion, dtCreatedOn)
VALUES ('2', 4, 'DEALER1', 'GRP1', 400000, '1004', 'DEALER1', '10.0.0.0', '2024-03-05 10:00:03')
GO

INSERT INTO tbl_PGTransactionUpdateLog (sUserId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType, dtDateTime)
VALUES ('CLIENT2', '1002', 2500.00, 'INR', 'ICI', '127.0.0.1', 'WEB', 'MERCHANT1', 'Transaction ignored successfully', 'S', 'FT', '2024-03-05 17:00:00')
INSERT INTO tbl_PGTransactionUpdateLog (sUserId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType, dtDateTime)
VALUES ('CLIENT1', '1005', 1000.00, 'INR', 'HDFC', '127.0.0.1', 'ODIN', 'MERCHANT1', 'Bank did not confirm the release', 'F', 'R', '2024-03-05 17:10:00')
INSERT INTO tbl_PGTransactionUpdateLog (sUserId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType, dtDateTime)
VALUES ('CLIENT3', '1006', 700.00, 'INR', 'KOTAK', '127.0.0.1', 'MOBILE', 'MERCHANT1', 'Transaction Updated Successfully', 'S', 'FT', '2024-03-04 18:00:00')
GO

INSERT INTO tbl_TransferRequest (sReferenceNo, sAccountNo, sLoginId, sGroupId, nAmount, sProductId, dUTCDatetime, sDescription, sBankId, sBankAccountNo)
VALUES ('TR0001', '', 'CLIENT1', 'GRP1', 1200.50, '1', '2024-03-05 10:20:30', 'Payout to bank', 'HDFC', '50100000001234')
INSERT INTO tbl_TransferRequest (sReferenceNo, sAccountNo, sLoginId, sGroupId, nAmount, sProductId, dUTCDatetime, sDescription, sBankId, sBankAccountNo)
VALUES ('TR0002', 'ACC77', 'CLIENT2', 'GRP1', 800.00, '2', '2024-03-04 09:00:00', 'Margin payout', 'ICI', '60200000005678')
GO

INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, nFromProductId, nToProductId, nAmount, sStatus, dRequestDateTime, sRequestedBy)
VALUES ('WR0001', 'CLIENT1', 'GRP1', 1, 1, 500.00, 'A', '2024-03-05 11:45:00', 'CLIENT1')
INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, nFromProductId, nToProductId, nAmount, sStatus, dRequestDateTime, sRequestedBy)
VALUES ('WR0002', 'CLIENT2', 'GRP1', 2, 2, 300.00, 'A', '2024-03-04 12:00:00', 'CLIENT2')
INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, nFromProductId, nToProductId, nAmount, sStatus, dRequestDateTime, sRequestedBy)
VALUES ('WR0003', 'CLIENT3', 'GRP2', 1, 1, 250.00, 'P', '2024-03-05 12:30:00', 'CLIENT3')
GO

INSERT INTO tbl_ReleaseRequest (sInterfaceType, sAppId, sTransactionId, sAgencyId, nTxnRefNo, sFromCustId, sFromAccNo, sToCustId, sToAccNo, sDescription, nAmount, sCurrency, sBankId, sExchange, sDateTime)
VALUES ('S2S', '7000', '7005', 'MERCHANT1', 700000001, 'CUST0001', '50100000001234', 'BRKCUST01', '50100000000001', 'Release Transfer', 1250.00, 'INR', 'HDFCS2S', 'NSE', '2024-03-05 12:00:00')
INSERT INTO tbl_ReleaseRequest (sInterfaceType, sAppId, sTransactionId, sAgencyId, nTxnRefNo, sFromCustId, sFromAccNo, sToCustId, sToAccNo, sDescription, nAmount, sCurrency, sBankId, sExchange, sDateTime)
VALUES ('S2S', '7000', '7003', 'MERCHANT1', 700000002, 'CUST0001', '50100000001234', 'BRKCUST01', '50100000000001', 'Release Hold', 600.00, 'INR', 'HDFCS2S', 'NSE', '2024-03-05 12:05:00')
INSERT INTO tbl_ReleaseRequest (sInterfaceType, sAppId, sTransactionId, sAgencyId, nTxnRefNo, sFromCustId, sFromAccNo, sToCustId, sToAccNo, sDescription, nAmount, sCurrency, sBankId, sExchange, sDateTime)
VALUES ('S2S', '7000', '7005', 'MERCHANT1', 700000003, 'CUST0002', '60200000005678', 'BRKCUST01', '50100000000001', 'Release Transfer', 90.00, 'INR', 'HDFCS2S', 'NSE', '2024-03-04 16:45:00')
INSERT INTO tbl_ReleaseResponse (nTxnRefNo, sBankId, sInterfaceType, sBankRefNo, nResponseCode, sResponseMsg, sFromCustId, sToCustId, nAmount, sCurrency, sGroupId, sDateTime)
VALUES (700000001, 'HDFCS2S', 'S2S', 'FCR000001', 0, ' -', 'CUST0001', 'BRKCUST01', 1250.00, 'INR', 'GRP1', '2024-03-05 12:00:02')
INSERT INTO tbl_ReleaseResponse (nTxnRefNo, sBankId, sInterfaceType, sBankRefNo, nResponseCode, sResponseMsg, sFromCustId, sToCustId, nAmount, sCurrency, sGroupId, sDateTime)
VALUES (700000002, 'HDFCS2S', 'S2S', 'FCR000002', 0, ' -', 'CUST0001', 'BRKCUST01', 600.00, 'INR', 'GRP1', '2024-03-05 12:05:02')
INSERT INTO tbl_ReleaseResponse (nTxnRefNo, sBankId, sInterfaceType, sBankRefNo, nResponseCode, sResponseMsg, sFromCustId, sToCustId, nAmount, sCurrency, sGroupId, sDateTime)
VALUES (700000003, 'HDFCS2S', 'S2S', 'FCR000003', 51, ' Insufficient balance', 'CUST0002', 'BRKCUST01', 90.00, 'INR', 'GRP1', '2024-03-04 16:45:02')
GO

-- No bank id: the banks (sBankId, sBankName) after a placeholder row. A bank id: its addresses and settings.
CREATE PROCEDURE stp_GetBankDetails
    @BankId VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON
    IF @BankId = ''
        SELECT sBankId, sBankName FROM (
            SELECT '-' AS sBankId, 'SELECT BANK' AS sBankName, 0 AS nSort
            UNION ALL
            SELECT sBankId, sBankName, 1 AS nSort FROM tbl_BankMaster) b
        ORDER BY nSort, sBankName
    ELSE
        SELECT sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL, sActive, BlockThirdParty
        FROM tbl_BankMaster WHERE sBankId = @BankId
END
GO

-- No bank id: the active banks after a placeholder row (the bank lists). A bank id: how its replies
-- are read (AllBankResponse).
CREATE PROCEDURE stp_GetActiveBankDetails
    @sBankId VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON
    IF @sBankId = ''
        SELECT sBankId, sBankName, sInterfaceType, BlockThirdParty, nGroupId FROM (
            SELECT '' AS sBankId, 'SELECT BANK' AS sBankName, '' AS sInterfaceType, 0 AS BlockThirdParty, 0 AS nGroupId, 0 AS nSort
            UNION ALL
            SELECT sBankId, sBankName, sInterfaceType, BlockThirdParty, nGroupId, 1 AS nSort FROM tbl_BankMaster WHERE sActive = 'Y') b
        ORDER BY nSort, sBankName
    ELSE
        SELECT sBankId, sBankName, sInterfaceType, BlockThirdParty, nGroupId FROM tbl_BankMaster WHERE sBankId = @sBankId
END
GO

CREATE PROCEDURE stp_GetProducts
    @ManagerVersion VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT sProductId, sProductName FROM (
        SELECT '0' AS sProductId, 'SELECT PRODUCT' AS sProductName, 0 AS nOrder
        UNION SELECT sProductId, sProductName, 1 FROM tbl_ProductMaster WHERE @ManagerVersion = '' OR sVersionNumber = @ManagerVersion
    ) p ORDER BY nOrder, sProductName
END
GO

-- Every product ('') or one (PG Config reads its display name and bank mapping too).
CREATE PROCEDURE stp_GetProductName
    @ProductId VARCHAR(20) = '',
    @ManagerVersion VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    IF @ProductId = ''
        SELECT DISTINCT sProductId, sProductName FROM tbl_ProductMaster ORDER BY sProductName
    ELSE
        SELECT sProductId, sProductName, '' AS sDisplayName, 0 AS nBankMapping FROM tbl_ProductMaster
        WHERE sProductId = @ProductId AND (@ManagerVersion = '' OR sVersionNumber = @ManagerVersion)
END
GO

-- Pay-ins (fund transfers and holds) with the bank's latest answer (nResponseCode -1 while none).
-- Dates: '' for all, else "MM/dd/yyyy hh:mm:ss tt"; whole days unless @TimeFlag is 'Y'. @Exchanges:
-- "" or product ids joined by '|'. @nBankFormat: 4 and 0 every pay-in; 1 confirmed holds summed per
-- bank, broker account and day; 2 the confirmed holds of @BankId; 3 the confirmed pay-ins of @BankId
-- summed per client, product, account and day. @Status 'Y' reports a pay-in that an update completed
-- as a success. The periodicity is the first one the funds were credited to, else the product's.
CREATE PROCEDURE stp_GetTransactionDetails
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @nBankFormat INT,
    @BankId VARCHAR(50),
    @TimeFlag CHAR(1),
    @Exchanges VARCHAR(500),
    @Status VARCHAR(5)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    IF @nBankFormat = 1
        SELECT r.sBankId, r.sToAccNo AS sBrokerAccNo, SUM(r.nAmount) AS nAmount, MIN(r.dtDateTime) AS sDateTime, r.sProductType, 0 AS nResponseCode
        FROM tbl_BankRequest r JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
        WHERE r.sTransType = 'HOLD' AND s.nResponseStatus = 0 AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
        GROUP BY r.sBankId, r.sToAccNo, CONVERT(VARCHAR(8), r.dtDateTime, 112), r.sProductType
        ORDER BY r.sBankId, r.sToAccNo, MIN(r.dtDateTime)
    ELSE IF @nBankFormat = 3
        SELECT r.sFromCustId AS sLoginId, r.sGroupId, r.sProductId, SUM(r.nAmount) AS nAmount, r.sBankId, r.sFromAccNo, MIN(r.dtDateTime) AS sDateTime, r.sProductType, 0 AS nResponseCode
        FROM tbl_BankRequest r JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
        WHERE r.sTransType IN ('FUND TRANSFER', 'HOLD') AND s.nResponseStatus = 0 AND r.sBankId = @BankId
            AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
        GROUP BY r.sFromCustId, r.sGroupId, r.sProductId, r.sBankId, r.sFromAccNo, CONVERT(VARCHAR(8), r.dtDateTime, 112), r.sProductType
        ORDER BY r.sFromCustId, MIN(r.dtDateTime)
    ELSE
        SELECT r.nTxnRefNo, r.sFromCustId AS sLoginId, r.sGroupId, r.nPGPeriodicityId,
            (SELECT MIN(p.sPGPeriodicityName) FROM tbl_PGProductPeriodicity p WHERE p.sProductId = r.sProductId AND p.nPGPeriodicityId = r.nPGPeriodicityId) AS sPGPeriodicityName,
            r.nAmount, r.sProductType, r.sProductId, r.sMerchantId, r.sBankRefNo, r.sBankId, r.sFromAccNo, r.sToAccNo AS sBrokerAccNo,
            r.dtDateTime AS sDateTime,
            CASE WHEN @Status = 'Y' AND r.sFlag = 'Y' THEN 0 ELSE ISNULL(s.nResponseStatus, -1) END AS nResponseCode,
            ISNULL(s.sResponseDescription, '') AS sResponseMsg, r.sDescription, ISNULL(s.sINBRefNo, '') AS sINBRefNo,
            r.nAmount AS nPartialTransActualAmount, r.sHoldExpiryDate
        FROM (SELECT q.*, ISNULL((SELECT MIN(m.nPGPeriodicityId) FROM tbl_PGFundPeriodicityMapping m WHERE m.nTxnRefNo = q.nTxnRefNo),
                (SELECT MIN(p.nPGPeriodicityId) FROM tbl_PGProductPeriodicity p WHERE p.sProductId = q.sProductId AND p.sActive = '1')) AS nPGPeriodicityId
            FROM tbl_BankRequest q) r
            LEFT JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
        WHERE r.sTransType IN ('FUND TRANSFER', 'HOLD') AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
            AND (@Exchanges = '' OR CHARINDEX('|' + r.sProductId + '|', '|' + @Exchanges + '|') > 0)
            AND (@nBankFormat <> 2 OR (r.sTransType = 'HOLD' AND s.nResponseStatus = 0 AND r.sBankId = @BankId))
        ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO

-- The GALVINIA accounting extract of the confirmed payments (receipt vouchers); pay-in date rules.
CREATE PROCEDURE stp_GetTransactionDetailsForGALVINIA
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1),
    @Exchanges VARCHAR(500)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    SELECT r.nTxnRefNo AS VoucherNumber, CONVERT(VARCHAR(10), r.dtDateTime, 103) AS VoucherDate,
        r.sFromCustId AS AccountCode, ISNULL((SELECT MIN(p.sProductName) FROM tbl_ProductMaster p WHERE p.sProductId = r.sProductId), '') AS Exchange,
        'HO' AS BranchCode, '' AS Filler, r.nAmount, 'D' AS DebitCreditIndicator, r.sBankId AS ContraEntry, r.sFromCustId AS LoginId,
        r.nAmount AS Depositamount, 'C' AS CreditDebitIndicator, 'PG PAYIN' AS Narration1, r.sBankRefNo AS Narration2,
        r.sGroupId AS Narration3, r.sProductType AS Narration4, 'Y' AS BankReconciliation, '' AS Filler1, r.sBankId AS AccountBankCode,
        '' AS Filler2, r.sFromAccNo AS AccountNumber, r.sBankRefNo AS ReceiptChequenumber, 'N' AS ChequeBounceStatus, '' AS Filler3,
        r.sProductId AS ProductCode, 'R' AS EntryIndicator, s.sINBRefNo AS EntryUniqueIdentifier, r.sProductType AS subproduct,
        'PG' AS ACCEPTEDMODE, r.sBankRefNo AS utrno, 'PAYIN' AS purpose, '' AS LastFiller
    FROM tbl_BankRequest r JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
    WHERE r.sTransType = 'FUND TRANSFER' AND s.nResponseStatus = 0 AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
        AND (@Exchanges = '' OR CHARINDEX('|' + r.sProductId + '|', '|' + @Exchanges + '|') > 0)
    ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO

-- Payout requests; dates "yyyyMMdd", or '0','0' for all.
CREATE PROCEDURE stp_GetTransferRequestDetails
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sReferenceNo, sAccountNo, sLoginId, sGroupId, nAmount AS sAmount, sProductId, dUTCDatetime, sDescription, sBankId, sBankAccountNo
    FROM tbl_TransferRequest
    WHERE @FromDate = '0' OR (dUTCDatetime >= CONVERT(DATETIME, @FromDate) AND dUTCDatetime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate)))
    ORDER BY dUTCDatetime, sReferenceNo
END
GO

-- The accepted withdrawal requests for the bank's payout extract (pay-in date rules), paid by NEFT to
-- the bank of the client's latest payment.
CREATE PROCEDURE stp_PGGetFundsWithdrawalRequestsForGALVINIA
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    SELECT w.sTxnRefNo, w.sClientId, w.sGroupId, w.nAmount, 'NEFT' AS PaymentMode,
        ISNULL((SELECT TOP 1 b.sBankId FROM tbl_BankRequest b WHERE b.sFromCustId = w.sClientId AND b.sTransType = 'FUND TRANSFER' ORDER BY b.dtDateTime DESC), '') AS BankId,
        w.dRequestDateTime
    FROM tbl_PGFundWithdrawalRequest w
    WHERE w.sStatus = 'A' AND w.dRequestDateTime >= @dtFrom AND w.dRequestDateTime < @dtTo
    ORDER BY w.dRequestDateTime, w.sTxnRefNo
END
GO

-- Holds; dates "yyyyMMdd", or '0','0' for all. The screen reads the columns by position: login,
-- product, amount, bank, date, reference, group, processed flag (1 confirmed by the bank, else 0).
CREATE PROCEDURE stp_GetHoldDetails
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT r.sFromCustId AS sLoginId, r.sProductId, r.nAmount, r.sBankId, r.dtDateTime AS sDateTime, r.nTxnRefNo, r.sGroupId,
        CASE WHEN s.nResponseStatus = 0 THEN 1 ELSE 0 END AS nProcessFlag
    FROM tbl_BankRequest r LEFT JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
    WHERE r.sTransType = 'HOLD'
        AND (@FromDate = '0' OR (r.dtDateTime >= CONVERT(DATETIME, @FromDate) AND r.dtDateTime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate))))
    ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO

-- The periodicities a request's funds were credited to.
CREATE PROCEDURE stp_GetAdminPeriodicityID
    @sID VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT m.nPGPeriodicityId, p.sPGPeriodicityName
    FROM tbl_PGFundPeriodicityMapping m JOIN tbl_PGProductPeriodicity p
        ON p.sProductId = m.sProductId AND p.sManagerVersion = m.sManagerVersion AND p.nPGPeriodicityId = m.nPGPeriodicityId
    WHERE m.nTxnRefNo = @sID
    ORDER BY m.nPGPeriodicityId
END
GO

-- Confirmed holds and payments totalled per client (@ReqType 0), bank (1) or client and bank (2);
-- dates "yyyy/MM/dd", whole days.
CREATE PROCEDURE stp_GetClientBankWiseTransactionDetails
    @ReqType VARCHAR(1),
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = CONVERT(DATETIME, @FromDate)
    SET @dtTo = DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate))

    SELECT r.sFromCustId, r.sGroupId, r.sBankId, r.sTransType, r.nAmount INTO #tmpConfirmed
    FROM tbl_BankRequest r JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
    WHERE r.sTransType IN ('HOLD', 'FUND TRANSFER') AND s.nResponseStatus = 0 AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo

    IF @ReqType = '1'
        SELECT c.sBankId AS BankId, b.sBankName AS BankName,
            SUM(CASE WHEN c.sTransType = 'HOLD' THEN c.nAmount ELSE 0 END) AS HoldAmount,
            SUM(CASE WHEN c.sTransType = 'FUND TRANSFER' THEN c.nAmount ELSE 0 END) AS TransferAmount,
            COUNT(*) AS Transactions
        FROM #tmpConfirmed c LEFT JOIN tbl_BankMaster b ON b.sBankId = c.sBankId
        GROUP BY c.sBankId, b.sBankName
        ORDER BY c.sBankId
    ELSE IF @ReqType = '2'
        SELECT sFromCustId AS ClientId, sGroupId AS GroupId, sBankId AS BankId,
            SUM(CASE WHEN sTransType = 'HOLD' THEN nAmount ELSE 0 END) AS HoldAmount,
            SUM(CASE WHEN sTransType = 'FUND TRANSFER' THEN nAmount ELSE 0 END) AS TransferAmount,
            COUNT(*) AS Transactions
        FROM #tmpConfirmed
        GROUP BY sFromCustId, sGroupId, sBankId
        ORDER BY sFromCustId, sBankId
    ELSE
        SELECT sFromCustId AS ClientId, sGroupId AS GroupId,
            SUM(CASE WHEN sTransType = 'HOLD' THEN nAmount ELSE 0 END) AS HoldAmount,
            SUM(CASE WHEN sTransType = 'FUND TRANSFER' THEN nAmount ELSE 0 END) AS TransferAmount,
            COUNT(*) AS Transactions
        FROM #tmpConfirmed
        GROUP BY sFromCustId, sGroupId
        ORDER BY sFromCustId
    DROP TABLE #tmpConfirmed
END
GO

-- Released transfers (7005) and released holds (7003) with the bank's answer code (-1 while none);
-- dates "yyyyMMdd", or '0','0' for all.
CREATE PROCEDURE stp_GetReleaseTransferDetails
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT q.sDateTime, q.sFromCustId, q.sFromAccNo, q.sToCustId, q.sToAccNo, q.nAmount,
        ISNULL(a.nResponseCode, -1) AS nResponseCode, q.nTxnRefNo
    FROM tbl_ReleaseRequest q LEFT JOIN tbl_ReleaseResponse a ON a.nTxnRefNo = q.nTxnRefNo
    WHERE q.sTransactionId = '7005'
        AND (@FromDate = '0' OR (q.sDateTime >= CONVERT(DATETIME, @FromDate) AND q.sDateTime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate))))
    ORDER BY q.sDateTime, q.nTxnRefNo
END
GO

CREATE PROCEDURE stp_GetReleaseHoldDetails
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT q.sDateTime, q.sFromCustId, q.sFromAccNo, q.sToCustId, q.sToAccNo, q.nAmount,
        ISNULL(a.nResponseCode, -1) AS nResponseCode, q.nTxnRefNo
    FROM tbl_ReleaseRequest q LEFT JOIN tbl_ReleaseResponse a ON a.nTxnRefNo = q.nTxnRefNo
    WHERE q.sTransactionId = '7003'
        AND (@FromDate = '0' OR (q.sDateTime >= CONVERT(DATETIME, @FromDate) AND q.sDateTime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate))))
    ORDER BY q.sDateTime, q.nTxnRefNo
END
GO

-- The update log: @TransStatus A/S/F, @TransType ''/FT/H/R, pay-in date rules; bank and user when given.
CREATE PROCEDURE stp_GetPGUpdateTransactionLogs
    @TransStatus CHAR(1),
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1),
    @BankId VARCHAR(50),
    @UserId VARCHAR(50),
    @TransType VARCHAR(5)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    SELECT l.sUserId AS sFromCustId,
        CASE l.sTransType WHEN 'H' THEN 'HOLD' WHEN 'R' THEN 'RELEASE' ELSE 'FUND TRANSFER' END AS TransType,
        l.nTxnRefNo, l.nAmount, l.sCurrency, l.sBankId, l.sManagerId, l.sProduct, l.sPID,
        CASE l.sStatus WHEN 'S' THEN 'Success' ELSE 'Failure' END AS Status,
        l.sErrorMsg, l.dtDateTime, r.sBankRefNo
    FROM tbl_PGTransactionUpdateLog l LEFT JOIN tbl_BankRequest r ON r.nTxnRefNo = l.nTxnRefNo
    WHERE (@TransStatus = 'A' OR l.sStatus = @TransStatus)
        AND l.dtDateTime >= @dtFrom AND l.dtDateTime < @dtTo
        AND (@BankId = '' OR l.sBankId = @BankId)
        AND (@UserId = '' OR l.sUserId = @UserId)
        AND (@TransType = '' OR l.sTransType = @TransType)
    ORDER BY l.dtDateTime, l.nLogId
END
GO

-- Failed requests: still pending (not completed, ignored or credited), whatever the bank answered;
-- @TransType FUND TRANSFER, HOLD, RELEASE or '' for all; pay-in date rules; bank and user when given.
CREATE PROCEDURE stp_GetPGFailedTransactionLogs
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1),
    @TransType VARCHAR(20),
    @BankId VARCHAR(50),
    @UserId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    SELECT r.sFromCustId, r.sTransType, r.sFromAccNo, r.nTxnRefNo, r.nAmount, r.sCurrency, r.sBankId, r.sProductType, r.sManagerId,
        r.sProductId, r.sGroupId, r.sMerchantId, r.dtDateTime AS sDateTime
    FROM tbl_BankRequest r
    WHERE r.sFlag = 'N'
        AND NOT EXISTS (SELECT 1 FROM tbl_PGFundPeriodicityMapping m WHERE m.nTxnRefNo = r.nTxnRefNo)
        AND NOT EXISTS (SELECT 1 FROM tbl_PGFundAllocationRequest a WHERE a.nTxnRefNo = r.nTxnRefNo AND a.nTransactionType <> 2)
        AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
        AND (@TransType = '' OR r.sTransType = @TransType)
        AND (@BankId = '' OR r.sBankId = @BankId)
        AND (@UserId = '' OR r.sFromCustId = @UserId)
    ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO
