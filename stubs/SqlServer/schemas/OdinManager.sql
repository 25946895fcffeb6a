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
