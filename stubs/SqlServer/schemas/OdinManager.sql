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
