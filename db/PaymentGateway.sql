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

-- Load Periodicity and Fund Withdrawal Auto Acceptance (frmLoadPeriodicity, frmPGFundWithdrawAutoAcceptance,
-- RMSComp.clsPGFundAllocation)

-- The gateway's periodicities per ODIN manager version. frmLoadPeriodicity deletes a version's rows and
-- bulk-copies the new ones (SqlBulkCopy: nPeriodicityId <- nPGPeriodicityId Int64, sPeriodicityName,
-- nMarketSegmentId Int32, sActive "1", sVersionNumber). -- shared with issue 8
CREATE TABLE tbl_PeriodicityMaster (
    nPeriodicityId BIGINT NOT NULL,
    sPeriodicityName VARCHAR(100) NOT NULL,
    nMarketSegmentId INT NOT NULL,
    sActive VARCHAR(1) NOT NULL DEFAULT ('1'),
    sVersionNumber VARCHAR(20) NOT NULL,
    PRIMARY KEY (sVersionNumber, nPeriodicityId)
)
GO

-- The local manager's (10.0.0.0) periodicities as a load from its database gives them.
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (1, 'NSE Cash Daily', 1, '1', '10.0.0.0')
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (2, 'NSE Cash Expiry', 1, '1', '10.0.0.0')
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (4, 'NSE F&O Daily', 2, '1', '10.0.0.0')
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (8, 'NSE F&O Expiry', 2, '1', '10.0.0.0')
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (16, 'BSE Cash Daily', 3, '1', '10.0.0.0')
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (32, 'BSE Cash Expiry', 3, '1', '10.0.0.0')
GO

-- Called after each version's periodicities are reloaded. The products' periodicity mappings are kept
-- by the PG Configuration screen; nothing in this database needs remapping here yet.
CREATE PROCEDURE stp_PGMapProductsForPeriodicities
    @sVersionNumber VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
END
GO

-- Product-wise cut-off for the automatic acceptance of fund withdrawals: a request of the product is
-- accepted once the time of day is past dtCutOffTime (only its hour and minute count).
CREATE TABLE tbl_FundWithdrawConfig (
    sProductId VARCHAR(10) NOT NULL PRIMARY KEY,
    sProductName VARCHAR(100) NOT NULL DEFAULT (''),
    dtCutOffTime DATETIME NULL
)
GO

INSERT INTO tbl_FundWithdrawConfig (sProductId, sProductName, dtCutOffTime) VALUES ('1', 'Equity', '1900-01-01 09:00:00')
INSERT INTO tbl_FundWithdrawConfig (sProductId, sProductName, dtCutOffTime) VALUES ('7', 'IPO', '1900-01-01 15:30:00')
INSERT INTO tbl_FundWithdrawConfig (sProductId, sProductName, dtCutOffTime) VALUES ('8', 'Mutual Fund', '1900-01-01 15:30:00')
GO

CREATE PROCEDURE stp_GetFundWithdrawConfig
AS
BEGIN
    SET NOCOUNT ON
    SELECT sProductId, sProductName, dtCutOffTime FROM tbl_FundWithdrawConfig ORDER BY sProductId
END
GO

-- Clients' fund withdrawal (payout) requests: sStatus P pending, A accepted (or another status the
-- caller sets). nAmount in rupees. -- shared with issue 6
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

-- clsPGFundAllocation.FundWithdrawal: the same call runs here and in the manager's database, each in
-- its own transaction. @nAmount comes in hundredths of a rupee.
CREATE PROCEDURE stp_PGInsertFundWithdrawalRequest
    @nFromProductId INT, @nToProductId INT, @sClientId VARCHAR(50), @nAmount DECIMAL(18, 2), @sTxnRefNo VARCHAR(50),
    @sRequestedBy VARCHAR(50), @sGroupId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, nFromProductId, nToProductId, nAmount, sStatus, dRequestDateTime, sRequestedBy)
    VALUES (@sTxnRefNo, @sClientId, @sGroupId, @nFromProductId, @nToProductId, @nAmount / 100.0, 'P', GETDATE(), @sRequestedBy)
END
GO

-- Requests made between two days (yyyyMMdd numbers), of one status ('' for all), of one client and
-- group ('' for all); a caller that is not an administrator (@bAdminUser 0) sees only @sClientId's.
CREATE PROCEDURE stp_PGGetFundsWithdrawalRequests
    @sClientId VARCHAR(50), @sGroupId VARCHAR(50), @nFromDate INT, @nToDate INT, @sStatus VARCHAR(1), @bAdminUser INT
AS
BEGIN
    SET NOCOUNT ON
    SELECT r.sTxnRefNo, r.sClientId, r.sGroupId, CONVERT(VARCHAR(10), r.nFromProductId) AS ProductCode,
        ISNULL(c.sProductName, '') AS Product, r.nAmount, r.sStatus, r.dRequestDateTime
    FROM tbl_PGFundWithdrawalRequest r
        LEFT JOIN tbl_FundWithdrawConfig c ON c.sProductId = CONVERT(VARCHAR(10), r.nFromProductId)
    WHERE CONVERT(INT, CONVERT(VARCHAR(8), r.dRequestDateTime, 112)) BETWEEN @nFromDate AND @nToDate
        AND (@sStatus = '' OR r.sStatus = @sStatus)
        AND (@sClientId = '' OR r.sClientId = @sClientId)
        AND (@sGroupId = '' OR r.sGroupId = @sGroupId)
        AND (@bAdminUser = 1 OR r.sClientId = @sClientId)
    ORDER BY r.dRequestDateTime, r.sTxnRefNo
END
GO

-- Sets the status of a pending request; raises an error when the client has no such pending request.
CREATE PROCEDURE stp_PGUpdateFundWithdrawalStatus
    @sClientId VARCHAR(50), @sTxnRefNo VARCHAR(50), @sStatus VARCHAR(1), @bAdminUser INT
AS
BEGIN
    SET NOCOUNT ON
    UPDATE tbl_PGFundWithdrawalRequest SET sStatus = @sStatus, dStatusDateTime = GETDATE(), nStatusByAdmin = @bAdminUser
    WHERE sTxnRefNo = @sTxnRefNo AND sClientId = @sClientId AND sStatus = 'P'
    IF @@ROWCOUNT = 0
        RAISERROR('No pending fund withdrawal request %s of client %s', 16, 1, @sTxnRefNo, @sClientId)
END
GO
