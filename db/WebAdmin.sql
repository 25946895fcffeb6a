-- WebAdmin database (WEBADMIN_CONN_STRING): tables and stored procedures called by PGAdmin's screens.

-- ODIN manager settings (FT.GenericBL.OdinManagerMaster, frmOdinManagerDetails and the screens and
-- classes that reach a manager's database and queue through stp_ViewOdinManagerSettings).
CREATE TABLE tbl_OdinManagerSettings (
    sManagerIP VARCHAR(50) NOT NULL PRIMARY KEY,
    sMappedManagerIP VARCHAR(50) NOT NULL DEFAULT (''),
    sPort VARCHAR(10) NOT NULL DEFAULT (''),
    sVersion VARCHAR(20) NOT NULL DEFAULT (''),
    sActive VARCHAR(1) NOT NULL DEFAULT ('Y'),
    sDBIP VARCHAR(50) NOT NULL DEFAULT (''),
    sDBName VARCHAR(100) NOT NULL DEFAULT (''),
    sDBLoginId VARCHAR(50) NOT NULL DEFAULT (''),
    sDBPassword VARCHAR(200) NOT NULL DEFAULT (''),
    sDealerId VARCHAR(50) NOT NULL DEFAULT (''),
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sPassword VARCHAR(200) NOT NULL DEFAULT (''),
    sNewpassword VARCHAR(200) NOT NULL DEFAULT (''),
    sPasswordChangeFlag VARCHAR(1) NOT NULL DEFAULT ('0'),
    sReconnectAttempt VARCHAR(10) NOT NULL DEFAULT (''),
    sReconnectDelay VARCHAR(10) NOT NULL DEFAULT (''),
    sKeepAliveDelay VARCHAR(10) NOT NULL DEFAULT (''),
    sReadQueuePath VARCHAR(200) NOT NULL DEFAULT (''),
    sWriteQueuePath VARCHAR(200) NOT NULL DEFAULT (''),
    sErrorLogPath VARCHAR(200) NOT NULL DEFAULT (''),
    sConnectionStatus VARCHAR(50) NOT NULL DEFAULT ('Disconnected'),
    sReason VARCHAR(200) NOT NULL DEFAULT (''),
    sUserType VARCHAR(10) NOT NULL DEFAULT (''),
    sLoginCode VARCHAR(10) NOT NULL DEFAULT (''),
    sKeepAlive VARCHAR(10) NOT NULL DEFAULT (''),
    sPGMessageCode VARCHAR(10) NOT NULL DEFAULT (''),
    sEncryptionKey1 VARCHAR(10) NOT NULL DEFAULT (''),
    sEncryptionKey3 VARCHAR(10) NOT NULL DEFAULT (''),
    sErrorMessage VARCHAR(200) NOT NULL DEFAULT ('')
)
GO

-- The local ODIN manager: its database is the stand-in's OdinManager database (login odin/odin,
-- password stored encrypted as the screens store it), its queue a local RabbitMQ queue.
INSERT INTO tbl_OdinManagerSettings (sManagerIP, sMappedManagerIP, sPort, sVersion, sActive, sDBIP, sDBName, sDBLoginId, sDBPassword,
    sDealerId, sGroupId, sPassword, sNewpassword, sPasswordChangeFlag, sReconnectAttempt, sReconnectDelay, sKeepAliveDelay,
    sReadQueuePath, sWriteQueuePath, sErrorLogPath, sConnectionStatus, sReason, sUserType, sLoginCode, sKeepAlive, sPGMessageCode,
    sEncryptionKey1, sEncryptionKey3, sErrorMessage)
VALUES ('127.0.0.1', '127.0.0.1', '9001', '10.0.0.0', 'Y', '127.0.0.1', 'OdinManager', 'odin', 'enOv6wsZDnI=',
    'DEALER1', 'GRP1', 'oJ56iruS1hA=', 'oJ56iruS1hA=', '0', '3', '10', '30',
    'localhost\private$\odinread', 'localhost\private$\odinwrite', 'Logs', 'Connected', '', '1', '1', '-10001', '13000',
    '1', '3', '')
GO

CREATE PROCEDURE stp_GetOdinManagerSettings
AS
BEGIN
    SET NOCOUNT ON
    SELECT sManagerIP, sMappedManagerIP, sPort, sVersion, sActive,
        CASE WHEN sActive = 'Y' THEN 'Active' ELSE 'Inactive' END AS sActiveStatus,
        sDBIP, sDBName, sDBLoginId, sDBPassword, sDealerId, sGroupId, sPassword, sNewpassword, sPasswordChangeFlag,
        sReconnectAttempt, sReconnectDelay, sKeepAliveDelay, sReadQueuePath, sWriteQueuePath, sErrorLogPath,
        sConnectionStatus, sReason, sUserType, sLoginCode, sKeepAlive, sPGMessageCode, sEncryptionKey1, sEncryptionKey3, sErrorMessage
    FROM tbl_OdinManagerSettings ORDER BY sManagerIP
END
GO

CREATE PROCEDURE stp_ViewOdinManagerSettings
    @sManagerIP VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sManagerIP, sMappedManagerIP, sPort, sVersion, sActive, sDBIP, sDBName, sDBLoginId, sDBPassword, sDealerId, sGroupId,
        sPassword, sNewpassword, sPasswordChangeFlag, sReconnectAttempt, sReconnectDelay, sKeepAliveDelay, sReadQueuePath,
        sWriteQueuePath, sErrorLogPath, sUserType, sLoginCode, sKeepAlive, sPGMessageCode, sEncryptionKey1, sEncryptionKey3
    FROM tbl_OdinManagerSettings WHERE sManagerIP = @sManagerIP
END
GO

-- Selects -2 when the manager IP exists, else inserts and selects 0.
CREATE PROCEDURE stp_InsertOdinManagerSettings
    @sManagerIP VARCHAR(50), @sMappedManagerIP VARCHAR(50), @sPort VARCHAR(10), @sVersion VARCHAR(20), @sActive VARCHAR(1),
    @sDBIP VARCHAR(50), @sDBName VARCHAR(100), @sDBLoginId VARCHAR(50), @sDBPassword VARCHAR(200), @sDealerId VARCHAR(50),
    @sPassword VARCHAR(200), @sNewpassword VARCHAR(200), @sPasswordChangeFlag VARCHAR(1), @sReconnectAttempt VARCHAR(10),
    @sReconnectDelay VARCHAR(10), @sKeepAliveDelay VARCHAR(10), @sReadQueuePath VARCHAR(200), @sErrorLogPath VARCHAR(200),
    @sUserType VARCHAR(10), @sLoginCode VARCHAR(10), @sKeepAlive VARCHAR(10), @sPGMessageCode VARCHAR(10),
    @sEncryptionKey1 VARCHAR(10), @sEncryptionKey3 VARCHAR(10), @sGroupId VARCHAR(50), @sWriteQueuePath VARCHAR(200)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM tbl_OdinManagerSettings WHERE sManagerIP = @sManagerIP)
    BEGIN
        SELECT -2
        RETURN
    END
    INSERT INTO tbl_OdinManagerSettings (sManagerIP, sMappedManagerIP, sPort, sVersion, sActive, sDBIP, sDBName, sDBLoginId, sDBPassword,
        sDealerId, sPassword, sNewpassword, sPasswordChangeFlag, sReconnectAttempt, sReconnectDelay, sKeepAliveDelay, sReadQueuePath,
        sErrorLogPath, sUserType, sLoginCode, sKeepAlive, sPGMessageCode, sEncryptionKey1, sEncryptionKey3, sGroupId, sWriteQueuePath)
    VALUES (@sManagerIP, @sMappedManagerIP, @sPort, @sVersion, @sActive, @sDBIP, @sDBName, @sDBLoginId, @sDBPassword,
        @sDealerId, @sPassword, @sNewpassword, @sPasswordChangeFlag, @sReconnectAttempt, @sReconnectDelay, @sKeepAliveDelay, @sReadQueuePath,
        @sErrorLogPath, @sUserType, @sLoginCode, @sKeepAlive, @sPGMessageCode, @sEncryptionKey1, @sEncryptionKey3, @sGroupId, @sWriteQueuePath)
    SELECT 0
END
GO

CREATE PROCEDURE stp_UpdateOdinManagerSettings
    @sManagerIP VARCHAR(50), @sMappedManagerIP VARCHAR(50), @sPort VARCHAR(10), @sVersion VARCHAR(20), @sActive VARCHAR(1),
    @sDBIP VARCHAR(50), @sDBName VARCHAR(100), @sDBLoginId VARCHAR(50), @sDBPassword VARCHAR(200), @sDealerId VARCHAR(50),
    @sPassword VARCHAR(200), @sNewpassword VARCHAR(200), @sPasswordChangeFlag VARCHAR(1), @sReconnectAttempt VARCHAR(10),
    @sReconnectDelay VARCHAR(10), @sKeepAliveDelay VARCHAR(10), @sReadQueuePath VARCHAR(200), @sErrorLogPath VARCHAR(200),
    @sUserType VARCHAR(10), @sLoginCode VARCHAR(10), @sKeepAlive VARCHAR(10), @sPGMessageCode VARCHAR(10),
    @sEncryptionKey1 VARCHAR(10), @sEncryptionKey3 VARCHAR(10), @sGroupId VARCHAR(50), @sWriteQueuePath VARCHAR(200)
AS
BEGIN
    SET NOCOUNT ON
    UPDATE tbl_OdinManagerSettings SET sMappedManagerIP = @sMappedManagerIP, sPort = @sPort, sVersion = @sVersion, sActive = @sActive,
        sDBIP = @sDBIP, sDBName = @sDBName, sDBLoginId = @sDBLoginId, sDBPassword = @sDBPassword, sDealerId = @sDealerId,
        sPassword = @sPassword, sNewpassword = @sNewpassword, sPasswordChangeFlag = @sPasswordChangeFlag,
        sReconnectAttempt = @sReconnectAttempt, sReconnectDelay = @sReconnectDelay, sKeepAliveDelay = @sKeepAliveDelay,
        sReadQueuePath = @sReadQueuePath, sErrorLogPath = @sErrorLogPath, sUserType = @sUserType, sLoginCode = @sLoginCode,
        sKeepAlive = @sKeepAlive, sPGMessageCode = @sPGMessageCode, sEncryptionKey1 = @sEncryptionKey1,
        sEncryptionKey3 = @sEncryptionKey3, sGroupId = @sGroupId, sWriteQueuePath = @sWriteQueuePath
    WHERE sManagerIP = @sManagerIP
    SELECT 0
END
GO

CREATE PROCEDURE stp_DeleteOdinManagerSettings
    @sManagerIP VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM tbl_OdinManagerSettings WHERE sManagerIP = @sManagerIP
    SELECT 0
END
GO

-- Application settings kept in the database (sParamName, sParamValue).
CREATE TABLE tbl_ApplicationConfig (
    sParamName VARCHAR(100) NOT NULL PRIMARY KEY,
    sParamValue VARCHAR(500) NOT NULL DEFAULT ('')
)
GO

-- Gateway users: whether a client is an ODIN user (stp_GetUserDetails, iNetNetAUTH.UserInfo).
CREATE TABLE tbl_UserMaster (
    sUserId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL,
    bODINUser BIT NOT NULL DEFAULT (0)
)
GO

INSERT INTO tbl_UserMaster (sUserId, sGroupId, bODINUser) VALUES ('CLIENT1', 'GRP1', 1)
GO

CREATE PROCEDURE stp_GetUserDetails
    @sUserId VARCHAR(50), @sGroupId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sUserId, sGroupId, bODINUser FROM tbl_UserMaster WHERE sUserId = @sUserId AND sGroupId = @sGroupId
END
GO

-- DP Update Transaction (clsDPOMSRequest.DPAllocDeallocRequest): the manager's dealer id, which
-- goes into the allocation message.
CREATE PROCEDURE stp_GetManagerDealerID
    @sManagerIP VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sDealerId FROM tbl_OdinManagerSettings WHERE sManagerIP = @sManagerIP
END
GO

-- PG Config (frmPGConfiguration): its captions and periodicity display setting, and the web admin's
-- bank master that the Bank Mapping tab looks banks up in.
INSERT INTO tbl_ApplicationConfig (sParamName, sParamValue) VALUES ('PG_PERIODICITY_INCLUDES_PERIODICITYID', 'ON')
INSERT INTO tbl_ApplicationConfig (sParamName, sParamValue) VALUES ('PG_SUBMERCHANTID_CAPTION', 'Sub Merchant Id')
INSERT INTO tbl_ApplicationConfig (sParamName, sParamValue) VALUES ('PG_MERCHANTNAME_CAPTION', 'Merchant Name')
GO

CREATE TABLE tbl_BankMaster (
    sBankId VARCHAR(20) NOT NULL PRIMARY KEY,
    sBankName VARCHAR(100) NOT NULL DEFAULT ('')
)
GO

INSERT INTO tbl_BankMaster (sBankId, sBankName) VALUES ('HDFC', 'HDFC Bank')
INSERT INTO tbl_BankMaster (sBankId, sBankName) VALUES ('ICI', 'ICICI Bank')
INSERT INTO tbl_BankMaster (sBankId, sBankName) VALUES ('SBI', 'State Bank of India')
GO

CREATE PROCEDURE stp_WAGetBankMaster
    @sBankId VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sBankId, sBankName FROM tbl_BankMaster WHERE sBankId = @sBankId
END
GO

-- PG Reconciliation (frmPGReconcilation): Kotak's OAuth service and the local merchant's client
-- credentials there (the bank stand-in's token service).
INSERT INTO tbl_ApplicationConfig (sParamName, sParamValue) VALUES ('PG_KOTAK_OAUTH_URL', 'http://127.0.0.1:8089/kotak/token')
GO
INSERT INTO tbl_ApplicationConfig (sParamName, sParamValue) VALUES ('PG_KOTAK_GRANT_TYPE', 'client_credentials')
GO
INSERT INTO tbl_ApplicationConfig (sParamName, sParamValue) VALUES ('PG_KOTAK_CLIENT_ID', 'pgadmin-local')
GO
INSERT INTO tbl_ApplicationConfig (sParamName, sParamValue) VALUES ('PG_KOTAK_CLIENT_SECRET', 'kotak-local-secret')
GO
