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

-- S2S Release Transfer (frmReleaseTransfer)
-- Reference numbers by kind: stp_getuniqueidtemp 9 gives the next TXNREFNO of a release request.
CREATE TABLE tbl_UniqueIdTemp (
    nIdType INT NOT NULL PRIMARY KEY,
    nLastId BIGINT NOT NULL DEFAULT (0)
)
GO

INSERT INTO tbl_UniqueIdTemp (nIdType, nLastId) VALUES (9, 700000000)
GO

-- The broker's (merchant's) bank account per exchange: the TO side of a release transfer.
CREATE TABLE tbl_MerchantAccountDetails (
    sMerchantId VARCHAR(50) NOT NULL,
    sExchange VARCHAR(50) NOT NULL,
    sAccountId VARCHAR(50) NOT NULL DEFAULT (''),
    sAccountNo VARCHAR(50) NOT NULL DEFAULT (''),
    PRIMARY KEY (sMerchantId, sExchange)
)
GO

INSERT INTO tbl_MerchantAccountDetails (sMerchantId, sExchange, sAccountId, sAccountNo) VALUES ('MERCHANT1', 'NSE', 'BRKCUST01', '50100000000001')
GO

-- The client's bank customer id and account: the FROM side (and the held account).
CREATE TABLE tbl_CustomerAccountDetails (
    sClientId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL,
    sCustomerId VARCHAR(50) NOT NULL DEFAULT (''),
    sAccountNo VARCHAR(50) NOT NULL DEFAULT (''),
    PRIMARY KEY (sClientId, sGroupId)
)
GO

INSERT INTO tbl_CustomerAccountDetails (sClientId, sGroupId, sCustomerId, sAccountNo) VALUES ('CLIENT1', 'GRP1', 'CUST0001', '50100000001234')
GO

-- One row per request sent to the bank (7005 transfer, 7003 hold release).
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

-- One row per bank answer; nTxnRefNo is that of the request it answers.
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

CREATE PROCEDURE stp_getuniqueidtemp
    @nIdType INT
AS
BEGIN
    SET NOCOUNT ON
    IF NOT EXISTS (SELECT 1 FROM tbl_UniqueIdTemp WHERE nIdType = @nIdType)
        INSERT INTO tbl_UniqueIdTemp (nIdType, nLastId) VALUES (@nIdType, 0)
    UPDATE tbl_UniqueIdTemp SET nLastId = nLastId + 1 WHERE nIdType = @nIdType
    SELECT nLastId FROM tbl_UniqueIdTemp WHERE nIdType = @nIdType
END
GO

CREATE PROCEDURE stp_GetBrokerAccountDetails
    @sMerchantId VARCHAR(50),
    @sExchange VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sAccountId, sAccountNo FROM tbl_MerchantAccountDetails
    WHERE sMerchantId = @sMerchantId AND sExchange = @sExchange
END
GO

CREATE PROCEDURE stp_GetCustomerDetails
    @sClientId VARCHAR(50),
    @sGroupId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sCustomerId, sAccountNo FROM tbl_CustomerAccountDetails
    WHERE sClientId = @sClientId AND sGroupId = @sGroupId
END
GO

CREATE PROCEDURE stp_InsertReleaseRequest
    @sInterfaceType VARCHAR(10),
    @sAppId VARCHAR(10),
    @sTransactionId VARCHAR(10),
    @sAgencyId VARCHAR(50),
    @nTxnRefNo BIGINT,
    @sFromCustId VARCHAR(50),
    @sFromAccNo VARCHAR(50),
    @sToCustId VARCHAR(50),
    @sToAccNo VARCHAR(50),
    @sDescription VARCHAR(100),
    @nAmount DECIMAL(18,2),
    @sCurrency VARCHAR(10),
    @sBankId VARCHAR(20),
    @nServiceCharge DECIMAL(18,2),
    @sExchange VARCHAR(50)
AS
BEGIN
    INSERT INTO tbl_ReleaseRequest (sInterfaceType, sAppId, sTransactionId, sAgencyId, nTxnRefNo, sFromCustId, sFromAccNo,
        sToCustId, sToAccNo, sDescription, nAmount, sCurrency, sBankId, nServiceCharge, sExchange)
    VALUES (@sInterfaceType, @sAppId, @sTransactionId, @sAgencyId, @nTxnRefNo, @sFromCustId, @sFromAccNo,
        @sToCustId, @sToAccNo, @sDescription, @nAmount, @sCurrency, @sBankId, @nServiceCharge, @sExchange)
END
GO

-- The caller sends no TXNREFNO with the answer: it is that of the latest request between the same
-- customers that has no answer yet (the screen records each answer right after its request).
CREATE PROCEDURE stp_InsertReleaseResponse
    @sBankId VARCHAR(20),
    @sInterfaceType VARCHAR(10),
    @sBankRefNo VARCHAR(50),
    @nResponseCode INT,
    @sResponseMsg VARCHAR(500),
    @sFromCustId VARCHAR(50),
    @sToCustId VARCHAR(50),
    @nAmount DECIMAL(18,2),
    @sCurrency VARCHAR(10),
    @sGroupId VARCHAR(50)
AS
BEGIN
    DECLARE @nTxnRefNo BIGINT
    SELECT @nTxnRefNo = nTxnRefNo FROM tbl_ReleaseRequest
    WHERE nReleaseRequestId = (SELECT MAX(q.nReleaseRequestId) FROM tbl_ReleaseRequest q
        WHERE q.sFromCustId = @sFromCustId AND q.sToCustId = @sToCustId
        AND NOT EXISTS (SELECT 1 FROM tbl_ReleaseResponse r WHERE r.nTxnRefNo = q.nTxnRefNo))
    INSERT INTO tbl_ReleaseResponse (nTxnRefNo, sBankId, sInterfaceType, sBankRefNo, nResponseCode, sResponseMsg,
        sFromCustId, sToCustId, nAmount, sCurrency, sGroupId)
    VALUES (@nTxnRefNo, @sBankId, @sInterfaceType, @sBankRefNo, @nResponseCode, @sResponseMsg,
        @sFromCustId, @sToCustId, @nAmount, @sCurrency, @sGroupId)
END
GO
