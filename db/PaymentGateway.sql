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

-- PG Update Transaction and PG Reconciliation (frmPGUpdateTransaction, frmPGReconcilation, and the
-- shared classes they drive: AllBankResponse, PGCommonMethods, PGDeposit). Tables marked
-- "shared with issue 6" (or 8) are also read by the PG views (or PG Config); their columns here are
-- the ones these screens need.

-- shared with issue 6 and issue 8: bank master. sInterfaceType EPI (name/value replies) or S2S (FCR
-- XML); bReconciliation marks the banks the reconciliation timer works on. The URLs point at the
-- local bank stand-in (stubs/BankHost); sReconciliationURL is the status service most banks use.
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

-- shared with issue 6: one row per payment, hold or release request sent to a bank. sFlag: N pending,
-- Y completed, I ignored, P waiting for the fund intimation answer.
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
    sFlag VARCHAR(1) NOT NULL DEFAULT ('N')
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

-- shared with issue 6: the update transaction log (written here, listed by PG Update Transaction Log).
-- sTransType FT, H or R.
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

-- shared with issue 8: the PG periodicities mapped to a product per manager version (sActive '1').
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

-- shared with issue 8: merchant and member credentials per bank and product (passwords encrypted
-- as the PG Config screen stores them; the hash keys as given by the bank).
CREATE TABLE tbl_BankProductMapping (
    sBankId VARCHAR(50) NOT NULL,
    sProductId VARCHAR(10) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sMemberId VARCHAR(50) NOT NULL DEFAULT (''),
    sMerchantId VARCHAR(50) NOT NULL DEFAULT (''),
    sMerchantName VARCHAR(100) NOT NULL DEFAULT (''),
    sActive VARCHAR(1) NOT NULL DEFAULT ('Y'),
    nBlockThirdParty INT NOT NULL DEFAULT (0),
    sMemberLoginId VARCHAR(100) NOT NULL DEFAULT (''),
    sMemberPassword VARCHAR(200) NOT NULL DEFAULT (''),
    sATOMRequestHASHKey VARCHAR(200) NOT NULL DEFAULT (''),
    sATOMResponseHASHKey VARCHAR(200) NOT NULL DEFAULT ('')
)
GO

-- shared with issue 6 and issue 8. No bank id: the banks (sBankId, sBankName) after a placeholder row.
-- A bank id: its addresses and settings.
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

-- shared with issue 6. No bank id: the active banks after a placeholder row (the bank lists). A bank
-- id: how its replies are read (AllBankResponse).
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

-- The banks the reconciliation timer works on, as one quoted list: 'HDFCS2S','ICI'.
CREATE PROCEDURE stp_GetReconcileBankDetails
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @sBanks VARCHAR(2000)
    DECLARE @sBankId VARCHAR(50)
    SET @sBanks = ''
    SET @sBankId = ''
    WHILE EXISTS (SELECT 1 FROM tbl_BankMaster WHERE bReconciliation = 1 AND sActive = 'Y' AND sBankId > @sBankId)
    BEGIN
        SELECT @sBankId = MIN(sBankId) FROM tbl_BankMaster WHERE bReconciliation = 1 AND sActive = 'Y' AND sBankId > @sBankId
        SET @sBanks = @sBanks + CASE WHEN @sBanks = '' THEN '' ELSE ',' END + '''' + @sBankId + ''''
    END
    SELECT @sBanks
END
GO

-- Pending transactions: FAILED when the bank has confirmed nothing yet, INCOMPLETE when it confirmed
-- the payment but the funds were not credited. A transaction drops out once flagged (Y, I, P) or
-- credited (a periodicity mapping or an allocation other than a release's withdrawal). Dates "MM/dd/yyyy" (whole days) or '' for all; '' for every type, bank and user; only
-- transactions at least @EligibleSeconds old. @Flag is not used.
CREATE PROCEDURE stp_GetPGIncompleteTransactions
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @Flag VARCHAR(10),
    @TransType VARCHAR(20),
    @BankId VARCHAR(50),
    @UserId VARCHAR(50),
    @EligibleSeconds INT
AS
BEGIN
    SET NOCOUNT ON
    SELECT r.sTransType, r.sFromCustId, r.nTxnRefNo, r.nAmount, r.sCurrency, r.sBankId, r.sProductType,
        CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_BankResponse s WHERE s.nTxnRefNo = r.nTxnRefNo AND s.nResponseStatus = 0)
            THEN 'INCOMPLETE' ELSE 'FAILED' END AS VARCHAR(10)) AS sStatus,
        CONVERT(VARCHAR(10), r.dtDateTime, 111) + ' ' + CONVERT(VARCHAR(8), r.dtDateTime, 108) AS sDateTime,
        r.sManagerId, r.sMerchantId, r.sFromAccNo, r.sAccCustId, r.sProductId, r.sGroupId, r.sSubMerchantId,
        r.sIOBTokenId, r.sBankRefNo
    FROM tbl_BankRequest r
    WHERE r.sFlag = 'N'
        AND NOT EXISTS (SELECT 1 FROM tbl_PGFundPeriodicityMapping m WHERE m.nTxnRefNo = r.nTxnRefNo)
        AND NOT EXISTS (SELECT 1 FROM tbl_PGFundAllocationRequest a WHERE a.nTxnRefNo = r.nTxnRefNo AND a.nTransactionType <> 2)
        AND (@FromDate = '' OR r.dtDateTime >= CONVERT(DATETIME, @FromDate, 101))
        AND (@ToDate = '' OR r.dtDateTime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate, 101)))
        AND (@TransType = '' OR r.sTransType = @TransType)
        AND (@BankId = '' OR r.sBankId = @BankId)
        AND (@UserId = '' OR r.sFromCustId = @UserId)
        AND DATEDIFF(SECOND, r.dtDateTime, GETDATE()) >= @EligibleSeconds
    ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO

-- One request (AllBankResponse; the Razorpay order id for the reconciliation). @sInterfaceType is not used.
CREATE PROCEDURE stp_GetBankRequestDetails
    @sBankId VARCHAR(50),
    @nTxnRefNo VARCHAR(50),
    @sInterfaceType VARCHAR(10) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT nTxnRefNo, sFromCustId, sMerchantId, sCurrency, nAmount,
        CONVERT(VARCHAR(10), dtDateTime, 111) + ' ' + CONVERT(VARCHAR(8), dtDateTime, 108) AS sDateTime,
        sFromAccNo, sProductId, sGroupId, sUPIID, sUPIOrderID, sToAccNo, sDescription
    FROM tbl_BankRequest WHERE sBankId = @sBankId AND nTxnRefNo = @nTxnRefNo
END
GO

-- The client (login id), product, amount and group of a transaction (shapes read by SendToManager
-- and AllBankResponse).
CREATE PROCEDURE stp_PGGetTransactionDetail
    @nTxnRefNo VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sProductId, sFromCustId AS sLoginId, nAmount, sGroupId FROM tbl_BankRequest WHERE nTxnRefNo = @nTxnRefNo
END
GO

CREATE PROCEDURE stp_GetTransactionDetail1
    @nTxnRefNo VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sGroupId, sProductId, sFromCustId AS sLoginId, nAmount FROM tbl_BankRequest WHERE nTxnRefNo = @nTxnRefNo
END
GO

CREATE PROCEDURE stp_GetManagerIPAndProductType
    @nTxnRefNo VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sManagerId, sProductType FROM tbl_BankRequest WHERE nTxnRefNo = @nTxnRefNo
END
GO

CREATE PROCEDURE stp_PGUpdateBankRequestFlag
    @nTxnRefNo VARCHAR(50),
    @sFlag VARCHAR(1)
AS
BEGIN
    UPDATE tbl_BankRequest SET sFlag = @sFlag WHERE nTxnRefNo = @nTxnRefNo
END
GO

CREATE PROCEDURE stp_InsertBankResponse
    @sInterfaceType VARCHAR(10),
    @nTxnRefNo VARCHAR(50),
    @nResponseStatus INT,
    @sFromCustId VARCHAR(50),
    @sToCustId VARCHAR(50),
    @sCurrency VARCHAR(10),
    @nOrderAmount DECIMAL(18,2),
    @nPGCharge DECIMAL(18,2),
    @sSuccessFlag VARCHAR(1),
    @sFailureFlag VARCHAR(1),
    @sDateTime VARCHAR(30),
    @sBankRefNo VARCHAR(100),
    @sResponseDescription VARCHAR(500),
    @sBankId VARCHAR(50),
    @sFromAccNo VARCHAR(50),
    @sGroupId VARCHAR(50),
    @sINBRefNo VARCHAR(100) = ''
AS
BEGIN
    INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sToCustId, sCurrency, nOrderAmount,
        nPGCharge, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo)
    VALUES (@sInterfaceType, @nTxnRefNo, @nResponseStatus, @sFromCustId, @sToCustId, @sCurrency, @nOrderAmount,
        @nPGCharge, @sSuccessFlag, @sFailureFlag, @sDateTime, @sBankRefNo, @sResponseDescription, @sBankId, @sFromAccNo, @sGroupId, @sINBRefNo)
END
GO

-- shared with issue 6. The screens pass the type as FT, H or R; AllBankResponse passes no type, which
-- is then taken from the request.
CREATE PROCEDURE stp_InsertPGTransactionUpdateLog
    @sUserId VARCHAR(50),
    @nTxnRefNo VARCHAR(50),
    @nAmount DECIMAL(18,2),
    @sCurrency VARCHAR(10),
    @sBankId VARCHAR(50),
    @sManagerId VARCHAR(50),
    @sProduct VARCHAR(50),
    @sPID VARCHAR(50),
    @sErrorMsg VARCHAR(1000),
    @sStatus VARCHAR(1),
    @sTransType VARCHAR(5) = NULL
AS
BEGIN
    IF @sTransType IS NULL
        SELECT @sTransType = CASE sTransType WHEN 'HOLD' THEN 'H' WHEN 'RELEASE' THEN 'R' ELSE 'FT' END
        FROM tbl_BankRequest WHERE nTxnRefNo = @nTxnRefNo
    INSERT INTO tbl_PGTransactionUpdateLog (sUserId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType)
    VALUES (@sUserId, @nTxnRefNo, @nAmount, @sCurrency, @sBankId, @sManagerId, @sProduct, @sPID, @sErrorMsg, @sStatus, ISNULL(@sTransType, ''))
END
GO

-- shared with issue 8. @sFlag '1' lists the active periodicities only, '-1' all of them.
CREATE PROCEDURE stp_GetMappedPGPeriodicity
    @sProductId VARCHAR(10),
    @sFlag VARCHAR(2),
    @sManagerVersion VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT nPGPeriodicityId, sPGPeriodicityName, sActive FROM tbl_PGProductPeriodicity
    WHERE sProductId = @sProductId AND sManagerVersion = @sManagerVersion AND (@sFlag = '-1' OR sActive = '1')
    ORDER BY nPGPeriodicityId
END
GO

CREATE PROCEDURE stp_PGInsertFundPeriodicityMapping
    @sProductId VARCHAR(10),
    @nPGPeriodicityId BIGINT,
    @sDealerId VARCHAR(50),
    @sGroupId VARCHAR(50),
    @nCashCollateral BIGINT,
    @nTxnRefNo VARCHAR(50),
    @sFlag VARCHAR(1),
    @sEnteredBy VARCHAR(50),
    @sManagerVersion VARCHAR(20)
AS
BEGIN
    INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sFlag, sEnteredBy, sManagerVersion)
    VALUES (@sProductId, @nPGPeriodicityId, @sDealerId, @sGroupId, @nCashCollateral, @nTxnRefNo, @sFlag, @sEnteredBy, @sManagerVersion)
END
GO

CREATE PROCEDURE stp_PGInsertFundAllocationRequest
    @nTransactionType INT,
    @sAccountId VARCHAR(50),
    @nAmount DECIMAL(18,2),
    @nTxnRefNo VARCHAR(50),
    @sSource VARCHAR(10),
    @sEnteredBy VARCHAR(50),
    @sGroupId VARCHAR(50)
AS
BEGIN
    INSERT INTO tbl_PGFundAllocationRequest (nTransactionType, sAccountId, nAmount, nTxnRefNo, sSource, sEnteredBy, sGroupId)
    VALUES (@nTransactionType, @sAccountId, @nAmount, @nTxnRefNo, @sSource, @sEnteredBy, @sGroupId)
END
GO

-- Rollback: the transaction's fund allocation and periodicity mappings.
CREATE PROCEDURE stp_PGDeleteFundAllocation
    @nTxnRefNo VARCHAR(50)
AS
BEGIN
    DELETE FROM tbl_PGFundAllocationRequest WHERE nTxnRefNo = @nTxnRefNo
    DELETE FROM tbl_PGFundPeriodicityMapping WHERE nTxnRefNo = @nTxnRefNo
END
GO

-- shared with issue 8. The member's login and password for a bank and product (@sGroupId only when
-- XPLAZA is on).
CREATE PROCEDURE stp_GetBankMerchantAndGroupId
    @sBankId VARCHAR(50),
    @sProductId VARCHAR(10),
    @sGroupId VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT sMemberLoginId, sMemberPassword, sMerchantId, sGroupId FROM tbl_BankProductMapping
    WHERE sBankId = @sBankId AND sProductId = @sProductId AND (@sGroupId = '' OR sGroupId = @sGroupId) AND sActive = 'Y'
END
GO

-- shared with issue 8. A bank and product's merchant settings and keys (@sMemberId only when XPLAZA is on).
CREATE PROCEDURE stp_GetBankProductMappingDetails
    @sBankId VARCHAR(50),
    @sProductId VARCHAR(10),
    @sMemberId VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT sMerchantId, sMerchantName, sActive, nBlockThirdParty, sMemberLoginId, sMemberPassword, sATOMRequestHASHKey, sATOMResponseHASHKey
    FROM tbl_BankProductMapping WHERE sBankId = @sBankId AND sProductId = @sProductId AND (@sMemberId = '' OR sMemberId = @sMemberId)
END
GO

-- The banks PG Reconciliation asks for a transaction's status, at their status services on the local
-- bank stand-in (Razorpay's API address is the Razorpay SDK's setting).
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('ICI', 'ICICI Bank', 'http://127.0.0.1:8089/pay/ici', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/ici')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('ATOMPG', 'ATOM Payment Gateway', 'http://127.0.0.1:8089/pay/atom', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/atom')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('CBIHOLD', 'Central Bank of India Lien', 'http://127.0.0.1:8089/pay/cbi', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/cbi')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('TechView1', 'TechProcess', 'http://127.0.0.1:8089/pay/tpsl', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/tpsl')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('CITI', 'Citibank', 'http://127.0.0.1:8089/pay/citi', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/citi')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('YES', 'YES Bank', 'http://127.0.0.1:8089/pay/yes', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/yes')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('TMB', 'Tamilnad Mercantile Bank', 'http://127.0.0.1:8089/pay/tmb', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/tmb')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('KOTAK', 'Kotak Mahindra Bank', 'http://127.0.0.1:8089/pay/kotak', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/kotak')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('UPIHDFC', 'HDFC Bank UPI', 'http://127.0.0.1:8089/pay/upihdfc', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/upihdfc')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('FED', 'Federal Bank', 'http://127.0.0.1:8089/pay/fed', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/fed')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('RAZORPAY', 'Razorpay', 'http://127.0.0.1:8089/razorpay/', 'http://127.0.0.1/pg/response', 1, '')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('PNBDIRECT', 'Punjab National Bank', 'http://127.0.0.1:8089/pay/pnb', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/pnb')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('PAYTM', 'Paytm', 'http://127.0.0.1:8089/pay/paytm', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/paytm')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('PAYU', 'PayU', 'http://127.0.0.1:8089/pay/payu', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/payu')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('IOB', 'Indian Overseas Bank', 'http://127.0.0.1:8089/pay/iob', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/iob')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('UTI', 'Axis Bank', 'http://127.0.0.1:8089/pay/axis', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/axis')
GO

-- The local merchant's credentials with the banks that need them for a status request (product 1).
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sMemberLoginId) VALUES ('ATOMPG', '1', 'MER1', 'Local merchant', 'ATOMMER1')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sMemberLoginId, sMemberPassword) VALUES ('TechView1', '1', 'MER1', 'Local merchant', 'TPSLUSER', 'oawQPCVZk96RmQXcH9fMjA==')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sATOMRequestHASHKey, sATOMResponseHASHKey) VALUES ('UPIHDFC', '1', 'MER1', 'Local merchant', 'localupihdfcreq1', 'localupihdfcres1')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sMemberLoginId, sMemberPassword) VALUES ('RAZORPAY', '1', 'MER1', 'Local merchant', 'rzp_test_local', '2Jpo8/G9dM3hRsdj8uSCITu68/jMqgPe')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sMemberPassword) VALUES ('PAYTM', '1', 'MER1', 'Local merchant', 'nBem4BhRIIYuquA0xh0LNqcWnYCdKJHc')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sMemberLoginId, sATOMRequestHASHKey) VALUES ('PAYU', '1', 'MER1', 'Local merchant', 'PAYUKEY1', 'localpayusalt001')
GO

-- CITI: the trace number sent with the request, kept as the request's bank reference.
CREATE PROCEDURE stp_PGFetchCITITraceNumber
    @nTxnRefNo VARCHAR(50),
    @sBankId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sBankRefNo FROM tbl_BankRequest WHERE nTxnRefNo = @nTxnRefNo AND sBankId = @sBankId
END
GO

-- CBI lien: the bank's internet banking reference of the client's latest request that day ("MM/dd/yyyy").
CREATE PROCEDURE stp_PGGetINBRefNo
    @sClientId VARCHAR(50),
    @sGroupId VARCHAR(50),
    @sBankId VARCHAR(50),
    @sDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT TOP 1 sBankRefNo FROM tbl_BankRequest
    WHERE sFromCustId = @sClientId AND sGroupId = @sGroupId AND sBankId = @sBankId AND CONVERT(VARCHAR(10), dtDateTime, 101) = @sDate
    ORDER BY dtDateTime DESC
END
GO
