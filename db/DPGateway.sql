-- DPGateway database (DPGATEWAY_CONN_STRING): tables and stored procedures called by PGAdmin's DP screens.

-- DP Gateway screens (frmDPConfiguration, frmDPHoldView, frmDPReleaseView, frmDPReport,
-- frmDPUpdateTransactionLog, frmDPFailedTransactionLog).

-- DP transactions, shared with frmDPUpdateTransaction, AllDPResponse and clsDPSendRequest.
-- A hold (nMessageType 1) or release (2) request: one row per ISIN of a request sent to the DP bank
-- (stp_InsertDPBankRequest: appId, message type, txn ref, user, group, dealer code, manager id,
-- exchange, bank, client id, beneficiary id, scrip name, ISIN, quantity, description, batch id).
-- sResponseStatus: 'N' open, 'Y' completed, 'I' ignored (stp_DPUpdateResponseStatus).
CREATE TABLE tbl_DPBankRequest (
    iRequestId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sAppId VARCHAR(50) NOT NULL DEFAULT (''),
    nMessageType INT NOT NULL,
    sDPTxnRefNo VARCHAR(50) NOT NULL,
    sUserId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sDealerCode VARCHAR(50) NOT NULL DEFAULT (''),
    sManagerId VARCHAR(50) NOT NULL DEFAULT (''),
    sExchange VARCHAR(10) NOT NULL DEFAULT (''),
    sDPBankId VARCHAR(20) NOT NULL,
    sDPClientId VARCHAR(50) NOT NULL DEFAULT (''),
    sDPBeneficiaryId VARCHAR(50) NOT NULL DEFAULT (''),
    sBrokerId VARCHAR(50) NOT NULL DEFAULT (''),
    sScripName VARCHAR(100) NOT NULL DEFAULT (''),
    sISINNo VARCHAR(20) NOT NULL,
    nQuantity INT NOT NULL,
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    sBatchId VARCHAR(50) NOT NULL DEFAULT (''),
    sInitiatedBy VARCHAR(50) NOT NULL DEFAULT (''),
    sResponseStatus VARCHAR(1) NOT NULL DEFAULT ('N'),
    dtDateTime DATETIME NULL DEFAULT (GETDATE())
)
GO

-- The DP bank's answer to a request, per transaction reference and ISIN (stp_InsertDPBankResponse:
-- appId, message type, txn ref, user, group, exchange, bank, client id, beneficiary id, ISIN,
-- quantity, bank ref, response code (0 = success), response message[, bank response code]).
CREATE TABLE tbl_DPBankResponse (
    iResponseId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sAppId VARCHAR(50) NOT NULL DEFAULT (''),
    nMessageType INT NOT NULL,
    sDPTxnRefNo VARCHAR(50) NOT NULL,
    sUserId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sExchange VARCHAR(10) NOT NULL DEFAULT (''),
    sDPBankId VARCHAR(20) NOT NULL,
    sDPClientId VARCHAR(50) NOT NULL DEFAULT (''),
    sDPBeneficiaryId VARCHAR(50) NOT NULL DEFAULT (''),
    sISINNo VARCHAR(20) NOT NULL,
    nQuantity INT NOT NULL,
    sDPBankRefNo VARCHAR(50) NOT NULL DEFAULT (''),
    nResponseCode INT NOT NULL,
    sResponseMsg VARCHAR(200) NOT NULL DEFAULT (''),
    sRespCode VARCHAR(20) NOT NULL DEFAULT (''),
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- Holdings marked in the DP (stp_UpdateHoldingView adds a signed quantity).
CREATE TABLE tbl_DPHoldingView (
    sUserId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sDPBankId VARCHAR(20) NOT NULL,
    sDPClientId VARCHAR(50) NOT NULL DEFAULT (''),
    sDPBeneficiaryId VARCHAR(50) NOT NULL DEFAULT (''),
    sISINNo VARCHAR(20) NOT NULL,
    nQuantity INT NOT NULL DEFAULT (0),
    dtUpdatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- What frmDPUpdateTransaction did to a transaction (stp_DPInsertTransactionUpdateLog: user, group,
-- scrip, ISIN, quantity, client id (PG_DPReportView ON) or beneficiary id, message, 'S'/'F',
-- 'H'/'R'/' ', bank).
CREATE TABLE tbl_DPTransactionUpdateLog (
    iLogId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sUserId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sScripName VARCHAR(100) NOT NULL DEFAULT (''),
    sISINNo VARCHAR(20) NOT NULL DEFAULT (''),
    nQuantity INT NOT NULL DEFAULT (0),
    sDPClientBeneficiaryId VARCHAR(50) NOT NULL DEFAULT (''),
    sErrorMsg VARCHAR(200) NOT NULL DEFAULT (''),
    sStatus VARCHAR(1) NOT NULL,
    sTransType VARCHAR(1) NOT NULL DEFAULT (' '),
    sDPBankId VARCHAR(20) NOT NULL DEFAULT (''),
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- Sample transactions. March 2024 rows of CLIENT2..CLIENT4 are the history the DP views and
-- report read (tests count them: leave them as they are); the April 2024 rows of CLIENT1 (the ODIN
-- user of WebAdmin) are open failed and incomplete ones to complete, ignore or roll back.
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (1, 'DPH24030501', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'HDFCBANK', 'INE040A01034', 100, 'HOLD REQUEST', '', '2024-03-05T10:15:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (1, 'DPH24030601', 'CLIENT3', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'BRK01', 'RELIANCE', 'INE002A01018', 50, 'HOLD REQUEST', 'ADMIN', '2024-03-06T11:30:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (1, 'DPH24030701', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'INFY', 'INE009A01021', 25, 'HOLD REQUEST', '', '2024-03-07T09:45:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (1, 'DPH24030702', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'INFY', 'INE009A01021', 15, 'HOLD REQUEST', '', '2024-03-07T16:20:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (1, 'DPH24030801', 'CLIENT4', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'SBI', '20456784', '1301760020456784', '', 'SBIN', 'INE062A01020', 30, 'HOLD REQUEST', '', '2024-03-08T12:00:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (1, 'DPH00000001', 'CLIENT3', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'BRK01', 'TCS', 'INE467B01029', 10, 'HOLD REQUEST', 'RMS', NULL)
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (2, 'DPR24031101', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'HDFCBANK', 'INE040A01034', 40, 'RELEASE REQUEST', '', '2024-03-11T14:05:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (2, 'DPR24031201', 'CLIENT3', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'BRK01', 'TCS', 'INE467B01029', 5, 'RELEASE REQUEST', '', '2024-03-12T15:20:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (2, 'DPR24031301', 'CLIENT2', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'BRK01', 'HDFCBANK', 'INE040A01034', 10, 'RELEASE REQUEST', '', '2024-03-13T10:00:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (1, 'DPH24040201', 'CLIENT1', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456780', '1201090010456780', 'BRK01', 'ITC', 'INE154A01025', 200, 'HOLD REQUEST', '', '2024-04-02T10:00:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (1, 'DPH24040301', 'CLIENT1', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456780', '1201090010456780', 'BRK01', 'WIPRO', 'INE075A01022', 60, 'HOLD REQUEST', '', '2024-04-03T11:00:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (2, 'DPR24040401', 'CLIENT1', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456780', '1201090010456780', 'BRK01', 'ITC', 'INE154A01025', 80, 'RELEASE REQUEST', '', '2024-04-04T12:00:00')
GO
INSERT INTO tbl_DPBankRequest (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sDealerCode, sManagerId, sExchange, sDPBankId,
    sDPClientId, sDPBeneficiaryId, sBrokerId, sScripName, sISINNo, nQuantity, sDescription, sInitiatedBy, dtDateTime)
VALUES (2, 'DPR24040501', 'CLIENT1', 'GRP1', 'DEALER1', '127.0.0.1', 'NSE', 'HDFC', '10456780', '1201090010456780', 'BRK01', 'ITC', 'INE154A01025', 20, 'RELEASE REQUEST', '', '2024-04-05T13:00:00')
GO

-- Answers: success (0) for the first INFY hold, the HDFCBANK and SBIN holds, the TCS hold without a
-- date and the first HDFCBANK release; failure (1) for the RELIANCE hold, the TCS release and the
-- ITC hold and release of April. The second INFY hold, the second HDFCBANK release and the WIPRO
-- hold of April have none (incomplete).
INSERT INTO tbl_DPBankResponse (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sDPBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES (1, 'DPH24030501', 'CLIENT2', 'GRP1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'INE040A01034', 100, 'HB240305001', 0, 'HOLD RESPONSE SUCCESS', '0000', '2024-03-05T10:15:20')
GO
INSERT INTO tbl_DPBankResponse (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sDPBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES (1, 'DPH24030601', 'CLIENT3', 'GRP1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'INE002A01018', 50, 'HB240306001', 1, 'Insufficient free balance', '0105', '2024-03-06T11:30:20')
GO
INSERT INTO tbl_DPBankResponse (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sDPBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES (1, 'DPH24030701', 'CLIENT2', 'GRP1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'INE009A01021', 25, 'HB240307001', 0, 'HOLD RESPONSE SUCCESS', '0000', '2024-03-07T09:45:20')
GO
INSERT INTO tbl_DPBankResponse (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sDPBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES (1, 'DPH24030801', 'CLIENT4', 'GRP1', 'NSE', 'SBI', '20456784', '1301760020456784', 'INE062A01020', 30, 'SB240308001', 0, 'HOLD RESPONSE SUCCESS', '0000', '2024-03-08T12:00:20')
GO
INSERT INTO tbl_DPBankResponse (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sDPBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES (1, 'DPH00000001', 'CLIENT3', 'GRP1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'INE467B01029', 10, 'HB000000001', 0, 'HOLD RESPONSE SUCCESS', '0000', '2024-02-29T09:00:00')
GO
INSERT INTO tbl_DPBankResponse (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sDPBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES (2, 'DPR24031101', 'CLIENT2', 'GRP1', 'NSE', 'HDFC', '10456781', '1201090010456781', 'INE040A01034', 40, 'HB240311001', 0, 'RELEASE RESPONSE SUCCESS', '0000', '2024-03-11T14:05:20')
GO
INSERT INTO tbl_DPBankResponse (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sDPBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES (2, 'DPR24031201', 'CLIENT3', 'GRP1', 'NSE', 'HDFC', '10456782', '1201090010456782', 'INE467B01029', 5, 'HB240312001', 1, 'Lien not found', '0112', '2024-03-12T15:20:20')
GO
INSERT INTO tbl_DPBankResponse (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sDPBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES (1, 'DPH24040201', 'CLIENT1', 'GRP1', 'NSE', 'HDFC', '10456780', '1201090010456780', 'INE154A01025', 200, 'HB240402001', 1, 'Insufficient free balance', '0105', '2024-04-02T10:00:20')
GO
INSERT INTO tbl_DPBankResponse (nMessageType, sDPTxnRefNo, sUserId, sGroupId, sExchange, sDPBankId, sDPClientId, sDPBeneficiaryId, sISINNo, nQuantity, sDPBankRefNo, nResponseCode, sResponseMsg, sRespCode, dtDateTime)
VALUES (2, 'DPR24040401', 'CLIENT1', 'GRP1', 'NSE', 'HDFC', '10456780', '1201090010456780', 'INE154A01025', 80, 'HB240404001', 1, 'Lien not found', '0112', '2024-04-04T12:00:20')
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

INSERT INTO tbl_DPTransactionUpdateLog (sUserId, sGroupId, sScripName, sISINNo, nQuantity, sDPClientBeneficiaryId, sErrorMsg, sStatus, sTransType, sDPBankId, dtDateTime)
VALUES ('CLIENT3', 'GRP1', 'TCS', 'INE467B01029', 10, '10456782', 'Transaction updated successfully', 'S', 'H', 'HDFC', '2024-03-14T10:00:00')
GO
INSERT INTO tbl_DPTransactionUpdateLog (sUserId, sGroupId, sScripName, sISINNo, nQuantity, sDPClientBeneficiaryId, sErrorMsg, sStatus, sTransType, sDPBankId, dtDateTime)
VALUES ('CLIENT2', 'GRP1', 'HDFCBANK', 'INE040A01034', 10, '10456781', 'Beneficiary account is not mapped with the Client', 'F', 'R', 'HDFC', '2024-03-14T10:05:00')
GO
INSERT INTO tbl_DPTransactionUpdateLog (sUserId, sGroupId, sScripName, sISINNo, nQuantity, sDPClientBeneficiaryId, sErrorMsg, sStatus, sTransType, sDPBankId, dtDateTime)
VALUES ('CLIENT4', 'GRP1', 'SBIN', 'INE062A01020', 30, '20456784', 'Transaction ignored successfully', 'S', 'H', 'SBI', '2024-03-15T09:30:00')
GO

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

-- Without an id: the DP list ('-' first). With one: that DP's URLs, status, vendor, keys and relation id.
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

-- Dates come as 'MM/dd/yyyy hh:mm:ss tt' text, or '' for all dates. @sDateFlag 'N' compares calendar
-- days, 'T' the date and time. @nMessageType 1 = holds, 2 = releases; @sStatus A all, S success
-- (response code 0), F failure (another code or no response yet). @sUserId, @sDPBankId: '' for all.
CREATE PROCEDURE stp_GetDPHoldReleaseDetails
    @sStatus VARCHAR(1), @nMessageType INT, @sFromDate VARCHAR(30), @sToDate VARCHAR(30), @sUserId VARCHAR(50),
    @sDPBankId VARCHAR(20), @sDateFlag VARCHAR(1), @sDPView VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT q.sDPTxnRefNo, r.sDPBankRefNo, q.sUserId, q.sGroupId, q.sDPClientId, q.sDPBeneficiaryId, q.sISINNo, q.nQuantity,
        q.dtDateTime, r.nResponseCode, q.sInitiatedBy
    FROM tbl_DPBankRequest q
        LEFT JOIN tbl_DPBankResponse r ON r.sDPTxnRefNo = q.sDPTxnRefNo AND r.sISINNo = q.sISINNo AND r.nMessageType = q.nMessageType
    WHERE q.nMessageType = @nMessageType
        AND (@sStatus = 'A' OR (@sStatus = 'S' AND r.nResponseCode = 0) OR (@sStatus = 'F' AND (r.nResponseCode IS NULL OR r.nResponseCode <> 0)))
        AND (@sUserId = '' OR q.sUserId = @sUserId)
        AND (@sDPBankId = '' OR q.sDPBankId = @sDPBankId)
        AND (@sFromDate = ''
            OR (@sDateFlag = 'T' AND q.dtDateTime BETWEEN CONVERT(DATETIME, @sFromDate) AND CONVERT(DATETIME, @sToDate))
            OR (@sDateFlag <> 'T' AND CONVERT(DATE, q.dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate))))
    ORDER BY q.dtDateTime, q.sDPTxnRefNo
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
        SELECT CONVERT(DATE, q.dtDateTime) AS dtDateTime, q.sISINNo,
            SUM(CASE WHEN q.nMessageType = 1 THEN q.nQuantity ELSE -q.nQuantity END) AS nQuantity
        FROM tbl_DPBankRequest q
            INNER JOIN tbl_DPBankResponse r ON r.sDPTxnRefNo = q.sDPTxnRefNo AND r.sISINNo = q.sISINNo AND r.nMessageType = q.nMessageType
        WHERE r.nResponseCode = 0 AND q.sDPBankId = @sDPBankId AND q.dtDateTime IS NOT NULL
            AND (@sFromDate = '' OR CONVERT(DATE, q.dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate)))
        GROUP BY CONVERT(DATE, q.dtDateTime), q.sISINNo
        ORDER BY CONVERT(DATE, q.dtDateTime), q.sISINNo
    ELSE IF @nFormat = 2
        SELECT CONVERT(DATE, q.dtDateTime) AS dtDateTime, q.sUserId, q.sDPClientId, q.sISINNo,
            SUM(CASE WHEN q.nMessageType = 1 THEN q.nQuantity ELSE -q.nQuantity END) AS nQuantity
        FROM tbl_DPBankRequest q
            INNER JOIN tbl_DPBankResponse r ON r.sDPTxnRefNo = q.sDPTxnRefNo AND r.sISINNo = q.sISINNo AND r.nMessageType = q.nMessageType
        WHERE r.nResponseCode = 0 AND q.sDPBankId = @sDPBankId AND q.dtDateTime IS NOT NULL
            AND (@sFromDate = '' OR CONVERT(DATE, q.dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate)))
        GROUP BY CONVERT(DATE, q.dtDateTime), q.sUserId, q.sDPClientId, q.sISINNo
        ORDER BY CONVERT(DATE, q.dtDateTime), q.sUserId, q.sISINNo
    ELSE IF @sReportView = 'ON'
        SELECT q.sUserId AS [User ID], q.sGroupId AS [Group ID], q.sDPClientId AS [DP Beneficiary ID], q.sISINNo AS [ISIN No.],
            CASE WHEN q.nMessageType = 1 THEN q.nQuantity ELSE -q.nQuantity END AS [Qty], q.dtDateTime AS [Transaction Date]
        FROM tbl_DPBankRequest q
            INNER JOIN tbl_DPBankResponse r ON r.sDPTxnRefNo = q.sDPTxnRefNo AND r.sISINNo = q.sISINNo AND r.nMessageType = q.nMessageType
        WHERE r.nResponseCode = 0 AND q.sDPBankId = @sDPBankId AND q.dtDateTime IS NOT NULL
            AND (@sFromDate = '' OR CONVERT(DATE, q.dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate)))
        ORDER BY q.dtDateTime
    ELSE
        SELECT q.sUserId AS [User ID], q.sGroupId AS [Group ID], q.sDPBeneficiaryId AS [DP Beneficiary ID], q.sISINNo AS [ISIN No.],
            CASE WHEN q.nMessageType = 1 THEN q.nQuantity ELSE -q.nQuantity END AS [Qty], q.dtDateTime AS [Transaction Date]
        FROM tbl_DPBankRequest q
            INNER JOIN tbl_DPBankResponse r ON r.sDPTxnRefNo = q.sDPTxnRefNo AND r.sISINNo = q.sISINNo AND r.nMessageType = q.nMessageType
        WHERE r.nResponseCode = 0 AND q.sDPBankId = @sDPBankId AND q.dtDateTime IS NOT NULL
            AND (@sFromDate = '' OR CONVERT(DATE, q.dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate)))
        ORDER BY q.dtDateTime
END
GO

-- The update log. @sTransType '' / 'H' / 'R'; @sDPBankId '' or '-' for all DPs; @sUserId '' for all.
CREATE PROCEDURE stp_GetUpdateTransactionLogs
    @sStatus VARCHAR(1), @sFromDate VARCHAR(30), @sToDate VARCHAR(30), @sDateFlag VARCHAR(1), @sTransType VARCHAR(1),
    @sDPBankId VARCHAR(20), @sUserId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sDPBankId, CASE sTransType WHEN 'H' THEN 'HOLD' WHEN 'R' THEN 'RELEASE' ELSE '' END AS TransType, sUserId, sGroupId,
        sScripName AS sScripname, sISINNo, nQuantity, sDPClientBeneficiaryId AS sDPBeneficiaryId, sDPClientBeneficiaryId,
        CASE sStatus WHEN 'S' THEN 'SUCCESS' ELSE 'FAILURE' END AS Status, sErrorMsg, dtDateTime
    FROM tbl_DPTransactionUpdateLog
    WHERE (@sStatus = 'A' OR sStatus = @sStatus)
        AND (@sTransType = '' OR sTransType = @sTransType)
        AND (LTRIM(RTRIM(@sDPBankId)) IN ('', '-') OR sDPBankId = LTRIM(RTRIM(@sDPBankId)))
        AND (LTRIM(RTRIM(@sUserId)) = '' OR sUserId = LTRIM(RTRIM(@sUserId)))
        AND (@sFromDate = ''
            OR (@sDateFlag = 'T' AND dtDateTime BETWEEN CONVERT(DATETIME, @sFromDate) AND CONVERT(DATETIME, @sToDate))
            OR (@sDateFlag <> 'T' AND CONVERT(DATE, dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate))))
    ORDER BY dtDateTime, iLogId
END
GO

-- Open transactions that failed (a response other than 0) or are incomplete (no response yet).
-- The screen sends the DP and user with a leading space; ' -' / ' ' mean all.
CREATE PROCEDURE stp_GetDPFailedTransactionLogs
    @sFromDate VARCHAR(30), @sToDate VARCHAR(30), @sDateFlag VARCHAR(1), @sTransType VARCHAR(1), @sDPBankId VARCHAR(21), @sUserId VARCHAR(51)
AS
BEGIN
    SET NOCOUNT ON
    SELECT CASE q.nMessageType WHEN 1 THEN 'HOLD' ELSE 'RELEASE' END AS TransType, q.sUserId, q.sGroupId, q.sScripName AS sScripname,
        q.sISINNo, q.nQuantity, q.dtDateTime, q.sDPTxnRefNo, q.sDealerCode, q.sDPBeneficiaryId, q.sDPClientId, q.sDPBankId,
        q.sBrokerId, q.sExchange, q.sManagerId
    FROM tbl_DPBankRequest q
        LEFT JOIN tbl_DPBankResponse r ON r.sDPTxnRefNo = q.sDPTxnRefNo AND r.sISINNo = q.sISINNo AND r.nMessageType = q.nMessageType
    WHERE q.sResponseStatus = 'N' AND (r.nResponseCode IS NULL OR r.nResponseCode <> 0)
        AND (@sTransType = '' OR q.nMessageType = CASE @sTransType WHEN 'H' THEN 1 ELSE 2 END)
        AND (LTRIM(RTRIM(@sDPBankId)) IN ('', '-') OR q.sDPBankId = LTRIM(RTRIM(@sDPBankId)))
        AND (LTRIM(RTRIM(@sUserId)) = '' OR q.sUserId = LTRIM(RTRIM(@sUserId)))
        AND (@sFromDate = ''
            OR (@sDateFlag = 'T' AND q.dtDateTime BETWEEN CONVERT(DATETIME, @sFromDate) AND CONVERT(DATETIME, @sToDate))
            OR (@sDateFlag <> 'T' AND CONVERT(DATE, q.dtDateTime) BETWEEN CONVERT(DATE, CONVERT(DATETIME, @sFromDate)) AND CONVERT(DATE, CONVERT(DATETIME, @sToDate))))
    ORDER BY q.dtDateTime, q.sDPTxnRefNo
END
GO
