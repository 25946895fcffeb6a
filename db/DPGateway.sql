-- DPGateway database (DPGATEWAY_CONN_STRING): tables and stored procedures called by PGAdmin's DP screens.

-- DP Update Transaction (frmDPUpdateTransaction, AllDPResponse, clsDPOMSRequest, clsDPResponse)
-- Tables marked "shared with issue 9" are also defined, from the DP views' callers, in issue 9's
-- section (DP master, DP transactions, update log): the lead keeps one definition of each.

-- shared with issue 9: DP master. Columns read here: sDPBankId, sDPBankName (stp_GetActiveDPDetails,
-- a '-' row first), sDPBankURL (base URL of the HDFC AddHolding/ReleaseHolding calls), sRelationId.
CREATE TABLE tbl_DPDetails (
    sDPBankId VARCHAR(20) NOT NULL PRIMARY KEY,
    sDPBankName VARCHAR(100) NOT NULL DEFAULT (''),
    sDPBankURL VARCHAR(500) NOT NULL DEFAULT (''),
    sRelationId VARCHAR(50) NOT NULL DEFAULT (''),
    sActive VARCHAR(1) NOT NULL DEFAULT ('1')
)
GO

-- HDFC's DP host is the bank stand-in (stubs/BankHost, GET /hdfcdp/AddHolding and /ReleaseHolding).
INSERT INTO tbl_DPDetails (sDPBankId, sDPBankName, sDPBankURL, sRelationId, sActive)
VALUES ('HDFC', 'HDFC Bank DP', 'http://127.0.0.1:8089/hdfcdp', 'REL001', '1')
GO

-- shared with issue 9: DP master.
CREATE PROCEDURE stp_GetActiveDPDetails
AS
BEGIN
    SET NOCOUNT ON
    SELECT '-' AS sDPBankId, '-' AS sDPBankName, 0 AS nOrder
    UNION ALL
    SELECT sDPBankId, sDPBankName, 1 FROM tbl_DPDetails WHERE sActive = '1'
    ORDER BY nOrder, sDPBankName
END
GO

-- shared with issue 9: DP master (issue 9's callers also call it with no argument for the list).
CREATE PROCEDURE stp_GetDPDetails
    @sDPBankId VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT sDPBankId, sDPBankName, sDPBankURL, sRelationId, sActive FROM tbl_DPDetails WHERE sDPBankId = @sDPBankId
END
GO

-- shared with issue 9: DP transactions. One row per ISIN of a hold ('H') or release ('R') request
-- that the DP gateway sent to a DP. nResponseCode is the DP's answer (NULL: none yet, 0: done, else
-- failed); sResponseStatus 'N' while the transaction is open, 'Y' when settled (release confirmed,
-- or the manager told), 'I' when ignored. sDPTxnRefNo is numeric: the manager message carries it
-- as an Int64.
CREATE TABLE tbl_DPTransaction (
    nTransactionId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sDPTxnRefNo VARCHAR(20) NOT NULL,
    cTransType CHAR(1) NOT NULL,
    sUserId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sDealerCode VARCHAR(20) NOT NULL DEFAULT (''),
    sManagerId VARCHAR(50) NOT NULL DEFAULT (''),
    sBrokerId VARCHAR(20) NOT NULL DEFAULT (''),
    sExchange VARCHAR(10) NOT NULL DEFAULT (''),
    sDPBankId VARCHAR(20) NOT NULL,
    sDPClientId VARCHAR(20) NOT NULL DEFAULT (''),
    sDPBeneficiaryId VARCHAR(20) NOT NULL DEFAULT (''),
    sScripName VARCHAR(100) NOT NULL DEFAULT (''),
    sISINNo VARCHAR(12) NOT NULL,
    nQuantity INT NOT NULL,
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE()),
    sInitiatedBy VARCHAR(50) NOT NULL DEFAULT (''),
    sDPBankRefNo VARCHAR(50) NOT NULL DEFAULT (''),
    nResponseCode INT NULL,
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    sResponseStatus CHAR(1) NOT NULL DEFAULT ('N')
)
GO

-- The DP's answers, as recorded by PGAdmin (the form: message value 3/4; AllDPResponse: 1/2 and
-- the DP's own response code).
CREATE TABLE tbl_DPBankResponse (
    nResponseId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sAppId VARCHAR(50) NOT NULL DEFAULT (''),
    sMessageType VARCHAR(10) NOT NULL DEFAULT (''),
    sDPTxnRefNo VARCHAR(20) NOT NULL,
    sUserId VARCHAR(50) NOT NULL DEFAULT (''),
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sExchange VARCHAR(10) NOT NULL DEFAULT (''),
    sDPBankId VARCHAR(20) NOT NULL DEFAULT (''),
    sDPClientId VARCHAR(20) NOT NULL DEFAULT (''),
    sDPBeneficiaryId VARCHAR(20) NOT NULL DEFAULT (''),
    sISINNo VARCHAR(12) NOT NULL,
    nQuantity INT NOT NULL,
    sBankRefNo VARCHAR(50) NOT NULL DEFAULT (''),
    nResponseCode INT NOT NULL,
    sResponseMsg VARCHAR(200) NOT NULL DEFAULT (''),
    sRespCode VARCHAR(20) NOT NULL DEFAULT (''),
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- Shares held for each client at its DP, per ISIN.
CREATE TABLE tbl_DPHoldingView (
    sUserId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL,
    sDPBankId VARCHAR(20) NOT NULL,
    sDPClientId VARCHAR(20) NOT NULL,
    sDPBeneficiaryId VARCHAR(20) NOT NULL,
    sISINNo VARCHAR(12) NOT NULL,
    nQuantity INT NOT NULL DEFAULT (0),
    dtUpdatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- shared with issue 9: update log (written here, read by frmDPUpdateTransactionLog through
-- stp_GetUpdateTransactionLogs). cStatus 'S'/'F', cTransType 'H'/'R'/' '.
CREATE TABLE tbl_DPTransactionUpdateLog (
    nLogId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sUserId VARCHAR(50) NOT NULL DEFAULT (''),
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sScripName VARCHAR(100) NOT NULL DEFAULT (''),
    sISINNo VARCHAR(12) NOT NULL DEFAULT (''),
    nQuantity INT NOT NULL DEFAULT (0),
    sDPBeneficiaryId VARCHAR(20) NOT NULL DEFAULT (''),
    sErrorMsg VARCHAR(500) NOT NULL DEFAULT (''),
    cStatus CHAR(1) NOT NULL,
    cTransType CHAR(1) NOT NULL DEFAULT (' '),
    sDPBankId VARCHAR(20) NOT NULL DEFAULT (''),
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- Allocation/deallocation messages sent to the ODIN manager (clsDPOMSRequest).
CREATE TABLE tbl_DPOMSRequest (
    nRequestId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sDPTxnRefNo VARCHAR(20) NOT NULL,
    sDealerId VARCHAR(50) NOT NULL DEFAULT (''),
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sDealerCode VARCHAR(20) NOT NULL DEFAULT (''),
    sMGRDealerId VARCHAR(50) NOT NULL DEFAULT (''),
    sManagerId VARCHAR(50) NOT NULL DEFAULT (''),
    sExchange VARCHAR(10) NOT NULL DEFAULT (''),
    sDPBankId VARCHAR(20) NOT NULL DEFAULT (''),
    sDPBeneficiaryId VARCHAR(20) NOT NULL DEFAULT (''),
    sISINNo VARCHAR(12) NOT NULL,
    nIncrementalQty INT NOT NULL,
    nCollateralQty INT NOT NULL DEFAULT (0),
    nCollateralPrice FLOAT NOT NULL DEFAULT (0),
    nHaircutPercentage INT NOT NULL DEFAULT (0),
    nDPMessageCode INT NOT NULL,
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- Open transactions for frmDPUpdateTransaction. Dates come as 'MM/dd/yyyy hh:mm:ss tt' text or ''
-- (no limit); @DateMode 'N' compares calendar days, 'T' the time too. @TransType 'H', 'R' or ''.
-- @DPBankId and @UserId come with a leading space; a bank of '-' or '' and an empty user mean all.
-- A transaction the DP did (code 0) is INCOMPLETE; one it refused or never answered is FAILED.
CREATE PROCEDURE stp_GetDPIncompleteTransactions
    @FromDate VARCHAR(30), @ToDate VARCHAR(30), @DateMode CHAR(1), @TransType VARCHAR(1),
    @DPBankId VARCHAR(21), @UserId VARCHAR(51)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME, @sBank VARCHAR(20), @sUser VARCHAR(50)
    SET @sBank = LTRIM(RTRIM(@DPBankId))
    SET @sUser = LTRIM(RTRIM(@UserId))
    IF LTRIM(RTRIM(@FromDate)) = ''
        SET @dtFrom = CONVERT(DATETIME, '19000101')
    ELSE IF @DateMode = 'T'
        SET @dtFrom = CONVERT(DATETIME, @FromDate)
    ELSE
        SET @dtFrom = CONVERT(DATE, @FromDate)
    IF LTRIM(RTRIM(@ToDate)) = ''
        SET @dtTo = CONVERT(DATETIME, '99991231')
    ELSE IF @DateMode = 'T'
        SET @dtTo = DATEADD(SECOND, 1, CONVERT(DATETIME, @ToDate))
    ELSE
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @ToDate))

    SELECT CASE WHEN cTransType = 'R' THEN 'RELEASE' ELSE 'HOLD' END AS TransType,
        sUserId, sGroupId, sScripName AS sScripname, sISINNo, nQuantity,
        CASE WHEN nResponseCode = 0 THEN 'INCOMPLETE' ELSE 'FAILED' END AS sStatus,
        sDescription, dtDateTime, sDPTxnRefNo, sDealerCode,
        sDPBeneficiaryId + sDPClientId AS sDPClientBeneficiaryId, sDPClientId, sDPBankId, sBrokerId,
        sExchange, sManagerId, sDPBeneficiaryId
    FROM tbl_DPTransaction
    WHERE sResponseStatus = 'N'
        AND dtDateTime >= @dtFrom AND dtDateTime < @dtTo
        AND (@TransType = '' OR cTransType = @TransType)
        AND (@sBank = '' OR @sBank = '-' OR sDPBankId = @sBank)
        AND (@sUser = '' OR sUserId = @sUser)
    ORDER BY dtDateTime, nTransactionId
END
GO

-- Adds @nQuantity (negative for a release) to the client's holding of the ISIN at its DP.
CREATE PROCEDURE stp_UpdateHoldingView
    @sUserId VARCHAR(50), @sGroupId VARCHAR(50), @sDPBankId VARCHAR(20), @sDPClientId VARCHAR(20),
    @sDPBeneficiaryId VARCHAR(20), @sISINNo VARCHAR(12), @nQuantity INT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM tbl_DPHoldingView WHERE sUserId = @sUserId AND sGroupId = @sGroupId AND sDPBankId = @sDPBankId
            AND sDPClientId = @sDPClientId AND sISINNo = @sISINNo)
        UPDATE tbl_DPHoldingView SET nQuantity = nQuantity + @nQuantity, sDPBeneficiaryId = @sDPBeneficiaryId, dtUpdatedOn = GETDATE()
        WHERE sUserId = @sUserId AND sGroupId = @sGroupId AND sDPBankId = @sDPBankId AND sDPClientId = @sDPClientId AND sISINNo = @sISINNo
    ELSE
        INSERT INTO tbl_DPHoldingView (sUserId, sGroupId, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity)
        VALUES (@sUserId, @sGroupId, @sDPBankId, @sDPClientId, @sDPBeneficiaryId, @sISINNo, @nQuantity)
END
GO

-- Records the DP's answer and keeps it on the transaction (the form passes 14 values, AllDPResponse
-- 15 with the DP's own response code last).
CREATE PROCEDURE stp_InsertDPBankResponse
    @sAppId VARCHAR(50), @sMessageType VARCHAR(10), @sDPTxnRefNo VARCHAR(20), @sUserId VARCHAR(50), @sGroupId VARCHAR(50),
    @sExchange VARCHAR(10), @sDPBankId VARCHAR(20), @sDPClientId VARCHAR(20), @sDPBeneficiaryId VARCHAR(20),
    @sISINNo VARCHAR(12), @nQuantity INT, @sBankRefNo VARCHAR(50), @nResponseCode INT, @sResponseMsg VARCHAR(200),
    @sRespCode VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO tbl_DPBankResponse (sAppId, sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId,
        sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode)
    VALUES (@sAppId, @sMessageType, @sDPTxnRefNo, @sUserId, @sGroupId, @sExchange, @sDPBankId, @sDPClientId,
        @sDPBeneficiaryId, @sISINNo, @nQuantity, @sBankRefNo, @nResponseCode, @sResponseMsg, @sRespCode)
    UPDATE tbl_DPTransaction SET nResponseCode = @nResponseCode, sDPBankRefNo = @sBankRefNo, sDescription = @sResponseMsg
    WHERE sDPTxnRefNo = @sDPTxnRefNo AND sISINNo = @sISINNo
END
GO

CREATE PROCEDURE stp_GetDPOMSDetails
    @sDPTxnRefNo VARCHAR(20), @sISINNo VARCHAR(12)
AS
BEGIN
    SET NOCOUNT ON
    SELECT TOP 1 sManagerId, sDealerCode FROM tbl_DPTransaction
    WHERE sDPTxnRefNo = @sDPTxnRefNo AND sISINNo = @sISINNo ORDER BY nTransactionId DESC
END
GO

CREATE PROCEDURE stp_DPInsertTransactionUpdateLog
    @sUserId VARCHAR(50), @sGroupId VARCHAR(50), @sScripName VARCHAR(100), @sISINNo VARCHAR(12), @nQuantity INT,
    @sDPBeneficiaryId VARCHAR(20), @sErrorMsg VARCHAR(500), @cStatus CHAR(1), @cTransType CHAR(1), @sDPBankId VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO tbl_DPTransactionUpdateLog (sUserId, sGroupId, sScripName, sISINNo, nQuantity, sDPBeneficiaryId, sErrorMsg,
        cStatus, cTransType, sDPBankId)
    VALUES (@sUserId, @sGroupId, @sScripName, @sISINNo, @nQuantity, @sDPBeneficiaryId, @sErrorMsg, @cStatus, @cTransType, @sDPBankId)
END
GO

-- 'Y' after a confirmed release, 'I' when the operator ignores the transaction.
CREATE PROCEDURE stp_DPUpdateResponseStatus
    @sUserId VARCHAR(50), @sGroupId VARCHAR(50), @sISINNo VARCHAR(12), @sDPTxnRefNo VARCHAR(20), @sFlag CHAR(1)
AS
BEGIN
    SET NOCOUNT ON
    UPDATE tbl_DPTransaction SET sResponseStatus = @sFlag
    WHERE sUserId = @sUserId AND sGroupId = @sGroupId AND sISINNo = @sISINNo AND sDPTxnRefNo = @sDPTxnRefNo
END
GO

-- Records a message sent to the manager. Every message PGAdmin sends settles the transaction: the
-- allocation after a completed hold, or after a refused release and a rollback (the manager gets
-- the shares back).
CREATE PROCEDURE stp_InsertDPOMSRequest
    @sDPTxnRefNo VARCHAR(20), @sDealerId VARCHAR(50), @sGroupId VARCHAR(50), @sDealerCode VARCHAR(20), @sMGRDealerId VARCHAR(50),
    @sManagerId VARCHAR(50), @sExchange VARCHAR(10), @sDPBankId VARCHAR(20), @sDPBeneficiaryId VARCHAR(20), @sISINNo VARCHAR(12),
    @nIncrementalQty INT, @nCollateralQty INT, @nCollateralPrice FLOAT, @nHaircutPercentage INT, @nDPMessageCode INT,
    @sDescription VARCHAR(200)
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO tbl_DPOMSRequest (sDPTxnRefNo, sDealerId, sGroupId, sDealerCode, sMGRDealerId, sManagerId, sExchange, sDPBankId,
        sDPBeneficiaryId, sISINNo, nIncrementalQty, nCollateralQty, nCollateralPrice, nHaircutPercentage, nDPMessageCode, sDescription)
    VALUES (@sDPTxnRefNo, @sDealerId, @sGroupId, @sDealerCode, @sMGRDealerId, @sManagerId, @sExchange, @sDPBankId,
        @sDPBeneficiaryId, @sISINNo, @nIncrementalQty, @nCollateralQty, @nCollateralPrice, @nHaircutPercentage, @nDPMessageCode, @sDescription)
    UPDATE tbl_DPTransaction SET sResponseStatus = 'Y' WHERE sDPTxnRefNo = @sDPTxnRefNo AND sISINNo = @sISINNo
END
GO

-- The user a DP client belongs to (clsDPResponse.SetDPUserDetails), from its latest transaction.
CREATE PROCEDURE stp_GetDPUserDetails
    @sDPClientId VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT TOP 1 sUserId, sGroupId FROM tbl_DPTransaction WHERE sDPClientId = @sDPClientId ORDER BY dtDateTime DESC, nTransactionId DESC
END
GO
