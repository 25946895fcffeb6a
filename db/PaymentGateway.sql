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

-- OdinConnect and S2S user details (frmOdinConnectSettings, frmUserDetails): the OdinConnect
-- databases registered here (login and password in plain text, as the screens store and read
-- them), and the S2S users uploaded against one of them.
CREATE TABLE tbl_OCconnectiondetails (
    sManagerIp VARCHAR(15) NOT NULL PRIMARY KEY,
    sDatabaseName VARCHAR(50) NOT NULL,
    sLoginId VARCHAR(50) NOT NULL,
    sPassword VARCHAR(50) NOT NULL DEFAULT (''),
    dtUpdatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- The local OdinConnect database: the SQL Server stand-in's OdinConnect database (login oc/oc).
INSERT INTO tbl_OCconnectiondetails (sManagerIp, sDatabaseName, sLoginId, sPassword) VALUES ('127.0.0.1', 'OdinConnect', 'oc', 'oc')
GO

-- Registers an OdinConnect database; registering the same IP again replaces its details.
CREATE PROCEDURE stp_InsertOCconnectiondetails
    @OcIp VARCHAR(15), @OcDb VARCHAR(50), @OcUid VARCHAR(50), @OcPwd VARCHAR(50)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM tbl_OCconnectiondetails WHERE sManagerIp = @OcIp)
        UPDATE tbl_OCconnectiondetails SET sDatabaseName = @OcDb, sLoginId = @OcUid, sPassword = @OcPwd, dtUpdatedOn = GETDATE()
        WHERE sManagerIp = @OcIp
    ELSE
        INSERT INTO tbl_OCconnectiondetails (sManagerIp, sDatabaseName, sLoginId, sPassword) VALUES (@OcIp, @OcDb, @OcUid, @OcPwd)
END
GO

CREATE PROCEDURE stp_GetOCconnectiondetails
    @ManagerIp VARCHAR(15)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sManagerIp, sDatabaseName, sLoginId, sPassword FROM tbl_OCconnectiondetails WHERE sManagerIp = @ManagerIp
END
GO

CREATE TABLE tbl_UserDetails (
    sUserId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL,
    sCustomerId VARCHAR(50) NOT NULL,
    sCustomerAccountNo VARCHAR(50) NOT NULL,
    dtUpdatedOn DATETIME NOT NULL DEFAULT (GETDATE()),
    PRIMARY KEY (sUserId, sGroupId)
)
GO

-- Saves one uploaded user: a user already saved under that group gets the new customer details.
CREATE PROCEDURE stp_UpdateUserDetails
    @UserId VARCHAR(50), @GroupId VARCHAR(50), @CustomerId VARCHAR(50), @CustomerAccountNo VARCHAR(50)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM tbl_UserDetails WHERE sUserId = @UserId AND sGroupId = @GroupId)
        UPDATE tbl_UserDetails SET sCustomerId = @CustomerId, sCustomerAccountNo = @CustomerAccountNo, dtUpdatedOn = GETDATE()
        WHERE sUserId = @UserId AND sGroupId = @GroupId
    ELSE
        INSERT INTO tbl_UserDetails (sUserId, sGroupId, sCustomerId, sCustomerAccountNo) VALUES (@UserId, @GroupId, @CustomerId, @CustomerAccountNo)
END
GO
