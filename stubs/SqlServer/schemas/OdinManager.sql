-- Stand-in schema of an ODIN manager's database (another system's; its real schema is not part of
-- PGAdmin): only what PGAdmin reads and writes there. Created by the SQL Server stand-in on the
-- first login to the database OdinManager.

CREATE PROCEDURE stp_GetUserManagerVersion
AS
BEGIN
    SET NOCOUNT ON
    SELECT '10.0.0.0'
END
GO

-- DP Update Transaction (frmDPUpdateTransaction, AllDPResponse): the manager's DP gateway clients.
-- nBeneficiaryAccountNumber is the client's 8-digit account (client id) at its DP, sDPId the DP's
-- 8-character id; the DP's client key (CLIKEY) is the two together.
CREATE TABLE tbl_DPGatewayClients (
    sClientId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL,
    sDPId VARCHAR(8) NOT NULL DEFAULT (''),
    nBeneficiaryAccountNumber BIGINT NOT NULL
)
GO

INSERT INTO tbl_DPGatewayClients (sClientId, sGroupId, sDPId, nBeneficiaryAccountNumber) VALUES ('CLIENT1', 'GRP1', 'IN301549', 10000001)
GO

-- By account number when one is given, else by user and group.
CREATE PROCEDURE stp_GetODINDPGatewayDetails
    @sBeneficiaryAccountNumber VARCHAR(20), @sClientId VARCHAR(50), @sGroupId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    IF LTRIM(RTRIM(@sBeneficiaryAccountNumber)) <> ''
        SELECT nBeneficiaryAccountNumber, sClientId, sGroupId, sDPId FROM tbl_DPGatewayClients
        WHERE nBeneficiaryAccountNumber = CONVERT(BIGINT, @sBeneficiaryAccountNumber)
    ELSE
        SELECT nBeneficiaryAccountNumber, sClientId, sGroupId, sDPId FROM tbl_DPGatewayClients
        WHERE sClientId = @sClientId AND sGroupId = @sGroupId
END
GO

-- Load Periodicity (frmLoadPeriodicity) and fund withdrawal (RMSComp.clsPGFundAllocation.FundWithdrawal)

-- Each market segment's daily and expiry periodicity (bit values; 4095 combines twelve of them).
CREATE TABLE tbl_MarketSegmentPeriodicity (
    nMarketSegmentId INT NOT NULL PRIMARY KEY,
    sMarketSegment VARCHAR(50) NOT NULL,
    nDailyPeriodicity BIGINT NOT NULL,
    nExpiryPeriodicity BIGINT NOT NULL
)
GO

INSERT INTO tbl_MarketSegmentPeriodicity (nMarketSegmentId, sMarketSegment, nDailyPeriodicity, nExpiryPeriodicity) VALUES (1, 'NSE Cash', 1, 2)
INSERT INTO tbl_MarketSegmentPeriodicity (nMarketSegmentId, sMarketSegment, nDailyPeriodicity, nExpiryPeriodicity) VALUES (2, 'NSE F&O', 4, 8)
INSERT INTO tbl_MarketSegmentPeriodicity (nMarketSegmentId, sMarketSegment, nDailyPeriodicity, nExpiryPeriodicity) VALUES (3, 'BSE Cash', 16, 32)
GO

CREATE PROCEDURE stp_GetDynamicPeriodicities
AS
BEGIN
    SET NOCOUNT ON
    SELECT nMarketSegmentId, sMarketSegment, nDailyPeriodicity, nExpiryPeriodicity FROM tbl_MarketSegmentPeriodicity ORDER BY nMarketSegmentId
END
GO

-- The manager's record of the gateway's fund withdrawals (stp_PGInsertFundWithdrawalRequest runs
-- here and in the gateway's database, each in its own transaction; @nAmount in hundredths of a rupee).
CREATE TABLE tbl_PGFundWithdrawalRequest (
    sTxnRefNo VARCHAR(50) NOT NULL PRIMARY KEY,
    sClientId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    nFromProductId INT NOT NULL,
    nToProductId INT NOT NULL,
    nAmount DECIMAL(18, 2) NOT NULL,
    dRequestDateTime DATETIME NOT NULL DEFAULT (GETDATE()),
    sRequestedBy VARCHAR(50) NOT NULL DEFAULT ('')
)
GO

CREATE PROCEDURE stp_PGInsertFundWithdrawalRequest
    @nFromProductId INT, @nToProductId INT, @sClientId VARCHAR(50), @nAmount DECIMAL(18, 2), @sTxnRefNo VARCHAR(50),
    @sRequestedBy VARCHAR(50), @sGroupId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, nFromProductId, nToProductId, nAmount, dRequestDateTime, sRequestedBy)
    VALUES (@sTxnRefNo, @sClientId, @sGroupId, @nFromProductId, @nToProductId, @nAmount / 100.0, GETDATE(), @sRequestedBy)
END
GO

-- PG Update Transaction and PG Reconciliation: the funds PGAdmin credits to an ODIN user (periodicity
-- mappings and fund allocation requests, as in the PaymentGateway database) and their rollback.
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
    sManagerVersion VARCHAR(20) NOT NULL DEFAULT ('')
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
    sGroupId VARCHAR(50) NOT NULL DEFAULT ('')
)
GO

CREATE PROCEDURE stp_PGInsertFundPeriodicityMapping
    @sProductId VARCHAR(10), @nPGPeriodicityId BIGINT, @sDealerId VARCHAR(50), @sGroupId VARCHAR(50), @nCashCollateral BIGINT,
    @nTxnRefNo VARCHAR(50), @sFlag VARCHAR(1), @sEnteredBy VARCHAR(50), @sManagerVersion VARCHAR(20)
AS
BEGIN
    INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sFlag, sEnteredBy, sManagerVersion)
    VALUES (@sProductId, @nPGPeriodicityId, @sDealerId, @sGroupId, @nCashCollateral, @nTxnRefNo, @sFlag, @sEnteredBy, @sManagerVersion)
END
GO

CREATE PROCEDURE stp_PGInsertFundAllocationRequest
    @nTransactionType INT, @sAccountId VARCHAR(50), @nAmount DECIMAL(18,2), @nTxnRefNo VARCHAR(50), @sSource VARCHAR(10),
    @sEnteredBy VARCHAR(50), @sGroupId VARCHAR(50)
AS
BEGIN
    INSERT INTO tbl_PGFundAllocationRequest (nTransactionType, sAccountId, nAmount, nTxnRefNo, sSource, sEnteredBy, sGroupId)
    VALUES (@nTransactionType, @sAccountId, @nAmount, @nTxnRefNo, @sSource, @sEnteredBy, @sGroupId)
END
GO

CREATE PROCEDURE stp_PGDeleteFundAllocation
    @nTxnRefNo VARCHAR(50)
AS
BEGIN
    DELETE FROM tbl_PGFundAllocationRequest WHERE nTxnRefNo = @nTxnRefNo
    DELETE FROM tbl_PGFundPeriodicityMapping WHERE nTxnRefNo = @nTxnRefNo
END
GO
