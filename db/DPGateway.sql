-- DPGateway database (DPGATEWAY_CONN_STRING): tables and stored procedures called by PGAdmin's DP screens.

-- DP Gateway screens and DP Update Transaction (frmDPConfiguration, frmDPHoldView, frmDPReleaseView,
-- frmDPReport, frmDPUpdateTransactionLog, frmDPFailedTransactionLog, frmDPUpdateTransaction,
-- AllDPResponse, clsDPOMSRequest, clsDPResponse). One DP master (tbl_DPMaster), one transaction table
-- (tbl_DPTransaction), one table of the DP's answers, one holding view and one update log serve both
-- sets of screens.

-- DPs. The '-' row is the placeholder that CommonMethods.FilterDPList keeps and the screens show
-- first (index 0 = no DP). sActive '1'/'0'. IsDPVendorLinkedBank: the DP is reached through a vendor
-- (sDPVendorId, group id 101 DPSECURE / 102 SYNERGY) whose SYNERGY key files are kept as text.
-- sDPBankURL is the base of the HDFC bank calls (+ "/AddHolding", "/ReleaseHolding").
CREATE TABLE tbl_DPMaster (
    sDPBankId VARCHAR(20) NOT NULL PRIMARY KEY,
    sDPBankName VARCHAR(50) NOT NULL,
    sDPBankURL VARCHAR(500) NOT NULL DEFAULT (''),
    sDPReturnURL VARCHAR(500) NOT NULL DEFAULT (''),
    sActive VARCHAR(1) NOT NULL DEFAULT ('1'),
    sDPHoldURL VARCHAR(500) NOT NULL DEFAULT (''),
    sDPReleaseURL VARCHAR(500) NOT NULL DEFAULT (''),
    sDPBankCNTURL VARCHAR(500) NOT NULL DEFAULT (''),
    sMultiDPBankURL VARCHAR(500) NOT NULL DEFAULT (''),
    sMultiDPHoldURL VARCHAR(500) NOT NULL DEFAULT (''),
    sMultiDPReleaseURL VARCHAR(500) NOT NULL DEFAULT (''),
    IsDPVendorLinkedBank BIT NOT NULL DEFAULT (0),
    sDPVendorId VARCHAR(20) NOT NULL DEFAULT (''),
    sDPVendorGroupId VARCHAR(10) NOT NULL DEFAULT (''),
    sDPPublicKey VARCHAR(MAX) NOT NULL DEFAULT (''),
    sDPPrivateKey VARCHAR(MAX) NOT NULL DEFAULT ('')
)
GO

INSERT INTO tbl_DPMaster (sDPBankId, sDPBankName) VALUES ('-', 'Select DP')
GO
INSERT INTO tbl_DPMaster (sDPBankId, sDPBankName, sDPBankURL, sDPReturnURL, sActive, sDPHoldURL, sDPReleaseURL, sDPBankCNTURL,
    sMultiDPBankURL, sMultiDPHoldURL, sMultiDPReleaseURL)
VALUES ('HDFC', 'HDFC Bank', 'http://127.0.0.1:8089/hdfcdp', 'http://127.0.0.1/DPGateway/HDFCResponse.aspx', '1',
    'http://127.0.0.1:8089/hdfcdp/AddHolding', 'http://127.0.0.1:8089/hdfcdp/ReleaseHolding', '',
    'http://127.0.0.1:8089/hdfcdp/nsdl', 'http://127.0.0.1:8089/hdfcdp/nsdl/AddHolding', 'http://127.0.0.1:8089/hdfcdp/nsdl/ReleaseHolding')
GO
INSERT INTO tbl_DPMaster (sDPBankId, sDPBankName, sDPBankURL, sDPReturnURL, sActive, sDPHoldURL, sDPReleaseURL, sDPBankCNTURL,
    sMultiDPBankURL, sMultiDPHoldURL, sMultiDPReleaseURL, IsDPVendorLinkedBank, sDPVendorId, sDPVendorGroupId)
VALUES ('SBI', 'SBI DP', 'http://127.0.0.1:8089/sbidp', 'http://127.0.0.1/DPGateway/SBIResponse.aspx', '1',
    'http://127.0.0.1:8089/sbidp/hold', 'http://127.0.0.1:8089/sbidp/release', 'http://127.0.0.1:8089/sbidp/holdcnt',
    'http://127.0.0.1:8089/sbidp/nsdl', 'http://127.0.0.1:8089/sbidp/nsdl/hold', 'http://127.0.0.1:8089/sbidp/nsdl/release', 1, 'DPSECURE', '101')
GO

INSERT INTO tbl_DPMaster (sDPBankId, sDPBankName, sDPBankURL, sDPReturnURL, sActive, sDPHoldURL, sDPReleaseURL, sDPBankCNTURL,
    sMultiDPBankURL, sMultiDPHoldURL, sMultiDPReleaseURL)
VALUES ('KOTAK', 'Kotak DP', 'http://127.0.0.1:8089/kotakdp', 'http://127.0.0.1/DPGateway/KotakResponse.aspx', '1',
    'http://127.0.0.1:8089/kotakdp/hold', 'http://127.0.0.1:8089/kotakdp/release', '',
    'http://127.0.0.1:8089/kotakdp/nsdl', 'http://127.0.0.1:8089/kotakdp/nsdl/hold', 'http://127.0.0.1:8089/kotakdp/nsdl/release')
GO

CREATE TABLE tbl_DPVendors (
    sVendorId VARCHAR(20) NOT NULL PRIMARY KEY,
    sVendorName VARCHAR(50) NOT NULL
)
GO

INSERT INTO tbl_DPVendors (sVendorId, sVendorName) VALUES ('DPSECURE', 'DP Secure')
GO
INSERT INTO tbl_DPVendors (sVendorId, sVendorName) VALUES ('SYNERGY', 'Synergy')
GO

-- The login PGAdmin uses at a DP bank; the password is stored as Functions.Encrypting gives it.
CREATE TABLE tbl_DPBankAuthDetails (
    sDPBankId VARCHAR(20) NOT NULL PRIMARY KEY,
    sUserName VARCHAR(50) NOT NULL DEFAULT (''),
    sPassword VARCHAR(200) NOT NULL DEFAULT ('')
)
GO

INSERT INTO tbl_DPBankAuthDetails (sDPBankId, sUserName, sPassword) VALUES ('HDFC', 'HDFCDPUSER', 'I2XqaRalzDh8xctgy+vKAg==')
GO
INSERT INTO tbl_DPBankAuthDetails (sDPBankId, sUserName, sPassword) VALUES ('KOTAK', 'KOTAKDPUSER', 'hFmP2hA0ssUWxr7BE2FbMw==')
GO

-- The broker a DP knows the gateway as (sRelationId is the RELID of the HDFC messages).
CREATE TABLE tbl_DPBrokerMapping (
    sDPBankId VARCHAR(20) NOT NULL PRIMARY KEY,
    sBrokerId VARCHAR(50) NOT NULL,
    sBrokerName VARCHAR(100) NOT NULL DEFAULT (''),
    sRelationId VARCHAR(50) NOT NULL DEFAULT (''),
    sActive VARCHAR(1) NOT NULL DEFAULT ('1')
)
GO

INSERT INTO tbl_DPBrokerMapping (sDPBankId, sBrokerId, sBrokerName, sRelationId, sActive) VALUES ('HDFC', 'BRK01', 'Broker One', 'REL001', '1')
GO

-- Without an id: the DP list ('-' first). With one: that DP's URLs, status, vendor, keys and relation id
-- (frmDPUpdateTransaction reads sDPBankURL and sRelationId for its HDFC requests).
CREATE PROCEDURE stp_GetDPDetails
    @sDPBankId VARCHAR(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF @sDPBankId IS NULL
        SELECT sDPBankId, sDPBankName, sActive, IsDPVendorLinkedBank, sDPVendorId
        FROM tbl_DPMaster
        ORDER BY CASE WHEN sDPBankId = '-' THEN 0 ELSE 1 END, sDPBankName
    ELSE
        SELECT m.sDPBankId, m.sDPBankName, m.sDPBankURL, m.sDPReturnURL, m.sActive, m.sDPHoldURL, m.sDPReleaseURL, m.sDPBankCNTURL,
            m.sMultiDPBankURL, m.sMultiDPHoldURL, m.sMultiDPReleaseURL, m.IsDPVendorLinkedBank, m.sDPVendorId, m.sDPVendorGroupId,
            m.sDPPublicKey, m.sDPPrivateKey, ISNULL(b.sRelationId, '') AS sRelationId
        FROM tbl_DPMaster m LEFT JOIN tbl_DPBrokerMapping b ON b.sDPBankId = m.sDPBankId
        WHERE m.sDPBankId = @sDPBankId AND m.sDPBankId <> '-'
END
GO

CREATE PROCEDURE stp_GetActiveDPDetails
AS
BEGIN
    SET NOCOUNT ON
    SELECT sDPBankId, sDPBankName FROM tbl_DPMaster
    WHERE sActive = '1'
    ORDER BY CASE WHEN sDPBankId = '-' THEN 0 ELSE 1 END, sDPBankName
END
GO

CREATE PROCEDURE stp_GetDPVendors
AS
BEGIN
    SET NOCOUNT ON
    SELECT sVendorId, sVendorName FROM tbl_DPVendors ORDER BY sVendorName
END
GO

-- Called with 13 arguments (no vendor: '' , '') or 16 (vendor, group id, 1, key file texts).
-- Counts are left on: the screen needs the rows affected.
CREATE PROCEDURE stp_UpdateDPDetails
    @sDPBankId VARCHAR(20), @sDPBankName VARCHAR(50), @sDPBankURL VARCHAR(500), @sDPReturnURL VARCHAR(500), @sActive VARCHAR(1),
    @sDPHoldURL VARCHAR(500), @sDPReleaseURL VARCHAR(500), @sDPBankCNTURL VARCHAR(500), @sMultiDPBankURL VARCHAR(500),
    @sMultiDPHoldURL VARCHAR(500), @sMultiDPReleaseURL VARCHAR(500), @sDPVendorId VARCHAR(20), @sDPVendorGroupId VARCHAR(10),
    @nUpdateKeys INT = 0, @sDPPublicKey VARCHAR(MAX) = '', @sDPPrivateKey VARCHAR(MAX) = ''
AS
BEGIN
    IF @nUpdateKeys = 1
        UPDATE tbl_DPMaster SET sDPBankName = @sDPBankName, sDPBankURL = @sDPBankURL, sDPReturnURL = @sDPReturnURL, sActive = @sActive,
            sDPHoldURL = @sDPHoldURL, sDPReleaseURL = @sDPReleaseURL, sDPBankCNTURL = @sDPBankCNTURL, sMultiDPBankURL = @sMultiDPBankURL,
            sMultiDPHoldURL = @sMultiDPHoldURL, sMultiDPReleaseURL = @sMultiDPReleaseURL, sDPVendorId = @sDPVendorId,
            sDPVendorGroupId = @sDPVendorGroupId, sDPPublicKey = @sDPPublicKey, sDPPrivateKey = @sDPPrivateKey
        WHERE sDPBankId = @sDPBankId
    ELSE
        UPDATE tbl_DPMaster SET sDPBankName = @sDPBankName, sDPBankURL = @sDPBankURL, sDPReturnURL = @sDPReturnURL, sActive = @sActive,
            sDPHoldURL = @sDPHoldURL, sDPReleaseURL = @sDPReleaseURL, sDPBankCNTURL = @sDPBankCNTURL, sMultiDPBankURL = @sMultiDPBankURL,
            sMultiDPHoldURL = @sMultiDPHoldURL, sMultiDPReleaseURL = @sMultiDPReleaseURL
        WHERE sDPBankId = @sDPBankId
END
GO

CREATE PROCEDURE stp_DeleteDPDetails
    @sDPBankId VARCHAR(20)
AS
BEGIN
    DELETE FROM tbl_DPMaster WHERE sDPBankId = @sDPBankId AND sDPBankId <> '-'
END
GO

CREATE PROCEDURE stp_DPGetBankAuthDetails
    @sDPBankId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sDPBankId, sUserName, sPassword FROM tbl_DPBankAuthDetails WHERE sDPBankId = @sDPBankId
END
GO

CREATE PROCEDURE stp_DPSaveBankAuthDetails
    @sDPBankId VARCHAR(20), @sUserName VARCHAR(50), @sPassword VARCHAR(200)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM tbl_DPBankAuthDetails WHERE sDPBankId = @sDPBankId)
        UPDATE tbl_DPBankAuthDetails SET sUserName = @sUserName, sPassword = @sPassword WHERE sDPBankId = @sDPBankId
    ELSE
        INSERT INTO tbl_DPBankAuthDetails (sDPBankId, sUserName, sPassword) VALUES (@sDPBankId, @sUserName, @sPassword)
END
GO

CREATE PROCEDURE stp_GetDPBrokerMappingDetails
    @sDPBankId VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sBrokerId, sBrokerName, sDPBankId, sRelationId, sActive FROM tbl_DPBrokerMapping WHERE sDPBankId = @sDPBankId
END
GO

CREATE PROCEDURE stp_UpdateDPBrokerMappingDetails
    @sBrokerId VARCHAR(50), @sBrokerName VARCHAR(100), @sDPBankId VARCHAR(20), @sActive VARCHAR(1), @sRelationId VARCHAR(50)
AS
BEGIN
    IF EXISTS (SELECT 1 FROM tbl_DPBrokerMapping WHERE sDPBankId = @sDPBankId)
        UPDATE tbl_DPBrokerMapping SET sBrokerId = @sBrokerId, sBrokerName = @sBrokerName, sActive = @sActive, sRelationId = @sRelationId
        WHERE sDPBankId = @sDPBankId
    ELSE
        INSERT INTO tbl_DPBrokerMapping (sDPBankId, sBrokerId, sBrokerName, sRelationId, sActive)
        VALUES (@sDPBankId, @sBrokerId, @sBrokerName, @sRelationId, @sActive)
END
GO

-- DP transactions. One row per ISIN of a hold ('H') or release ('R') request that the DP gateway sent
-- to a DP (clsDPSendRequest.InsertDPBankRequest writes app id, message type 1/2, txn ref, user, group,
-- dealer code, manager id, exchange, bank, client id, beneficiary id, scrip name, ISIN, quantity,
-- description and batch id; nothing in PGAdmin calls it). nResponseCode, sDPBankRefNo and
-- sDescription carry the DP's latest answer (stp_InsertDPBankResponse): NULL none yet, 0 done, else
-- refused. sResponseStatus 'N' while the transaction is open, 'Y' when settled (release confirmed, or
-- the manager told), 'I' when ignored. dtDateTime may be NULL (the views show it blank).
-- sDPTxnRefNo is numeric for the rows DP Update Transaction sends to the manager (an Int64 there).
CREATE TABLE tbl_DPTransaction (
    nTransactionId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sAppId VARCHAR(50) NOT NULL DEFAULT (''),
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
    dtDateTime DATETIME NULL DEFAULT (GETDATE()),
    sInitiatedBy VARCHAR(50) NOT NULL DEFAULT (''),
    sBatchId VARCHAR(50) NOT NULL DEFAULT (''),
    sDPBankRefNo VARCHAR(50) NOT NULL DEFAULT (''),
    nResponseCode INT NULL,
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    sResponseStatus CHAR(1) NOT NULL DEFAULT ('N')
)
GO

-- The DP's answers, as recorded (the form: message value 3/4; AllDPResponse: 1/2 and the DP's own
-- response code).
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

-- Shares held for each client at its DP, per ISIN (stp_UpdateHoldingView adds a signed quantity).
CREATE TABLE tbl_DPHoldingView (
    sUserId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sDPBankId VARCHAR(20) NOT NULL,
    sDPClientId VARCHAR(20) NOT NULL DEFAULT (''),
    sDPBeneficiaryId VARCHAR(20) NOT NULL DEFAULT (''),
    sISINNo VARCHAR(12) NOT NULL,
    nQuantity INT NOT NULL DEFAULT (0),
    dtUpdatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- What frmDPUpdateTransaction did to a transaction (stp_DPInsertTransactionUpdateLog), read by
-- frmDPUpdateTransactionLog (stp_GetUpdateTransactionLogs). sDPBeneficiaryId holds the client id
-- (PG_DPReportView ON) or the beneficiary id. cStatus 'S'/'F', cTransType 'H'/'R'/' '.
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

-- Sample transactions. The March 2024 rows of CLIENT2..CLIENT4 are the history the DP views and report
-- read (DPScreensTests counts them: leave them as they are): settled ('Y') where the DP did it, the
-- SBIN hold ignored ('I'), the refused and unanswered ones open. The April 2024 rows of CLIENT1 (the
-- ODIN user of WebAdmin, mapped in the OdinManager stand-in to DP IN301549, account 10000001) are
-- open failed ones to complete, ignore or roll back on DP Update Transaction (numeric references: the
-- manager message carries them as an Int64). DPUpdateTransactionTests adds its own rows, dated today.
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('DPH24030501', 'H', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'HDFCBANK', 'INE040A01034', 100, '', '2024-03-05T10:15:00', 'HB240305001', 0, 'HOLD RESPONSE SUCCESS', 'Y')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('DPH24030601', 'H', 'CLIENT3', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'BRK01', 'RELIANCE', 'INE002A01018', 50, 'ADMIN', '2024-03-06T11:30:00', 'HB240306001', 1, 'Insufficient free balance', 'N')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('DPH24030701', 'H', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'INFY', 'INE009A01021', 25, '', '2024-03-07T09:45:00', 'HB240307001', 0, 'HOLD RESPONSE SUCCESS', 'Y')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('DPH24030702', 'H', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'INFY', 'INE009A01021', 15, '', '2024-03-07T16:20:00', '', NULL, 'HOLD REQUEST', 'N')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('DPH24030801', 'H', 'CLIENT4', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'SBI', '20456784', '1301760020456784', '', 'SBIN', 'INE062A01020', 30, '', '2024-03-08T12:00:00', 'SB240308001', 0, 'HOLD RESPONSE SUCCESS', 'I')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('DPH00000001', 'H', 'CLIENT3', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'BRK01', 'TCS', 'INE467B01029', 10, 'RMS', NULL, 'HB000000001', 0, 'HOLD RESPONSE SUCCESS', 'Y')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('DPR24031101', 'R', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'HDFCBANK', 'INE040A01034', 40, '', '2024-03-11T14:05:00', 'HB240311001', 0, 'RELEASE RESPONSE SUCCESS', 'Y')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('DPR24031201', 'R', 'CLIENT3', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'BRK01', 'TCS', 'INE467B01029', 5, '', '2024-03-12T15:20:00', 'HB240312001', 1, 'Lien not found', 'N')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('DPR24031301', 'R', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'HDFCBANK', 'INE040A01034', 10, '', '2024-03-13T10:00:00', '', NULL, 'RELEASE REQUEST', 'N')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('24040201', 'H', 'CLIENT1', 'GRP1', 'DC01', '127.0.0.1', 'NSE', 'HDFC', '10000001', 'IN301549', 'BRK01', 'ITC', 'INE154A01025', 200, '', '2024-04-02T10:00:00', 'HB240402001', 1, 'Insufficient free balance', 'N')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('24040301', 'H', 'CLIENT1', 'GRP1', 'DC01', '127.0.0.1', 'NSE', 'HDFC', '10000001', 'IN301549', 'BRK01', 'WIPRO', 'INE075A01022', 60, '', '2024-04-03T11:00:00', '', NULL, 'HOLD REQUEST', 'N')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('24040401', 'R', 'CLIENT1', 'GRP1', 'DC01', '127.0.0.1', 'NSE', 'HDFC', '10000001', 'IN301549', 'BRK01', 'ITC', 'INE154A01025', 80, '', '2024-04-04T12:00:00', 'HB240404001', 1, 'Lien not found', 'N')
GO
INSERT INTO tbl_DPTransaction (sDPTxnRefNo, cTransType, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId, sDPClientId,
    sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sInitiatedBy, dtDateTime, sDPBankRefNo, nResponseCode, sDescription, sResponseStatus)
VALUES ('24040501', 'R', 'CLIENT1', 'GRP1', 'DC01', '127.0.0.1', 'NSE', 'HDFC', '10000001', 'IN301549', 'BRK01', 'ITC', 'INE154A01025', 20, '', '2024-04-05T13:00:00', '', NULL, 'RELEASE REQUEST', 'N')
GO

-- The DP's answers to those transactions (their codes, references and messages are on the rows above).
INSERT INTO tbl_DPBankResponse (sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES ('1', 'DPH24030501', 'CLIENT2', 'GRP1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'INE040A01034', 100, 'HB240305001', 0, 'HOLD RESPONSE SUCCESS', '0000', '2024-03-05T10:15:20')
GO
INSERT INTO tbl_DPBankResponse (sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES ('1', 'DPH24030601', 'CLIENT3', 'GRP1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'INE002A01018', 50, 'HB240306001', 1, 'Insufficient free balance', '0105', '2024-03-06T11:30:20')
GO
INSERT INTO tbl_DPBankResponse (sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES ('1', 'DPH24030701', 'CLIENT2', 'GRP1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'INE009A01021', 25, 'HB240307001', 0, 'HOLD RESPONSE SUCCESS', '0000', '2024-03-07T09:45:20')
GO
INSERT INTO tbl_DPBankResponse (sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES ('1', 'DPH24030801', 'CLIENT4', 'GRP1', 'NSE', 'SBI', '20456784', '1301760020456784', 'INE062A01020', 30, 'SB240308001', 0, 'HOLD RESPONSE SUCCESS', '0000', '2024-03-08T12:00:20')
GO
INSERT INTO tbl_DPBankResponse (sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES ('1', 'DPH00000001', 'CLIENT3', 'GRP1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'INE467B01029', 10, 'HB000000001', 0, 'HOLD RESPONSE SUCCESS', '0000', '2024-02-29T09:00:00')
GO
INSERT INTO tbl_DPBankResponse (sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES ('2', 'DPR24031101', 'CLIENT2', 'GRP1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'INE040A01034', 40, 'HB240311001', 0, 'RELEASE RESPONSE SUCCESS', '0000', '2024-03-11T14:05:20')
GO
INSERT INTO tbl_DPBankResponse (sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES ('2', 'DPR24031201', 'CLIENT3', 'GRP1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'INE467B01029', 5, 'HB240312001', 1, 'Lien not found', '0112', '2024-03-12T15:20:20')
GO
INSERT INTO tbl_DPBankResponse (sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES ('1', '24040201', 'CLIENT1', 'GRP1', 'NSE', 'HDFC', '10000001', 'IN301549', 'INE154A01025', 200, 'HB240402001', 1, 'Insufficient free balance', '0105', '2024-04-02T10:00:20')
GO
INSERT INTO tbl_DPBankResponse (sMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES ('2', '24040401', 'CLIENT1', 'GRP1', 'NSE', 'HDFC', '10000001', 'IN301549', 'INE154A01025', 80, 'HB240404001', 1, 'Lien not found', '0112', '2024-04-04T12:00:20')
GO

INSERT INTO tbl_DPHoldingView (sUserId, sGroupId, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, dtUpdatedOn)
VALUES ('CLIENT2', 'GRP1', 'HDFC', '10456781', '1201090010456781', 'INE040A01034', 60, '2024-03-11T14:05:20')
GO
INSERT INTO tbl_DPHoldingView (sUserId, sGroupId, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, dtUpdatedOn)
VALUES ('CLIENT2', 'GRP1', 'HDFC', '10456781', '1201090010456781', 'INE009A01021', 25, '2024-03-07T09:45:20')
GO
INSERT INTO tbl_DPHoldingView (sUserId, sGroupId, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, dtUpdatedOn)
VALUES ('CLIENT3', 'GRP1', 'HDFC', '10456782', '1201090010456782', 'INE467B01029', 10, '2024-02-29T09:00:00')
GO
INSERT INTO tbl_DPHoldingView (sUserId, sGroupId, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, dtUpdatedOn)
VALUES ('CLIENT4', 'GRP1', 'SBI', '20456784', '1301760020456784', 'INE062A01020', 30, '2024-03-08T12:00:20')
GO

INSERT INTO tbl_DPTransactionUpdateLog (sUserId, sGroupId, sScripName, sISINNo, nQuantity, sDPBeneficiaryId, sErrorMsg, cStatus, cTransType, sDPBankId, dtDateTime)
VALUES ('CLIENT3', 'GRP1', 'TCS', 'INE467B01029', 10, '10456782', 'Transaction updated successfully', 'S', 'H', 'HDFC', '2024-03-14T10:00:00')
GO
INSERT INTO tbl_DPTransactionUpdateLog (sUserId, sGroupId, sScripName, sISINNo, nQuantity, sDPBeneficiaryId, sErrorMsg, cStatus, cTransType, sDPBankId, dtDateTime)
VALUES ('CLIENT2', 'GRP1', 'HDFCBANK', 'INE040A01034', 10, '10456781', 'Beneficiary account is not mapped with the Client', 'F', 'R', 'HDFC', '2024-03-14T10:05:00')
GO
INSERT INTO tbl_DPTransactionUpdateLog (sUserId, sGroupId, sScripName, sISINNo, nQuantity, sDPBeneficiaryId, sErrorMsg, cStatus, cTransType, sDPBankId, dtDateTime)
VALUES ('CLIENT4', 'GRP1', 'SBIN', 'INE062A01020', 30, '20456784', 'Transaction ignored successfully', 'S', 'H', 'SBI', '2024-03-15T09:30:00')
GO

-- Dates come as 'MM/dd/yyyy hh:mm:ss tt' text, or '' for all dates. @sDateFlag 'N' compares calendar
-- days, 'T' the date and time. @nMessageType 1 = holds, 2 = releases; @sStatus A all, S success
-- (response code 0), F failure (another code or no response yet). @sUserId, @sDPBankId: '' for all.
CREATE PROCEDURE stp_GetDPHoldReleaseDetails
    @sStatus VARCHAR(1), @nMessageType INT, @sFromDate VARCHAR(30), @sToDate VARCHAR(30), @sUserId VARCHAR(50),
    @sDPBankId VARCHAR(20), @sDateFlag VARCHAR(1), @sDPView VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sDPTxnRefNo, sDPBankRefNo, sUserId, sGroupId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity,
        dtDateTime, nResponseCode, sInitiatedBy
    FROM tbl_DPTransaction
    WHERE cTransType = CASE @nMessageType WHEN 1 THEN 'H' ELSE 'R' END
        AND (@sStatus = 'A' OR (@sStatus = 'S' AND nResponseCode = 0) OR (@sStatus = 'F' AND (nResponseCode IS NULL OR nResponseCode <> 0)))
        AND (@sUserId = '' OR sUserId = @sUserId)
        AND (@sDPBankId = '' OR sDPBankId = @sDPBankId)
        AND (@sFromDate = ''
            OR (@sDateFlag = 'T' AND dtDateTime BETWEEN CONVERT(DATETIME, @sFromDate) AND CONVERT(DATETIME, @sToDate))
            OR (@sDateFlag <> 'T' AND CONVERT(DATE, dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate))))
    ORDER BY dtDateTime, sDPTxnRefNo
END
GO

-- Successful holds less successful releases of one DP ('MM/dd/yyyy' dates or '' for all).
-- @nFormat 1: per day and ISIN; 2: per day, user, client id and ISIN; 3: each transaction, the DP
-- beneficiary id being the client id when @sReportView is 'ON'.
CREATE PROCEDURE stp_GetDPHoldReleaseReport
    @sFromDate VARCHAR(30), @sToDate VARCHAR(30), @nFormat INT, @sDPBankId VARCHAR(20), @sReportView VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    IF @nFormat = 1
        SELECT CONVERT(DATE, dtDateTime) AS dtDateTime, sISINNo,
            SUM(CASE WHEN cTransType = 'H' THEN nQuantity ELSE -nQuantity END) AS nQuantity
        FROM tbl_DPTransaction
        WHERE nResponseCode = 0 AND sDPBankId = @sDPBankId AND dtDateTime IS NOT NULL
            AND (@sFromDate = '' OR CONVERT(DATE, dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate)))
        GROUP BY CONVERT(DATE, dtDateTime), sISINNo
        ORDER BY CONVERT(DATE, dtDateTime), sISINNo
    ELSE IF @nFormat = 2
        SELECT CONVERT(DATE, dtDateTime) AS dtDateTime, sUserId, sDPClientId, sISINNo,
            SUM(CASE WHEN cTransType = 'H' THEN nQuantity ELSE -nQuantity END) AS nQuantity
        FROM tbl_DPTransaction
        WHERE nResponseCode = 0 AND sDPBankId = @sDPBankId AND dtDateTime IS NOT NULL
            AND (@sFromDate = '' OR CONVERT(DATE, dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate)))
        GROUP BY CONVERT(DATE, dtDateTime), sUserId, sDPClientId, sISINNo
        ORDER BY CONVERT(DATE, dtDateTime), sUserId, sISINNo
    ELSE IF @sReportView = 'ON'
        SELECT sUserId AS [User ID], sGroupId AS [Group ID], sDPClientId AS [DP Beneficiary ID], sISINNo AS [ISIN No.],
            CASE WHEN cTransType = 'H' THEN nQuantity ELSE -nQuantity END AS [Qty], dtDateTime AS [Transaction Date]
        FROM tbl_DPTransaction
        WHERE nResponseCode = 0 AND sDPBankId = @sDPBankId AND dtDateTime IS NOT NULL
            AND (@sFromDate = '' OR CONVERT(DATE, dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate)))
        ORDER BY dtDateTime
    ELSE
        SELECT sUserId AS [User ID], sGroupId AS [Group ID], sDPBeneficiaryId AS [DP Beneficiary ID], sISINNo AS [ISIN No.],
            CASE WHEN cTransType = 'H' THEN nQuantity ELSE -nQuantity END AS [Qty], dtDateTime AS [Transaction Date]
        FROM tbl_DPTransaction
        WHERE nResponseCode = 0 AND sDPBankId = @sDPBankId AND dtDateTime IS NOT NULL
            AND (@sFromDate = '' OR CONVERT(DATE, dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate)))
        ORDER BY dtDateTime
END
GO

-- The update log. @sTransType '' / 'H' / 'R'; @sDPBankId '' or '-' for all DPs; @sUserId '' for all.
CREATE PROCEDURE stp_GetUpdateTransactionLogs
    @sStatus VARCHAR(1), @sFromDate VARCHAR(30), @sToDate VARCHAR(30), @sDateFlag VARCHAR(1), @sTransType VARCHAR(1),
    @sDPBankId VARCHAR(20), @sUserId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sDPBankId, CASE cTransType WHEN 'H' THEN 'HOLD' WHEN 'R' THEN 'RELEASE' ELSE '' END AS TransType, sUserId, sGroupId,
        sScripName AS sScripname, sISINNo, nQuantity, sDPBeneficiaryId, sDPBeneficiaryId AS sDPClientBeneficiaryId,
        CASE cStatus WHEN 'S' THEN 'SUCCESS' ELSE 'FAILURE' END AS Status, sErrorMsg, dtDateTime
    FROM tbl_DPTransactionUpdateLog
    WHERE (@sStatus = 'A' OR cStatus = @sStatus)
        AND (@sTransType = '' OR cTransType = @sTransType)
        AND (LTRIM(RTRIM(@sDPBankId)) IN ('', '-') OR sDPBankId = LTRIM(RTRIM(@sDPBankId)))
        AND (LTRIM(RTRIM(@sUserId)) = '' OR sUserId = LTRIM(RTRIM(@sUserId)))
        AND (@sFromDate = ''
            OR (@sDateFlag = 'T' AND dtDateTime BETWEEN CONVERT(DATETIME, @sFromDate) AND CONVERT(DATETIME, @sToDate))
            OR (@sDateFlag <> 'T' AND CONVERT(DATE, dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate))))
    ORDER BY dtDateTime, nLogId
END
GO

-- Open transactions that failed (a response other than 0) or are incomplete (no response yet).
-- The screen sends the DP and user with a leading space; ' -' / ' ' mean all.
CREATE PROCEDURE stp_GetDPFailedTransactionLogs
    @sFromDate VARCHAR(30), @sToDate VARCHAR(30), @sDateFlag VARCHAR(1), @sTransType VARCHAR(1), @sDPBankId VARCHAR(21), @sUserId VARCHAR(51)
AS
BEGIN
    SET NOCOUNT ON
    SELECT CASE cTransType WHEN 'H' THEN 'HOLD' ELSE 'RELEASE' END AS TransType, sUserId, sGroupId, sScripName AS sScripname,
        sISINNo, nQuantity, dtDateTime, sDPTxnRefNo, sDealerCode, sDPBeneficiaryId, sDPClientId, sDPBankId,
        sBrokerId, sExchange, sManagerId
    FROM tbl_DPTransaction
    WHERE sResponseStatus = 'N' AND (nResponseCode IS NULL OR nResponseCode <> 0)
        AND (@sTransType = '' OR cTransType = @sTransType)
        AND (LTRIM(RTRIM(@sDPBankId)) IN ('', '-') OR sDPBankId = LTRIM(RTRIM(@sDPBankId)))
        AND (LTRIM(RTRIM(@sUserId)) = '' OR sUserId = LTRIM(RTRIM(@sUserId)))
        AND (@sFromDate = ''
            OR (@sDateFlag = 'T' AND dtDateTime BETWEEN CONVERT(DATETIME, @sFromDate) AND CONVERT(DATETIME, @sToDate))
            OR (@sDateFlag <> 'T' AND CONVERT(DATE, dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate))))
    ORDER BY dtDateTime, sDPTxnRefNo
END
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
