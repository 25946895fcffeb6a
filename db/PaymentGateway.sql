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
-- frmPGUpdateTransactionLog, frmPGFailedTransactionLogs): the banks, products and periodicities the
-- screens list, the PG requests sent to the banks (pay-ins, holds, releases: successful, failed and
-- incomplete), the payout and withdrawal requests, the funds mapped to periodicities per request,
-- the update log, and the S2S release requests and answers (as frmReleaseTransfer writes them).
-- Sample rows are dated 4 and 5 March 2024.

-- Banks; lists start with the placeholder row ('-', "SELECT BANK") that the combos treat as none.
CREATE TABLE tbl_BankMaster (
    sBankId VARCHAR(20) NOT NULL PRIMARY KEY,
    sBankName VARCHAR(100) NOT NULL,
    sActive CHAR(1) NOT NULL DEFAULT ('1')
)
GO

INSERT INTO tbl_BankMaster (sBankId, sBankName, sActive) VALUES ('HDFC', 'HDFC BANK', '1')
INSERT INTO tbl_BankMaster (sBankId, sBankName, sActive) VALUES ('ICI', 'ICICI BANK', '1')
INSERT INTO tbl_BankMaster (sBankId, sBankName, sActive) VALUES ('KOTAK', 'KOTAK MAHINDRA BANK', '1')
INSERT INTO tbl_BankMaster (sBankId, sBankName, sActive) VALUES ('INGHOLD', 'ING VYSYA BANK LIEN', '1')
INSERT INTO tbl_BankMaster (sBankId, sBankName, sActive) VALUES ('CITI', 'CITI BANK', '0')
GO

-- Products (exchange segments); sProductId '0' is the "SELECT PRODUCT" row of stp_GetProducts.
CREATE TABLE tbl_ProductMaster (
    sProductId VARCHAR(10) NOT NULL PRIMARY KEY,
    sProductName VARCHAR(50) NOT NULL,
    sDisplayName VARCHAR(50) NOT NULL DEFAULT (''),
    nBankMapping INT NOT NULL DEFAULT (0)
)
GO

INSERT INTO tbl_ProductMaster (sProductId, sProductName, sDisplayName) VALUES ('1', 'NSE CASH', 'NSE Cash')
INSERT INTO tbl_ProductMaster (sProductId, sProductName, sDisplayName) VALUES ('2', 'NSE FNO', 'NSE Derivatives')
INSERT INTO tbl_ProductMaster (sProductId, sProductName, sDisplayName) VALUES ('3', 'BSE CASH', 'BSE Cash')
GO

CREATE TABLE tbl_PGPeriodicityMaster (
    nPGPeriodicityId INT NOT NULL PRIMARY KEY,
    sPGPeriodicityName VARCHAR(50) NOT NULL
)
GO

INSERT INTO tbl_PGPeriodicityMaster (nPGPeriodicityId, sPGPeriodicityName) VALUES (1, 'NSECM DAILY')
INSERT INTO tbl_PGPeriodicityMaster (nPGPeriodicityId, sPGPeriodicityName) VALUES (2, 'NSEFO DAILY')
INSERT INTO tbl_PGPeriodicityMaster (nPGPeriodicityId, sPGPeriodicityName) VALUES (3, 'BSECM DAILY')
GO

-- One row per PG request to a bank. sTransType: FUND TRANSFER (pay-in), HOLD (lien marked),
-- RELEASE. sStatus: SUCCESS (nResponseCode 0), FAILED (the bank's code), INCOMPLETE (no answer,
-- -1). cRequestFlag: N as received, Y completed later by an update, I ignored.
CREATE TABLE tbl_BankRequest (
    nTxnRefNo BIGINT NOT NULL PRIMARY KEY,
    sTransType VARCHAR(20) NOT NULL,
    sFromCustId VARCHAR(25) NOT NULL,
    sGroupId VARCHAR(25) NOT NULL,
    sFromAccNo VARCHAR(30) NOT NULL DEFAULT (''),
    sMerchantId VARCHAR(25) NOT NULL,
    sBrokerAccNo VARCHAR(30) NOT NULL DEFAULT (''),
    sBankId VARCHAR(20) NOT NULL,
    sBankRefNo VARCHAR(50) NOT NULL DEFAULT (''),
    sINBRefNo VARCHAR(50) NOT NULL DEFAULT (''),
    sProductId VARCHAR(10) NOT NULL,
    sProductType VARCHAR(20) NOT NULL,
    nPGPeriodicityId INT NOT NULL,
    nAmount DECIMAL(18,2) NOT NULL,
    nPartialTransActualAmount DECIMAL(18,2) NOT NULL DEFAULT (0),
    sCurrency VARCHAR(10) NOT NULL DEFAULT ('INR'),
    sManagerId VARCHAR(15) NOT NULL,
    sDateTime DATETIME NOT NULL,
    sHoldExpiryDate VARCHAR(10) NOT NULL DEFAULT (''),
    nResponseCode INT NOT NULL,
    sResponseMsg VARCHAR(200) NOT NULL DEFAULT (''),
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    sStatus VARCHAR(20) NOT NULL,
    cRequestFlag CHAR(1) NOT NULL DEFAULT ('N')
)
GO

INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sFromCustId, sGroupId, sFromAccNo, sMerchantId, sBrokerAccNo, sBankId, sBankRefNo, sINBRefNo, sProductId, sProductType, nPGPeriodicityId, nAmount, sManagerId, sDateTime, nResponseCode, sResponseMsg, sDescription, sStatus)
VALUES (1001, 'FUND TRANSFER', 'CLIENT1', 'GRP1', '50100000001234', 'MERCHANT1', '50100000000001', 'HDFC', 'HDFC0001001', 'PAY1001', '1', 'ODIN', 1, 1500.00, '127.0.0.1', '2024-03-05 09:05:07', 0, 'SUCCESS', 'Pay in', 'SUCCESS')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sFromCustId, sGroupId, sFromAccNo, sMerchantId, sBrokerAccNo, sBankId, sBankRefNo, sINBRefNo, sProductId, sProductType, nPGPeriodicityId, nAmount, sManagerId, sDateTime, nResponseCode, sResponseMsg, sDescription, sStatus)
VALUES (1002, 'FUND TRANSFER', 'CLIENT2', 'GRP1', '', 'MERCHANT1', '50100000000001', 'ICI', 'ICI0001002', 'PAY1002', '2', 'WEB', 2, 2500.00, '127.0.0.1', '2024-03-05 14:30:00', 1, 'Insufficient funds', 'Pay in', 'FAILED')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sFromCustId, sGroupId, sFromAccNo, sMerchantId, sBrokerAccNo, sBankId, sBankRefNo, sINBRefNo, sProductId, sProductType, nPGPeriodicityId, nAmount, sManagerId, sDateTime, sHoldExpiryDate, nResponseCode, sResponseMsg, sDescription, sStatus)
VALUES (1003, 'HOLD', 'CLIENT1', 'GRP1', '50100000001234', 'MERCHANT1', '50100000000001', 'HDFC', 'HDFC0001003', 'PAY1003', '1', 'ODIN', 1, 3000.00, '127.0.0.1', '2024-03-04 11:00:00', '31-03-2024', 0, 'SUCCESS', 'Lien marked', 'SUCCESS')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sFromCustId, sGroupId, sFromAccNo, sMerchantId, sBrokerAccNo, sBankId, sBankRefNo, sINBRefNo, sProductId, sProductType, nPGPeriodicityId, nAmount, sManagerId, sDateTime, sHoldExpiryDate, nResponseCode, sResponseMsg, sDescription, sStatus)
VALUES (1004, 'HOLD', 'CLIENT2', 'GRP1', '60200000005678', 'MERCHANT1', '60200000000002', 'INGHOLD', 'ING0001004', 'PAY1004', '2', 'WEB', 2, 4000.00, '127.0.0.1', '2024-03-05 10:00:00', '30-04-2024', 0, 'SUCCESS', 'Lien marked', 'SUCCESS')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sFromCustId, sGroupId, sFromAccNo, sMerchantId, sBrokerAccNo, sBankId, sBankRefNo, sINBRefNo, sProductId, sProductType, nPGPeriodicityId, nAmount, sManagerId, sDateTime, nResponseCode, sResponseMsg, sDescription, sStatus)
VALUES (1005, 'RELEASE', 'CLIENT1', 'GRP1', '50100000001234', 'MERCHANT1', '50100000000001', 'HDFC', 'HDFC0001005', 'PAY1005', '1', 'ODIN', 1, 1000.00, '127.0.0.1', '2024-03-05 15:00:00', 2, 'Hold not found', 'Lien release', 'FAILED')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sFromCustId, sGroupId, sFromAccNo, sMerchantId, sBrokerAccNo, sBankId, sBankRefNo, sINBRefNo, sProductId, sProductType, nPGPeriodicityId, nAmount, sManagerId, sDateTime, nResponseCode, sResponseMsg, sDescription, sStatus)
VALUES (1006, 'FUND TRANSFER', 'CLIENT3', 'GRP2', '70300000009012', 'MERCHANT1', '50100000000001', 'KOTAK', '', 'PAY1006', '1', 'MOBILE', 1, 700.00, '127.0.0.1', '2024-03-05 16:00:00', -1, '', 'Pay in', 'INCOMPLETE')
GO

-- The periodicities a request's funds were mapped to for the ODIN manager (one row each).
CREATE TABLE tbl_PGFundPeriodicityMapping (
    nMappingId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    nTxnRefNo BIGINT NOT NULL,
    sProductId VARCHAR(10) NOT NULL,
    nPGPeriodicityId INT NOT NULL,
    sGroupId VARCHAR(25) NOT NULL,
    nCashCollateral BIGINT NOT NULL
)
GO

INSERT INTO tbl_PGFundPeriodicityMapping (nTxnRefNo, sProductId, nPGPeriodicityId, sGroupId, nCashCollateral) VALUES (1003, '1', 1, 'GRP1', 200000)
INSERT INTO tbl_PGFundPeriodicityMapping (nTxnRefNo, sProductId, nPGPeriodicityId, sGroupId, nCashCollateral) VALUES (1003, '1', 2, 'GRP1', 100000)
INSERT INTO tbl_PGFundPeriodicityMapping (nTxnRefNo, sProductId, nPGPeriodicityId, sGroupId, nCashCollateral) VALUES (1004, '2', 2, 'GRP1', 400000)
GO

-- Payout (funds transfer to the client's bank) requests.
CREATE TABLE tbl_TransferRequest (
    sReferenceNo VARCHAR(30) NOT NULL PRIMARY KEY,
    sAccountNo VARCHAR(30) NOT NULL DEFAULT (''),
    sLoginId VARCHAR(25) NOT NULL,
    sGroupId VARCHAR(25) NOT NULL,
    nAmount DECIMAL(18,2) NOT NULL,
    sProductId VARCHAR(10) NOT NULL,
    dUTCDatetime DATETIME NOT NULL,
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    sBankId VARCHAR(20) NOT NULL DEFAULT (''),
    sBankAccountNo VARCHAR(30) NOT NULL DEFAULT ('')
)
GO

INSERT INTO tbl_TransferRequest (sReferenceNo, sAccountNo, sLoginId, sGroupId, nAmount, sProductId, dUTCDatetime, sDescription, sBankId, sBankAccountNo)
VALUES ('TR0001', '', 'CLIENT1', 'GRP1', 1200.50, '1', '2024-03-05 10:20:30', 'Payout to bank', 'HDFC', '50100000001234')
INSERT INTO tbl_TransferRequest (sReferenceNo, sAccountNo, sLoginId, sGroupId, nAmount, sProductId, dUTCDatetime, sDescription, sBankId, sBankAccountNo)
VALUES ('TR0002', 'ACC77', 'CLIENT2', 'GRP1', 800.00, '2', '2024-03-04 09:00:00', 'Margin payout', 'ICI', '60200000005678')
GO

-- Funds withdrawal requests: sStatus P pending, A accepted (paid out by the bank extract).
CREATE TABLE tbl_PGFundWithdrawalRequest (
    sTxnRefNo VARCHAR(30) NOT NULL PRIMARY KEY,
    sClientId VARCHAR(25) NOT NULL,
    sGroupId VARCHAR(25) NOT NULL,
    sProductId VARCHAR(10) NOT NULL,
    nAmount DECIMAL(18,2) NOT NULL,
    sPaymentMode VARCHAR(10) NOT NULL DEFAULT ('NEFT'),
    sBankId VARCHAR(20) NOT NULL,
    sStatus CHAR(1) NOT NULL DEFAULT ('P'),
    dtRequestDateTime DATETIME NOT NULL
)
GO

INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, sProductId, nAmount, sPaymentMode, sBankId, sStatus, dtRequestDateTime)
VALUES ('WR0001', 'CLIENT1', 'GRP1', '1', 500.00, 'NEFT', 'HDFC', 'A', '2024-03-05 11:45:00')
INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, sProductId, nAmount, sPaymentMode, sBankId, sStatus, dtRequestDateTime)
VALUES ('WR0002', 'CLIENT2', 'GRP1', '2', 300.00, 'RTGS', 'ICI', 'A', '2024-03-04 12:00:00')
INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, sProductId, nAmount, sPaymentMode, sBankId, sStatus, dtRequestDateTime)
VALUES ('WR0003', 'CLIENT3', 'GRP2', '1', 250.00, 'NEFT', 'KOTAK', 'P', '2024-03-05 12:30:00')
GO

-- What the update screens and reconciliation did to a request: sStatus S/F, sTransType FT/H/R.
CREATE TABLE tbl_PGTransactionUpdateLog (
    nLogId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sFromCustId VARCHAR(25) NOT NULL,
    nTxnRefNo BIGINT NOT NULL,
    nAmount DECIMAL(18,2) NOT NULL,
    sCurrency VARCHAR(10) NOT NULL,
    sBankId VARCHAR(20) NOT NULL,
    sManagerId VARCHAR(15) NOT NULL,
    sProduct VARCHAR(20) NOT NULL,
    sPID VARCHAR(25) NOT NULL,
    sErrorMsg VARCHAR(500) NOT NULL,
    sStatus CHAR(1) NOT NULL,
    sTransType VARCHAR(2) NOT NULL,
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

INSERT INTO tbl_PGTransactionUpdateLog (sFromCustId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType, dtDateTime)
VALUES ('CLIENT2', 1002, 2500.00, 'INR', 'ICI', '127.0.0.1', 'WEB', 'MERCHANT1', 'Transaction ignored successfully', 'S', 'FT', '2024-03-05 17:00:00')
INSERT INTO tbl_PGTransactionUpdateLog (sFromCustId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType, dtDateTime)
VALUES ('CLIENT1', 1005, 1000.00, 'INR', 'HDFC', '127.0.0.1', 'ODIN', 'MERCHANT1', 'Bank did not confirm the release', 'F', 'R', '2024-03-05 17:10:00')
INSERT INTO tbl_PGTransactionUpdateLog (sFromCustId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType, dtDateTime)
VALUES ('CLIENT3', 1006, 700.00, 'INR', 'KOTAK', '127.0.0.1', 'MOBILE', 'MERCHANT1', 'Transaction Updated Successfully', 'S', 'FT', '2024-03-04 18:00:00')
GO

-- S2S release requests and the banks' answers, as frmReleaseTransfer records them through
-- stp_InsertReleaseRequest / stp_InsertReleaseResponse (sTransactionId 7005 transfer, 7003 hold).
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

-- Lists: every bank (stp_GetBankDetails) or the active ones (stp_GetActiveBankDetails), after the
-- placeholder row; with a bank id, that bank's row.
CREATE PROCEDURE stp_GetBankDetails
    @BankId VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    IF @BankId = ''
        SELECT sBankId, sBankName FROM (
            SELECT 0 AS nOrder, '-' AS sBankId, 'SELECT BANK' AS sBankName
            UNION ALL SELECT 1, sBankId, sBankName FROM tbl_BankMaster) b
        ORDER BY nOrder, sBankName
    ELSE
        SELECT sBankId, sBankName, sActive FROM tbl_BankMaster WHERE sBankId = @BankId
END
GO

CREATE PROCEDURE stp_GetActiveBankDetails
    @BankId VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    IF @BankId = ''
        SELECT sBankId, sBankName FROM (
            SELECT 0 AS nOrder, '-' AS sBankId, 'SELECT BANK' AS sBankName
            UNION ALL SELECT 1, sBankId, sBankName FROM tbl_BankMaster WHERE sActive = '1') b
        ORDER BY nOrder, sBankName
    ELSE
        SELECT sBankId, sBankName, sActive FROM tbl_BankMaster WHERE sBankId = @BankId AND sActive = '1'
END
GO

-- Products after the "SELECT PRODUCT" row (id '0'); the manager version does not narrow the list.
CREATE PROCEDURE stp_GetProducts
    @ManagerVersion VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT sProductId, sProductName FROM (
        SELECT 0 AS nOrder, '0' AS sProductId, 'SELECT PRODUCT' AS sProductName
        UNION ALL SELECT 1, sProductId, sProductName FROM tbl_ProductMaster) p
    ORDER BY nOrder, sProductId
END
GO

-- Every product ('' ) or one.
CREATE PROCEDURE stp_GetProductName
    @ProductId VARCHAR(10) = '',
    @ManagerVersion VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT sProductId, sProductName, sDisplayName, nBankMapping FROM tbl_ProductMaster
    WHERE @ProductId = '' OR sProductId = @ProductId
    ORDER BY sProductId
END
GO

-- Pay-ins (fund transfers and holds). Dates: '' for all, else "MM/dd/yyyy hh:mm:ss tt"; whole days
-- unless @TimeFlag is 'Y'. @Exchanges: "" or product ids joined by '|'. @nBankFormat: 4 and 0
-- every pay-in; 1 successful holds summed per bank, broker account and day; 2 the successful holds
-- of @BankId; 3 the successful pay-ins of @BankId summed per client, product, account and day.
-- @Status 'Y' reports a failed pay-in that an update later completed as a success.
CREATE PROCEDURE stp_GetTransactionDetails
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @nBankFormat INT,
    @BankId VARCHAR(20),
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
        SELECT sBankId, sBrokerAccNo, SUM(nAmount) AS nAmount, MIN(sDateTime) AS sDateTime, sProductType, 0 AS nResponseCode
        FROM tbl_BankRequest
        WHERE sTransType = 'HOLD' AND sStatus = 'SUCCESS' AND sDateTime >= @dtFrom AND sDateTime < @dtTo
        GROUP BY sBankId, sBrokerAccNo, CONVERT(VARCHAR(8), sDateTime, 112), sProductType
        ORDER BY sBankId, sBrokerAccNo, MIN(sDateTime)
    ELSE IF @nBankFormat = 3
        SELECT sFromCustId AS sLoginId, sGroupId, sProductId, SUM(nAmount) AS nAmount, sBankId, sFromAccNo, MIN(sDateTime) AS sDateTime, sProductType, 0 AS nResponseCode
        FROM tbl_BankRequest
        WHERE sTransType IN ('FUND TRANSFER', 'HOLD') AND sStatus = 'SUCCESS' AND sBankId = @BankId
            AND sDateTime >= @dtFrom AND sDateTime < @dtTo
        GROUP BY sFromCustId, sGroupId, sProductId, sBankId, sFromAccNo, CONVERT(VARCHAR(8), sDateTime, 112), sProductType
        ORDER BY sFromCustId, MIN(sDateTime)
    ELSE
        SELECT r.nTxnRefNo, r.sFromCustId AS sLoginId, r.sGroupId, p.sPGPeriodicityName, r.nPGPeriodicityId, r.nAmount,
            r.sProductType, r.sProductId, r.sMerchantId, r.sBankRefNo, r.sBankId, r.sFromAccNo, r.sBrokerAccNo, r.sDateTime,
            CASE WHEN @Status = 'Y' AND r.cRequestFlag = 'Y' THEN 0 ELSE r.nResponseCode END AS nResponseCode,
            r.sResponseMsg, r.sDescription, r.sINBRefNo, r.nPartialTransActualAmount, r.sHoldExpiryDate
        FROM tbl_BankRequest r LEFT JOIN tbl_PGPeriodicityMaster p ON p.nPGPeriodicityId = r.nPGPeriodicityId
        WHERE r.sTransType IN ('FUND TRANSFER', 'HOLD') AND r.sDateTime >= @dtFrom AND r.sDateTime < @dtTo
            AND (@Exchanges = '' OR CHARINDEX('|' + r.sProductId + '|', '|' + @Exchanges + '|') > 0)
            AND (@nBankFormat <> 2 OR (r.sTransType = 'HOLD' AND r.sStatus = 'SUCCESS' AND r.sBankId = @BankId))
        ORDER BY r.sDateTime, r.nTxnRefNo
END
GO

-- The GALVINIA accounting extract of the successful pay-ins (receipt vouchers), same date rules.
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

    SELECT CONVERT(VARCHAR(20), r.nTxnRefNo) AS VoucherNumber, CONVERT(VARCHAR(10), r.sDateTime, 103) AS VoucherDate,
        r.sFromCustId AS AccountCode, p.sProductName AS Exchange, 'HO' AS BranchCode, '' AS Filler, r.nAmount,
        'D' AS DebitCreditIndicator, r.sBankId AS ContraEntry, r.sFromCustId AS LoginId, r.nAmount AS Depositamount,
        'C' AS CreditDebitIndicator, 'PG PAYIN' AS Narration1, r.sBankRefNo AS Narration2, r.sGroupId AS Narration3,
        r.sProductType AS Narration4, 'Y' AS BankReconciliation, '' AS Filler1, r.sBankId AS AccountBankCode, '' AS Filler2,
        r.sFromAccNo AS AccountNumber, r.sBankRefNo AS ReceiptChequenumber, 'N' AS ChequeBounceStatus, '' AS Filler3,
        r.sProductId AS ProductCode, 'R' AS EntryIndicator, r.sINBRefNo AS EntryUniqueIdentifier, r.sProductType AS subproduct,
        'PG' AS ACCEPTEDMODE, r.sBankRefNo AS utrno, 'PAYIN' AS purpose, '' AS LastFiller
    FROM tbl_BankRequest r LEFT JOIN tbl_ProductMaster p ON p.sProductId = r.sProductId
    WHERE r.sTransType = 'FUND TRANSFER' AND r.sStatus = 'SUCCESS' AND r.sDateTime >= @dtFrom AND r.sDateTime < @dtTo
        AND (@Exchanges = '' OR CHARINDEX('|' + r.sProductId + '|', '|' + @Exchanges + '|') > 0)
    ORDER BY r.sDateTime, r.nTxnRefNo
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

-- Accepted withdrawal requests for the bank's payout extract; pay-in date rules.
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

    SELECT sTxnRefNo, sClientId, sGroupId, nAmount, sPaymentMode AS PaymentMode, sBankId AS BankId, dtRequestDateTime
    FROM tbl_PGFundWithdrawalRequest
    WHERE sStatus = 'A' AND dtRequestDateTime >= @dtFrom AND dtRequestDateTime < @dtTo
    ORDER BY dtRequestDateTime, sTxnRefNo
END
GO

-- Holds; dates "yyyyMMdd", or '0','0' for all. The screen reads the columns by position:
-- login, product, amount, bank, date, reference, group, processed flag (1 success, 0 not).
CREATE PROCEDURE stp_GetHoldDetails
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sFromCustId AS sLoginId, sProductId, nAmount, sBankId, sDateTime, nTxnRefNo, sGroupId,
        CASE WHEN sStatus = 'SUCCESS' THEN 1 ELSE 0 END AS nProcessFlag
    FROM tbl_BankRequest
    WHERE sTransType = 'HOLD'
        AND (@FromDate = '0' OR (sDateTime >= CONVERT(DATETIME, @FromDate) AND sDateTime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate))))
    ORDER BY sDateTime, nTxnRefNo
END
GO

-- The periodicities a request's funds were mapped to.
CREATE PROCEDURE stp_GetAdminPeriodicityID
    @sID VARCHAR(30)
AS
BEGIN
    SET NOCOUNT ON
    SELECT p.nPGPeriodicityId, p.sPGPeriodicityName
    FROM tbl_PGFundPeriodicityMapping m JOIN tbl_PGPeriodicityMaster p ON p.nPGPeriodicityId = m.nPGPeriodicityId
    WHERE m.nTxnRefNo = CONVERT(BIGINT, @sID)
    ORDER BY p.nPGPeriodicityId
END
GO

-- Successful holds and fund transfers totalled per client (@ReqType 0), bank (1) or client and
-- bank (2); dates "yyyy/MM/dd", whole days.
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

    IF @ReqType = '1'
        SELECT r.sBankId AS BankId, b.sBankName AS BankName,
            SUM(CASE WHEN r.sTransType = 'HOLD' THEN r.nAmount ELSE 0 END) AS HoldAmount,
            SUM(CASE WHEN r.sTransType = 'FUND TRANSFER' THEN r.nAmount ELSE 0 END) AS TransferAmount,
            COUNT(*) AS Transactions
        FROM tbl_BankRequest r LEFT JOIN tbl_BankMaster b ON b.sBankId = r.sBankId
        WHERE r.sTransType IN ('HOLD', 'FUND TRANSFER') AND r.sStatus = 'SUCCESS' AND r.sDateTime >= @dtFrom AND r.sDateTime < @dtTo
        GROUP BY r.sBankId, b.sBankName
        ORDER BY r.sBankId
    ELSE IF @ReqType = '2'
        SELECT r.sFromCustId AS ClientId, r.sGroupId AS GroupId, r.sBankId AS BankId,
            SUM(CASE WHEN r.sTransType = 'HOLD' THEN r.nAmount ELSE 0 END) AS HoldAmount,
            SUM(CASE WHEN r.sTransType = 'FUND TRANSFER' THEN r.nAmount ELSE 0 END) AS TransferAmount,
            COUNT(*) AS Transactions
        FROM tbl_BankRequest r
        WHERE r.sTransType IN ('HOLD', 'FUND TRANSFER') AND r.sStatus = 'SUCCESS' AND r.sDateTime >= @dtFrom AND r.sDateTime < @dtTo
        GROUP BY r.sFromCustId, r.sGroupId, r.sBankId
        ORDER BY r.sFromCustId, r.sBankId
    ELSE
        SELECT r.sFromCustId AS ClientId, r.sGroupId AS GroupId,
            SUM(CASE WHEN r.sTransType = 'HOLD' THEN r.nAmount ELSE 0 END) AS HoldAmount,
            SUM(CASE WHEN r.sTransType = 'FUND TRANSFER' THEN r.nAmount ELSE 0 END) AS TransferAmount,
            COUNT(*) AS Transactions
        FROM tbl_BankRequest r
        WHERE r.sTransType IN ('HOLD', 'FUND TRANSFER') AND r.sStatus = 'SUCCESS' AND r.sDateTime >= @dtFrom AND r.sDateTime < @dtTo
        GROUP BY r.sFromCustId, r.sGroupId
        ORDER BY r.sFromCustId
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

-- The update log: @TransStatus A/S/F, @TransType ''/FT/H/R, pay-in date rules; bank and user
-- when given.
CREATE PROCEDURE stp_GetPGUpdateTransactionLogs
    @TransStatus CHAR(1),
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1),
    @BankId VARCHAR(20),
    @UserId VARCHAR(25),
    @TransType VARCHAR(2)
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

    SELECT l.sFromCustId,
        CASE l.sTransType WHEN 'H' THEN 'HOLD' WHEN 'R' THEN 'RELEASE' ELSE 'FUND TRANSFER' END AS TransType,
        l.nTxnRefNo, l.nAmount, l.sCurrency, l.sBankId, l.sManagerId, l.sProduct, l.sPID,
        CASE l.sStatus WHEN 'S' THEN 'Success' ELSE 'Failure' END AS Status,
        l.sErrorMsg, l.dtDateTime, r.sBankRefNo
    FROM tbl_PGTransactionUpdateLog l LEFT JOIN tbl_BankRequest r ON r.nTxnRefNo = l.nTxnRefNo
    WHERE (@TransStatus = 'A' OR l.sStatus = @TransStatus)
        AND l.dtDateTime >= @dtFrom AND l.dtDateTime < @dtTo
        AND (@BankId = '' OR l.sBankId = @BankId)
        AND (@UserId = '' OR l.sFromCustId = @UserId)
        AND (@TransType = '' OR l.sTransType = @TransType)
    ORDER BY l.dtDateTime, l.nLogId
END
GO

-- Failed and incomplete requests; @TransType is FUND TRANSFER, HOLD, RELEASE or '' for all.
CREATE PROCEDURE stp_GetPGFailedTransactionLogs
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1),
    @TransType VARCHAR(20),
    @BankId VARCHAR(20),
    @UserId VARCHAR(25)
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

    SELECT sFromCustId, sTransType, sFromAccNo, nTxnRefNo, nAmount, sCurrency, sBankId, sProductType, sManagerId,
        sProductId, sGroupId, sMerchantId, sDateTime
    FROM tbl_BankRequest
    WHERE sStatus IN ('FAILED', 'INCOMPLETE') AND sDateTime >= @dtFrom AND sDateTime < @dtTo
        AND (@TransType = '' OR sTransType = @TransType)
        AND (@BankId = '' OR sBankId = @BankId)
        AND (@UserId = '' OR sFromCustId = @UserId)
    ORDER BY sDateTime, nTxnRefNo
END
GO
