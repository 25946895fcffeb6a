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

-- PG Config (frmPGConfiguration): periodicities, products and their market segments and periodicities,
-- banks and their credentials, vendor banks, bank mappings, members, merchant details, S2S accounts.

-- Periodicities of each ODIN manager version, in the columns frmLoadPeriodicity's bulk copy writes;
-- sActive "1" marks a PG periodicity (Periodicity tab).
CREATE TABLE tbl_PeriodicityMaster (
    nPeriodicityId BIGINT NOT NULL,
    sPeriodicityName VARCHAR(100) NOT NULL DEFAULT (''),
    nMarketSegmentId INT NOT NULL DEFAULT (0),
    sActive VARCHAR(1) NOT NULL DEFAULT ('1'),
    sVersionNumber VARCHAR(20) NOT NULL,
    PRIMARY KEY (nPeriodicityId, sVersionNumber)
)
GO

-- Market segments of each manager version (Product Master tab).
CREATE TABLE tbl_MarketSegmentMaster (
    nMarketSegmentId INT NOT NULL,
    sMktSegName VARCHAR(100) NOT NULL DEFAULT (''),
    sVersionNumber VARCHAR(20) NOT NULL,
    PRIMARY KEY (nMarketSegmentId, sVersionNumber)
)
GO

-- Products, one row per manager version they are offered in (Product Master tab).
CREATE TABLE tbl_ProductMaster (
    sProductId VARCHAR(20) NOT NULL,
    sProductName VARCHAR(100) NOT NULL,
    sVersionNumber VARCHAR(20) NOT NULL,
    PRIMARY KEY (sProductId, sVersionNumber)
)
GO

-- A product's market segments per version, in the order set with Up/Down (Product Master tab).
CREATE TABLE tbl_PGMappedMarketSegment (
    sProductId VARCHAR(20) NOT NULL,
    nMarketSegmentId INT NOT NULL,
    sVersionNumber VARCHAR(20) NOT NULL,
    nSequence INT NOT NULL DEFAULT (0)
)
GO

-- A product's display name and bank display mode per version (Product tab; 0 = all banks, 1 = mapped
-- banks). Kept apart from tbl_ProductMaster, which the Product Master tab rewrites on every save.
CREATE TABLE tbl_ProductDisplayDetails (
    sProductId VARCHAR(20) NOT NULL,
    sVersionNumber VARCHAR(20) NOT NULL,
    sDisplayName VARCHAR(100) NOT NULL DEFAULT (''),
    nBankMapping INT NOT NULL DEFAULT (0),
    PRIMARY KEY (sProductId, sVersionNumber)
)
GO

-- A product's periodicities per version; sActive "1" = sent to the ODIN manager (Product tab).
CREATE TABLE tbl_PGMappedPeriodicity (
    sProductId VARCHAR(20) NOT NULL,
    nPGPeriodicityId BIGINT NOT NULL,
    sActive VARCHAR(1) NOT NULL DEFAULT ('1'),
    sVersionNumber VARCHAR(20) NOT NULL
)
GO

-- The gateway's banks (Bank Details tab); bS2SBank marks the server-to-server bank (S2S Details tab).
-- sInterfaceType EPI (name/value replies) or S2S (FCR XML) and nGroupId tell AllBankResponse how to
-- read a bank's replies (stp_GetActiveBankDetails). sActive and nBlockThirdParty hold "1"/"0", as the
-- Bank Details tab saves and reads them.
CREATE TABLE tbl_BankMaster (
    sBankId VARCHAR(50) NOT NULL PRIMARY KEY,
    sBankName VARCHAR(100) NOT NULL DEFAULT (''),
    sBankURL VARCHAR(500) NOT NULL DEFAULT (''),
    sReturnURL VARCHAR(500) NOT NULL DEFAULT (''),
    bReconciliation BIT NOT NULL DEFAULT (0),
    sReconciliationURL VARCHAR(500) NOT NULL DEFAULT (''),
    sInterfaceType VARCHAR(10) NOT NULL DEFAULT ('EPI'),
    nGroupId INT NOT NULL DEFAULT (0),
    sActive VARCHAR(1) NOT NULL DEFAULT ('1'),
    nBlockThirdParty INT NOT NULL DEFAULT (0),
    bS2SBank BIT NOT NULL DEFAULT (0)
)
GO

-- A bank's web-service login; the password is stored encrypted (Functions.Encrypting).
CREATE TABLE tbl_BankCredentials (
    sBankId VARCHAR(20) NOT NULL PRIMARY KEY,
    sUserName VARCHAR(100) NOT NULL DEFAULT (''),
    sPassword VARCHAR(200) NOT NULL DEFAULT ('')
)
GO

-- Aggregators ("mapping banks") and the vendor banks each one offers (Vendor Banks Details tab).
CREATE TABLE tbl_PGMappingBankMaster (
    sMappingBankId VARCHAR(20) NOT NULL PRIMARY KEY,
    sMappingBankName VARCHAR(100) NOT NULL DEFAULT ('')
)
GO

CREATE TABLE tbl_PGMappedBanks (
    sMappingBankId VARCHAR(20) NOT NULL,
    sMappedBankId VARCHAR(20) NOT NULL,
    sMappedBankName VARCHAR(100) NOT NULL DEFAULT (''),
    sActive VARCHAR(1) NOT NULL DEFAULT ('1'),
    PRIMARY KEY (sMappingBankId, sMappedBankId)
)
GO

-- Which vendor bank serves a bank through each aggregator ('' = the bank directly), on or off
-- (Bank Mapping tab). cNewMappedBank "Y" = added on the screen, "N" = system defined.
CREATE TABLE tbl_PGBankMapping (
    sBankId VARCHAR(20) NOT NULL,
    sMappedBankId VARCHAR(20) NOT NULL,
    sMappedBankName VARCHAR(100) NOT NULL DEFAULT (''),
    sAggregatorBankId VARCHAR(20) NOT NULL DEFAULT (''),
    nStatus INT NOT NULL DEFAULT (1),
    cNewMappedBank VARCHAR(1) NOT NULL DEFAULT ('Y'),
    PRIMARY KEY (sBankId, sAggregatorBankId)
)
GO

-- Members (Member Details tab); the password is stored encrypted.
CREATE TABLE tbl_MemberMaster (
    sMemberId VARCHAR(20) NOT NULL PRIMARY KEY,
    sMemberName VARCHAR(100) NOT NULL DEFAULT (''),
    sMemberPassword VARCHAR(200) NOT NULL DEFAULT ('')
)
GO

-- A merchant's settings for bank + product (+ member) (Merchant Details tab); password encrypted.
-- sGroupId: the group a member login serves when XPLAZA is on (stp_GetBankMerchantAndGroupId).
CREATE TABLE tbl_BankProductMapping (
    sBankId VARCHAR(20) NOT NULL,
    sProductId VARCHAR(20) NOT NULL,
    sMemberId VARCHAR(20) NOT NULL DEFAULT (''),
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sMerchantId VARCHAR(100) NOT NULL DEFAULT (''),
    sMerchantName VARCHAR(200) NOT NULL DEFAULT (''),
    sActive VARCHAR(1) NOT NULL DEFAULT ('0'),
    nBlockThirdParty INT NOT NULL DEFAULT (0),
    sMemberLoginId VARCHAR(200) NOT NULL DEFAULT (''),
    sMemberPassword VARCHAR(500) NOT NULL DEFAULT (''),
    sATOMRequestHASHKey VARCHAR(500) NOT NULL DEFAULT (''),
    sATOMResponseHASHKey VARCHAR(500) NOT NULL DEFAULT (''),
    PRIMARY KEY (sBankId, sProductId, sMemberId)
)
GO

-- The vendor banks an aggregator may use for a product, on ("1") or off (Merchant Details tab).
CREATE TABLE tbl_PGAggregatorBankMapping (
    sProductId VARCHAR(20) NOT NULL,
    sBankId VARCHAR(20) NOT NULL,
    sAggregatorMappedBankId VARCHAR(20) NOT NULL,
    sStatus VARCHAR(1) NOT NULL DEFAULT ('1'),
    PRIMARY KEY (sProductId, sBankId, sAggregatorMappedBankId)
)
GO

-- A merchant's account for a server-to-server product (S2S Details tab).
CREATE TABLE tbl_MerchantAccountDetails (
    sMerchantId VARCHAR(100) NOT NULL,
    sProductId VARCHAR(20) NOT NULL,
    sAccountId VARCHAR(50) NOT NULL DEFAULT (''),
    sAccountNo VARCHAR(50) NOT NULL DEFAULT (''),
    PRIMARY KEY (sMerchantId, sProductId)
)
GO

-- The local ODIN manager's version (10.0.0.0) with two market segments, their periodicities, and three
-- products; the banks the settings allow (HDFC and the S2S bank HDFCS2S at their BankHost services; ICI,
-- ATOMPG and RAZORPAY with the status services PG Reconciliation asks),
-- the aggregators and a few vendor banks, and the direct and aggregator mappings of two banks; the S2S
-- bank's merchant for NSE CASH.
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (101, 'NSE Cash Daily', 1, '1', '10.0.0.0')
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (102, 'NSE Cash Expiry', 1, '1', '10.0.0.0')
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (201, 'NSE Derivatives Daily', 2, '1', '10.0.0.0')
INSERT INTO tbl_PeriodicityMaster (nPeriodicityId, sPeriodicityName, nMarketSegmentId, sActive, sVersionNumber) VALUES (202, 'NSE Derivatives Expiry', 2, '0', '10.0.0.0')
INSERT INTO tbl_MarketSegmentMaster (nMarketSegmentId, sMktSegName, sVersionNumber) VALUES (1, 'NSE Cash', '10.0.0.0')
INSERT INTO tbl_MarketSegmentMaster (nMarketSegmentId, sMktSegName, sVersionNumber) VALUES (2, 'NSE Derivatives', '10.0.0.0')
INSERT INTO tbl_ProductMaster (sProductId, sProductName, sVersionNumber) VALUES ('1', 'NSE CASH', '10.0.0.0')
INSERT INTO tbl_ProductMaster (sProductId, sProductName, sVersionNumber) VALUES ('2', 'NSE FNO', '10.0.0.0')
INSERT INTO tbl_ProductMaster (sProductId, sProductName, sVersionNumber) VALUES ('3', 'BSE CASH', '10.0.0.0')
INSERT INTO tbl_PGMappedMarketSegment (sProductId, nMarketSegmentId, sVersionNumber, nSequence) VALUES ('1', 1, '10.0.0.0', 1)
INSERT INTO tbl_PGMappedMarketSegment (sProductId, nMarketSegmentId, sVersionNumber, nSequence) VALUES ('2', 2, '10.0.0.0', 1)
INSERT INTO tbl_ProductDisplayDetails (sProductId, sVersionNumber, sDisplayName, nBankMapping) VALUES ('1', '10.0.0.0', 'Equity', 0)
INSERT INTO tbl_PGMappedPeriodicity (sProductId, nPGPeriodicityId, sActive, sVersionNumber) VALUES ('1', 101, '1', '10.0.0.0')
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL, sInterfaceType, nGroupId, sActive, nBlockThirdParty, bS2SBank)
    VALUES ('HDFC', 'HDFC Bank', 'http://127.0.0.1:8089/pay/hdfc', 'http://127.0.0.1/pg/response', 1, '', 'EPI', 0, '1', 0, 0)
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL, sInterfaceType, nGroupId, sActive, nBlockThirdParty, bS2SBank)
    VALUES ('ICI', 'ICICI Bank', 'http://127.0.0.1:8089/pay/ici', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/ici', 'EPI', 0, '1', 0, 0)
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL, sInterfaceType, nGroupId, sActive, nBlockThirdParty, bS2SBank)
    VALUES ('ATOMPG', 'ATOM', 'http://127.0.0.1:8089/pay/atom', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/atom', 'EPI', 0, '1', 0, 0)
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL, sInterfaceType, nGroupId, sActive, nBlockThirdParty, bS2SBank)
    VALUES ('RAZORPAY', 'RazorPay', 'http://127.0.0.1:8089/razorpay/', 'http://127.0.0.1/pg/response', 1, '', 'EPI', 0, '1', 0, 0)
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL, sInterfaceType, nGroupId, sActive, nBlockThirdParty, bS2SBank)
    VALUES ('HDFCS2S', 'HDFC Bank S2S', 'http://127.0.0.1:8089/fcr', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/fcr', 'S2S', 3, '1', 0, 1)
INSERT INTO tbl_PGMappingBankMaster (sMappingBankId, sMappingBankName) VALUES ('ATOMPG', 'ATOM')
INSERT INTO tbl_PGMappingBankMaster (sMappingBankId, sMappingBankName) VALUES ('TechView1', 'TechProcess')
INSERT INTO tbl_PGMappingBankMaster (sMappingBankId, sMappingBankName) VALUES ('BILL', 'BillDesk')
INSERT INTO tbl_PGMappingBankMaster (sMappingBankId, sMappingBankName) VALUES ('RAZORPAY', 'RazorPay')
INSERT INTO tbl_PGMappingBankMaster (sMappingBankId, sMappingBankName) VALUES ('PAYTM', 'Paytm')
INSERT INTO tbl_PGMappingBankMaster (sMappingBankId, sMappingBankName) VALUES ('PAYU', 'PayU')
INSERT INTO tbl_PGMappedBanks (sMappingBankId, sMappedBankId, sMappedBankName, sActive) VALUES ('ATOMPG', '1001', 'ATOM HDFC Bank', '1')
INSERT INTO tbl_PGMappedBanks (sMappingBankId, sMappedBankId, sMappedBankName, sActive) VALUES ('ATOMPG', '1002', 'ATOM ICICI Bank', '1')
INSERT INTO tbl_PGMappedBanks (sMappingBankId, sMappedBankId, sMappedBankName, sActive) VALUES ('RAZORPAY', 'HDFC', 'RazorPay HDFC Bank', '1')
INSERT INTO tbl_PGBankMapping (sBankId, sMappedBankId, sMappedBankName, sAggregatorBankId, nStatus, cNewMappedBank) VALUES ('HDFC', 'HDFC', 'HDFC Bank', '', 1, 'N')
INSERT INTO tbl_PGBankMapping (sBankId, sMappedBankId, sMappedBankName, sAggregatorBankId, nStatus, cNewMappedBank) VALUES ('HDFC', '1001', 'HDFC Bank', 'ATOMPG', 1, 'Y')
INSERT INTO tbl_PGBankMapping (sBankId, sMappedBankId, sMappedBankName, sAggregatorBankId, nStatus, cNewMappedBank) VALUES ('ICI', 'ICI', 'ICICI Bank', '', 1, 'N')
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMemberId, sMerchantId, sMerchantName, sActive) VALUES ('HDFCS2S', '1', '', 'S2SMERCHANT1', 'Equity S2S', '1')
GO

-- Manager versions known to the gateway, after the placeholder row ''.
CREATE PROCEDURE stp_GetListOfManagerVersions
AS
BEGIN
    SET NOCOUNT ON
    SELECT sVersionNumber FROM (
        SELECT '' AS sVersionNumber, 0 AS nOrder
        UNION SELECT sVersionNumber, 1 FROM tbl_PeriodicityMaster
        UNION SELECT sVersionNumber, 1 FROM tbl_MarketSegmentMaster
    ) v ORDER BY nOrder, sVersionNumber
END
GO

CREATE PROCEDURE stp_GetPGPeriodicityForManagerVersion
    @ManagerVersion VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT nPeriodicityId AS nPGPeriodicityId, sPeriodicityName AS sPGPeriodicityName, sActive
    FROM tbl_PeriodicityMaster WHERE sVersionNumber = @ManagerVersion ORDER BY nPeriodicityId
END
GO

CREATE PROCEDURE stp_PGSavePeriodicity
    @PeriodicityId BIGINT, @PeriodicityName VARCHAR(100), @Active VARCHAR(1), @ManagerVersion VARCHAR(20)
AS
BEGIN
    UPDATE tbl_PeriodicityMaster SET sPeriodicityName = @PeriodicityName, sActive = @Active
    WHERE nPeriodicityId = @PeriodicityId AND sVersionNumber = @ManagerVersion
END
GO

-- Products of a version ('' = all), after the placeholder row "SELECT PRODUCT" / "0".
CREATE PROCEDURE stp_GetProducts
    @ManagerVersion VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT sProductId, sProductName FROM (
        SELECT '0' AS sProductId, 'SELECT PRODUCT' AS sProductName, 0 AS nOrder
        UNION SELECT sProductId, sProductName, 1 FROM tbl_ProductMaster WHERE @ManagerVersion = '' OR sVersionNumber = @ManagerVersion
    ) p ORDER BY nOrder, sProductName
END
GO

CREATE PROCEDURE stp_GetPGMarketSegmentProducts
    @sManagerVersion VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    EXEC stp_GetProducts @sManagerVersion
END
GO

CREATE PROCEDURE stp_GetProductId
    @sProductName VARCHAR(100)
AS
BEGIN
    SET NOCOUNT ON
    SELECT TOP 1 sProductId FROM tbl_ProductMaster WHERE sProductName = @sProductName
END
GO

-- With '' the product list; with a product id its name, display name and bank display mode in a
-- version ('' = any).
CREATE PROCEDURE stp_GetProductName
    @ProductId VARCHAR(20) = '', @ManagerVersion VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    IF @ProductId = ''
        SELECT DISTINCT sProductId, sProductName FROM tbl_ProductMaster ORDER BY sProductName
    ELSE
        SELECT p.sProductId, p.sProductName, ISNULL(d.sDisplayName, '') AS sDisplayName, ISNULL(d.nBankMapping, 0) AS nBankMapping
        FROM tbl_ProductMaster p LEFT JOIN tbl_ProductDisplayDetails d ON d.sProductId = p.sProductId AND d.sVersionNumber = p.sVersionNumber
        WHERE p.sProductId = @ProductId AND (@ManagerVersion = '' OR p.sVersionNumber = @ManagerVersion)
END
GO

-- Adds a product to a version; a product without an id takes the id of the product of that name, or
-- the next free number. @sMsg tells why nothing was added.
CREATE PROCEDURE stp_InsertNewProduct
    @sVersionNumber VARCHAR(20), @sProductName VARCHAR(100), @sMsg VARCHAR(100) OUTPUT, @sProductId VARCHAR(20)
AS
BEGIN
    SET @sMsg = ''
    IF @sProductId = ''
        SELECT @sProductId = sProductId FROM tbl_ProductMaster WHERE sProductName = @sProductName
    ELSE IF EXISTS (SELECT 1 FROM tbl_ProductMaster WHERE sProductName = @sProductName AND sProductId <> @sProductId)
    BEGIN
        SET @sMsg = 'Product already exists'
        RETURN
    END
    IF EXISTS (SELECT 1 FROM tbl_ProductMaster WHERE sProductId = @sProductId AND sVersionNumber = @sVersionNumber)
    BEGIN
        SET @sMsg = 'Product already exists'
        RETURN
    END
    IF @sProductId = ''
        SELECT @sProductId = CONVERT(VARCHAR(20), ISNULL(MAX(CASE WHEN ISNUMERIC(sProductId) = 1 THEN CONVERT(INT, sProductId) ELSE 0 END), 0) + 1)
        FROM tbl_ProductMaster
    INSERT INTO tbl_ProductMaster (sProductId, sProductName, sVersionNumber) VALUES (@sProductId, @sProductName, @sVersionNumber)
END
GO

CREATE PROCEDURE stp_DeleteNewProduct
    @sProductId VARCHAR(20), @sMsg VARCHAR(200) OUTPUT
AS
BEGIN
    DELETE FROM tbl_PGMappedMarketSegment WHERE sProductId = @sProductId
    DELETE FROM tbl_ProductMaster WHERE sProductId = @sProductId
    IF @@ROWCOUNT > 0
        SET @sMsg = 'Product deleted successfully'
    ELSE
        SET @sMsg = 'Product does not exist'
END
GO

CREATE PROCEDURE stp_GetPGMarketSegmentForManagerVersion
    @sProductId VARCHAR(20), @sManagerVersion VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sMktSegName, nMarketSegmentId FROM tbl_MarketSegmentMaster WHERE sVersionNumber = @sManagerVersion ORDER BY nMarketSegmentId
END
GO

-- A product's market segments in a version ('' = every version), in their order.
CREATE PROCEDURE stp_GetMappedPGMarketSegmentForProduct
    @sProductId VARCHAR(20), @sManagerVersion VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT m.nMarketSegmentId, ISNULL(s.sMktSegName, '') AS sMktSegName, m.sVersionNumber AS sManagerVersion
    FROM tbl_PGMappedMarketSegment m
    LEFT JOIN tbl_MarketSegmentMaster s ON s.nMarketSegmentId = m.nMarketSegmentId AND s.sVersionNumber = m.sVersionNumber
    WHERE m.sProductId = @sProductId AND (@sManagerVersion = '' OR m.sVersionNumber = @sManagerVersion)
    ORDER BY m.sVersionNumber, m.nSequence
END
GO

CREATE PROCEDURE stp_DeleteMappedPGMarketSegment
    @ProductId VARCHAR(20), @ManagerVersion VARCHAR(20)
AS
BEGIN
    DELETE FROM tbl_PGMappedMarketSegment WHERE sProductId = @ProductId AND sVersionNumber = @ManagerVersion
END
GO

CREATE PROCEDURE stp_InsertMappedPGMarketSegment
    @ProductId VARCHAR(20), @SegmentId INT, @ManagerVersion VARCHAR(20), @Sequence INT
AS
BEGIN
    INSERT INTO tbl_PGMappedMarketSegment (sProductId, nMarketSegmentId, sVersionNumber, nSequence)
    VALUES (@ProductId, @SegmentId, @ManagerVersion, @Sequence)
END
GO

-- The active PG periodicities of @ManagerVersion in the market segments mapped to the product for
-- @SegmentVersion (the screen passes the same version twice).
CREATE PROCEDURE stp_GetPGPeriodicityForProduct
    @ProductId VARCHAR(20), @ManagerVersion VARCHAR(20), @SegmentVersion VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT nPeriodicityId AS nPGPeriodicityId, sPeriodicityName AS sPGPeriodicityName
    FROM tbl_PeriodicityMaster
    WHERE sVersionNumber = @ManagerVersion AND sActive = '1'
        AND nMarketSegmentId IN (SELECT nMarketSegmentId FROM tbl_PGMappedMarketSegment WHERE sProductId = @ProductId AND sVersionNumber = @SegmentVersion)
    ORDER BY nPeriodicityId
END
GO

-- A product's periodicities in a version: @Active '1' = the active ones only, '-1' = all.
CREATE PROCEDURE stp_GetMappedPGPeriodicity
    @ProductId VARCHAR(20), @Active VARCHAR(2), @ManagerVersion VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT m.nPGPeriodicityId, ISNULL(p.sPeriodicityName, '') AS sPGPeriodicityName, m.sActive
    FROM tbl_PGMappedPeriodicity m
    LEFT JOIN tbl_PeriodicityMaster p ON p.nPeriodicityId = m.nPGPeriodicityId AND p.sVersionNumber = m.sVersionNumber
    WHERE m.sProductId = @ProductId AND m.sVersionNumber = @ManagerVersion AND (@Active = '-1' OR m.sActive = @Active)
    ORDER BY m.nPGPeriodicityId
END
GO

-- Selects 1 when another product of the version has the display name, else saves and selects 0.
CREATE PROCEDURE stp_PGSaveProductMaster
    @ProductId VARCHAR(20), @ManagerVersion VARCHAR(20), @DisplayName VARCHAR(100), @BankMapping INT
AS
BEGIN
    SET NOCOUNT ON
    IF @DisplayName <> '' AND EXISTS (SELECT 1 FROM tbl_ProductDisplayDetails d
        INNER JOIN tbl_ProductMaster p ON p.sProductId = d.sProductId AND p.sVersionNumber = d.sVersionNumber
        WHERE d.sVersionNumber = @ManagerVersion AND d.sDisplayName = @DisplayName AND d.sProductId <> @ProductId)
    BEGIN
        SELECT 1
        RETURN
    END
    UPDATE tbl_ProductDisplayDetails SET sDisplayName = @DisplayName, nBankMapping = @BankMapping
    WHERE sProductId = @ProductId AND sVersionNumber = @ManagerVersion
    IF @@ROWCOUNT = 0
        INSERT INTO tbl_ProductDisplayDetails (sProductId, sVersionNumber, sDisplayName, nBankMapping)
        VALUES (@ProductId, @ManagerVersion, @DisplayName, @BankMapping)
    SELECT 0
END
GO

CREATE PROCEDURE stp_ClearMappedPGPeriodicity
    @ProductId VARCHAR(20), @ManagerVersion VARCHAR(20)
AS
BEGIN
    DELETE FROM tbl_PGMappedPeriodicity WHERE sProductId = @ProductId AND sVersionNumber = @ManagerVersion
END
GO

CREATE PROCEDURE stp_InsertMappedPGPeriodicity
    @ProductId VARCHAR(20), @PeriodicityId BIGINT, @Active VARCHAR(1), @ManagerVersion VARCHAR(20)
AS
BEGIN
    INSERT INTO tbl_PGMappedPeriodicity (sProductId, nPGPeriodicityId, sActive, sVersionNumber)
    VALUES (@ProductId, @PeriodicityId, @Active, @ManagerVersion)
END
GO

-- With '' the bank list after the placeholder row '-'; with a bank id its addresses and flags.
CREATE PROCEDURE stp_GetBankDetails
    @BankId VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON
    IF @BankId = ''
        SELECT sBankId, sBankName FROM (
            SELECT '-' AS sBankId, 'Select Bank' AS sBankName, 0 AS nOrder
            UNION SELECT sBankId, sBankName, 1 FROM tbl_BankMaster
        ) b ORDER BY nOrder, sBankName
    ELSE
        SELECT sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL, sActive,
            nBlockThirdParty AS BlockThirdParty
        FROM tbl_BankMaster WHERE sBankId = @BankId
END
GO

CREATE PROCEDURE stp_GetBankCredentials
    @BankId VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sBankId, sUserName, sPassword FROM tbl_BankCredentials WHERE sBankId = @BankId
END
GO

CREATE PROCEDURE stp_UpdateBankDetails
    @BankId VARCHAR(20), @BankName VARCHAR(100), @BankURL VARCHAR(500), @ReturnURL VARCHAR(500), @Active VARCHAR(1),
    @BlockThirdParty INT, @Reconciliation BIT, @ReconciliationURL VARCHAR(500)
AS
BEGIN
    UPDATE tbl_BankMaster SET sBankName = @BankName, sBankURL = @BankURL, sReturnURL = @ReturnURL, sActive = @Active,
        nBlockThirdParty = @BlockThirdParty, bReconciliation = @Reconciliation, sReconciliationURL = @ReconciliationURL
    WHERE sBankId = @BankId
END
GO

CREATE PROCEDURE stp_PGSaveBankAuthDetails
    @BankId VARCHAR(20), @UserName VARCHAR(100), @Password VARCHAR(200)
AS
BEGIN
    UPDATE tbl_BankCredentials SET sUserName = @UserName, sPassword = @Password WHERE sBankId = @BankId
    IF @@ROWCOUNT = 0
        INSERT INTO tbl_BankCredentials (sBankId, sUserName, sPassword) VALUES (@BankId, @UserName, @Password)
END
GO

CREATE PROCEDURE stp_DeleteBankDetails
    @BankId VARCHAR(20)
AS
BEGIN
    DELETE FROM tbl_BankMaster WHERE sBankId = @BankId
    DELETE FROM tbl_BankCredentials WHERE sBankId = @BankId
END
GO

CREATE PROCEDURE stp_PGGetActiveMasterBanks
AS
BEGIN
    SET NOCOUNT ON
    SELECT sBankId, sBankName FROM tbl_BankMaster WHERE sActive = '1' ORDER BY sBankId
END
GO

-- Aggregators after the placeholder row '-1'.
CREATE PROCEDURE stp_GetPGMappingBanks
AS
BEGIN
    SET NOCOUNT ON
    SELECT sMappingBankId, sMappingBankName FROM (
        SELECT '-1' AS sMappingBankId, 'Select Mapping Bank' AS sMappingBankName, 0 AS nOrder
        UNION SELECT sMappingBankId, sMappingBankName, 1 FROM tbl_PGMappingBankMaster
    ) b ORDER BY nOrder, sMappingBankName
END
GO

-- With an aggregator, its vendor banks; without, every active vendor bank keyed
-- "vendorBankId|aggregatorId". Both after the placeholder row '-1'.
CREATE PROCEDURE stp_GetPGMappedBanks
    @MappingBankId VARCHAR(20) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF @MappingBankId IS NULL
        SELECT sMappingId, sMappedBankName FROM (
            SELECT '-1' AS sMappingId, 'Select Vendor Bank' AS sMappedBankName, 0 AS nOrder
            UNION SELECT sMappedBankId + '|' + sMappingBankId, sMappedBankName, 1 FROM tbl_PGMappedBanks WHERE sActive = '1'
        ) b ORDER BY nOrder, sMappedBankName
    ELSE
        SELECT sMappedBankId, sMappedBankName FROM (
            SELECT '-1' AS sMappedBankId, 'Select Vendor Bank' AS sMappedBankName, 0 AS nOrder
            UNION SELECT sMappedBankId, sMappedBankName, 1 FROM tbl_PGMappedBanks WHERE sMappingBankId = @MappingBankId
        ) b ORDER BY nOrder, sMappedBankName
END
GO

-- sAvailibility '0' = the vendor bank exists under the aggregator (its details follow), '1' = free.
CREATE PROCEDURE stp_GetPGMappedBankDetails
    @MappingBankId VARCHAR(20), @MappedBankId VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM tbl_PGMappedBanks WHERE sMappingBankId = @MappingBankId AND sMappedBankId = @MappedBankId)
        SELECT '0' AS sAvailibility, sMappedBankId, sMappedBankName, sActive
        FROM tbl_PGMappedBanks WHERE sMappingBankId = @MappingBankId AND sMappedBankId = @MappedBankId
    ELSE
        SELECT '1' AS sAvailibility, @MappedBankId AS sMappedBankId, '' AS sMappedBankName, '0' AS sActive
END
GO

-- Adds or updates a vendor bank; ErrorMessage is '' or "title|detail".
CREATE PROCEDURE stp_SetMappedBankDetails
    @MappingBankId VARCHAR(20), @MappedBankId VARCHAR(20), @MappedBankName VARCHAR(100), @Active VARCHAR(1)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM tbl_PGMappedBanks WHERE sMappingBankId = @MappingBankId AND sMappedBankName = @MappedBankName AND sMappedBankId <> @MappedBankId)
    BEGIN
        SELECT 'Vendor Bank Display Name already exists|Please enter another display name for the Vendor Bank' AS ErrorMessage
        RETURN
    END
    UPDATE tbl_PGMappedBanks SET sMappedBankName = @MappedBankName, sActive = @Active
    WHERE sMappingBankId = @MappingBankId AND sMappedBankId = @MappedBankId
    IF @@ROWCOUNT = 0
        INSERT INTO tbl_PGMappedBanks (sMappingBankId, sMappedBankId, sMappedBankName, sActive)
        VALUES (@MappingBankId, @MappedBankId, @MappedBankName, @Active)
    SELECT '' AS ErrorMessage
END
GO

CREATE PROCEDURE stp_DeleteMappedBankDetails
    @MappingBankId VARCHAR(20), @MappedBankId VARCHAR(20)
AS
BEGIN
    DELETE FROM tbl_PGMappedBanks WHERE sMappingBankId = @MappingBankId AND sMappedBankId = @MappedBankId
END
GO

-- The bank mapping tree: each mapped bank (cMainBank 'Y') followed by its mappings ('N'), optionally
-- of one aggregator only.
CREATE PROCEDURE stp_PGGetMasterBanks
    @AggregatorBankId VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT cMainBank, sBankId, sBankName, sMappedBankId, sAggregatorBankId, cNewMappedBank, nStatus FROM (
        SELECT DISTINCT 'Y' AS cMainBank, m.sBankId, ISNULL(b.sBankName, m.sBankId) AS sBankName, '' AS sMappedBankId,
            '' AS sAggregatorBankId, 'N' AS cNewMappedBank, 1 AS nStatus
        FROM tbl_PGBankMapping m LEFT JOIN tbl_BankMaster b ON b.sBankId = m.sBankId
        UNION ALL
        SELECT 'N', sBankId, sMappedBankName, sMappedBankId, sAggregatorBankId, cNewMappedBank, nStatus
        FROM tbl_PGBankMapping WHERE @AggregatorBankId = '' OR sAggregatorBankId = @AggregatorBankId
    ) t ORDER BY sBankId, cMainBank DESC, sAggregatorBankId
END
GO

-- @BankStatusXML: <BankStatus><Bank sBankId="" sMappedBankName="" sMappedBankId="" nStatus=""
-- sAggregatorBankId="" />...</BankStatus>, read element by element with string functions.
-- @OpType 'A' adds the one mapping (selects 1, or 0 when the bank already has one through that
-- aggregator); 'U' sets nStatus of every mapping listed and selects how many were listed.
CREATE PROCEDURE stp_PGSaveBankStatus
    @BankStatusXML NVARCHAR(MAX), @OpType VARCHAR(1)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @nPos INT, @nEnd INT, @nAt INT, @nCount INT, @nStatus INT
    DECLARE @sBank NVARCHAR(4000), @sBankId VARCHAR(20), @sMappedBankId VARCHAR(20), @sMappedBankName VARCHAR(100), @sAggregatorBankId VARCHAR(20)
    SET @nCount = 0
    SET @nPos = CHARINDEX('<Bank ', @BankStatusXML)
    WHILE @nPos > 0
    BEGIN
        SET @nEnd = CHARINDEX('/>', @BankStatusXML, @nPos)
        SET @sBank = SUBSTRING(@BankStatusXML, @nPos, @nEnd - @nPos)
        SET @nAt = CHARINDEX(' sBankId="', @sBank) + 10
        SET @sBankId = SUBSTRING(@sBank, @nAt, CHARINDEX('"', @sBank, @nAt) - @nAt)
        SET @nAt = CHARINDEX(' sMappedBankId="', @sBank) + 16
        SET @sMappedBankId = SUBSTRING(@sBank, @nAt, CHARINDEX('"', @sBank, @nAt) - @nAt)
        SET @nAt = CHARINDEX(' sMappedBankName="', @sBank) + 18
        SET @sMappedBankName = SUBSTRING(@sBank, @nAt, CHARINDEX('"', @sBank, @nAt) - @nAt)
        SET @sMappedBankName = REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(@sMappedBankName, '&quot;', '"'), '&apos;', ''''), '&lt;', '<'), '&gt;', '>'), '&amp;', '&')
        SET @nAt = CHARINDEX(' sAggregatorBankId="', @sBank) + 20
        SET @sAggregatorBankId = SUBSTRING(@sBank, @nAt, CHARINDEX('"', @sBank, @nAt) - @nAt)
        SET @nAt = CHARINDEX(' nStatus="', @sBank) + 10
        SET @nStatus = CONVERT(INT, SUBSTRING(@sBank, @nAt, CHARINDEX('"', @sBank, @nAt) - @nAt))
        IF @OpType = 'A'
        BEGIN
            IF EXISTS (SELECT 1 FROM tbl_PGBankMapping WHERE sBankId = @sBankId AND sAggregatorBankId = @sAggregatorBankId)
            BEGIN
                SELECT 0
                RETURN
            END
            INSERT INTO tbl_PGBankMapping (sBankId, sMappedBankId, sMappedBankName, sAggregatorBankId, nStatus, cNewMappedBank)
            VALUES (@sBankId, @sMappedBankId, @sMappedBankName, @sAggregatorBankId, @nStatus, 'Y')
        END
        ELSE
            UPDATE tbl_PGBankMapping SET nStatus = @nStatus
            WHERE sBankId = @sBankId AND sMappedBankId = @sMappedBankId AND sAggregatorBankId = @sAggregatorBankId
        SET @nCount = @nCount + 1
        SET @nPos = CHARINDEX('<Bank ', @BankStatusXML, @nEnd)
    END
    SELECT @nCount
END
GO

-- Removes a mapping added on the screen.
CREATE PROCEDURE stp_PGDeleteBankMapping
    @sBankId VARCHAR(20), @sMappedBankId VARCHAR(20)
AS
BEGIN
    DELETE FROM tbl_PGBankMapping WHERE sBankId = @sBankId AND sMappedBankId = @sMappedBankId AND cNewMappedBank = 'Y'
END
GO

-- @cOption 'A' = every member, 'C' = the one member.
CREATE PROCEDURE stp_GetMemberDetails
    @sMemberId VARCHAR(20), @cOption VARCHAR(1)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sMemberId, sMemberName, sMemberPassword FROM tbl_MemberMaster
    WHERE @cOption = 'A' OR sMemberId = @sMemberId ORDER BY sMemberId
END
GO

-- @cOption 'A' add (selects 1 when the member exists), 'M' modify, 'D' delete; selects 0 when done.
CREATE PROCEDURE stp_InsertMemberDetails
    @sMemberId VARCHAR(20), @sMemberName VARCHAR(100), @sMemberPassword VARCHAR(200), @cOption VARCHAR(1)
AS
BEGIN
    SET NOCOUNT ON
    IF @cOption = 'A'
    BEGIN
        IF EXISTS (SELECT 1 FROM tbl_MemberMaster WHERE sMemberId = @sMemberId)
        BEGIN
            SELECT 1
            RETURN
        END
        INSERT INTO tbl_MemberMaster (sMemberId, sMemberName, sMemberPassword) VALUES (@sMemberId, @sMemberName, @sMemberPassword)
    END
    ELSE IF @cOption = 'M'
        UPDATE tbl_MemberMaster SET sMemberName = @sMemberName, sMemberPassword = @sMemberPassword WHERE sMemberId = @sMemberId
    ELSE IF @cOption = 'D'
        DELETE FROM tbl_MemberMaster WHERE sMemberId = @sMemberId
    SELECT 0
END
GO

CREATE PROCEDURE stp_GetPGAggregatorBankMapping
    @ExchangeId VARCHAR(20), @AgencyBank VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sAggregatorMappedBankId, sStatus FROM tbl_PGAggregatorBankMapping WHERE sProductId = @ExchangeId AND sBankId = @AgencyBank
END
GO

CREATE PROCEDURE stp_InsertMappedBankAggregator
    @ExchangeId VARCHAR(20), @AgencyBank VARCHAR(20), @MappedBankId VARCHAR(20), @Status VARCHAR(1)
AS
BEGIN
    UPDATE tbl_PGAggregatorBankMapping SET sStatus = @Status
    WHERE sProductId = @ExchangeId AND sBankId = @AgencyBank AND sAggregatorMappedBankId = @MappedBankId
    IF @@ROWCOUNT = 0
        INSERT INTO tbl_PGAggregatorBankMapping (sProductId, sBankId, sAggregatorMappedBankId, sStatus)
        VALUES (@ExchangeId, @AgencyBank, @MappedBankId, @Status)
END
GO

CREATE PROCEDURE stp_GetBankProductMappingDetails
    @AgencyBank VARCHAR(20), @ExchangeId VARCHAR(20), @MemberId VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT sBankId, sProductId, sMemberId, sMerchantId, sMerchantName, sActive, nBlockThirdParty, sMemberLoginId, sMemberPassword,
        sATOMRequestHASHKey, sATOMResponseHASHKey
    FROM tbl_BankProductMapping WHERE sBankId = @AgencyBank AND sProductId = @ExchangeId AND sMemberId = @MemberId
END
GO

CREATE PROCEDURE stp_UpdateBankProductMappingDetails
    @ExchangeId VARCHAR(20), @MerchantId VARCHAR(100), @MerchantName VARCHAR(200), @AgencyBank VARCHAR(20), @Active VARCHAR(1),
    @MemberLoginId VARCHAR(200), @MemberPassword VARCHAR(500), @MemberId VARCHAR(20), @BlockThirdParty INT,
    @RequestHASHKey VARCHAR(500), @ResponseHASHKey VARCHAR(500)
AS
BEGIN
    UPDATE tbl_BankProductMapping SET sMerchantId = @MerchantId, sMerchantName = @MerchantName, sActive = @Active,
        nBlockThirdParty = @BlockThirdParty, sMemberLoginId = @MemberLoginId, sMemberPassword = @MemberPassword,
        sATOMRequestHASHKey = @RequestHASHKey, sATOMResponseHASHKey = @ResponseHASHKey
    WHERE sBankId = @AgencyBank AND sProductId = @ExchangeId AND sMemberId = @MemberId
    IF @@ROWCOUNT = 0
        INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMemberId, sMerchantId, sMerchantName, sActive, nBlockThirdParty,
            sMemberLoginId, sMemberPassword, sATOMRequestHASHKey, sATOMResponseHASHKey)
        VALUES (@AgencyBank, @ExchangeId, @MemberId, @MerchantId, @MerchantName, @Active, @BlockThirdParty,
            @MemberLoginId, @MemberPassword, @RequestHASHKey, @ResponseHASHKey)
END
GO

-- Products with the merchant id of the S2S bank, keyed "productId$merchantId", after the placeholder
-- row "0$".
CREATE PROCEDURE stp_GetProductsForS2SBank
AS
BEGIN
    SET NOCOUNT ON
    SELECT sProductName, sKey FROM (
        SELECT 'Select Product' AS sProductName, '0$' AS sKey, 0 AS nOrder
        UNION SELECT p.sProductName, p.sProductId + '$' + ISNULL(m.sMerchantId, ''), 1
        FROM tbl_ProductMaster p LEFT JOIN tbl_BankProductMapping m ON m.sProductId = p.sProductId
            AND m.sBankId IN (SELECT sBankId FROM tbl_BankMaster WHERE bS2SBank = 1)
    ) s ORDER BY nOrder, sProductName
END
GO

CREATE PROCEDURE stp_GetMerchantAccountDetails
    @BrokerId VARCHAR(100), @ExchangeId VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sAccountId, sAccountNo FROM tbl_MerchantAccountDetails WHERE sMerchantId = @BrokerId AND sProductId = @ExchangeId
END
GO

CREATE PROCEDURE stp_InsertMerchantAccountDetails
    @BrokerId VARCHAR(100), @Exchange VARCHAR(20), @AccountId VARCHAR(50), @AccountNo VARCHAR(50)
AS
BEGIN
    UPDATE tbl_MerchantAccountDetails SET sAccountId = @AccountId, sAccountNo = @AccountNo
    WHERE sMerchantId = @BrokerId AND sProductId = @Exchange
    IF @@ROWCOUNT = 0
        INSERT INTO tbl_MerchantAccountDetails (sMerchantId, sProductId, sAccountId, sAccountNo) VALUES (@BrokerId, @Exchange, @AccountId, @AccountNo)
END
GO

CREATE PROCEDURE stp_DeleteMerchantAccountDetails
    @BrokerId VARCHAR(100), @Exchange VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM tbl_MerchantAccountDetails WHERE sMerchantId = @BrokerId AND sProductId = @Exchange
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

-- S2S Release Transfer (frmReleaseTransfer)
-- Reference numbers by kind: stp_getuniqueidtemp 9 gives the next TXNREFNO of a release request
-- (after 700000001-700000003, the sample releases of the PG views' section).
CREATE TABLE tbl_UniqueIdTemp (
    nIdType INT NOT NULL PRIMARY KEY,
    nLastId BIGINT NOT NULL DEFAULT (0)
)
GO

INSERT INTO tbl_UniqueIdTemp (nIdType, nLastId) VALUES (9, 700000003)
GO

-- The broker's (merchant's) bank account per exchange (tbl_MerchantAccountDetails of the PG Config
-- S2S tab): the TO side of a release transfer.
INSERT INTO tbl_MerchantAccountDetails (sMerchantId, sProductId, sAccountId, sAccountNo) VALUES ('MERCHANT1', 'NSE', 'BRKCUST01', '50100000000001')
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
    EXEC stp_GetMerchantAccountDetails @sMerchantId, @sExchange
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

-- PG views and exports (frmPayIn, frmPayOut, frmHoldTransferView, frmHoldView, frmReleaseView,
-- frmPGUpdateTransactionLog, frmPGFailedTransactionLogs): they read the PG requests sent to the banks
-- and the banks' answers, the funds credited per periodicity, the update log, the payout and
-- withdrawal requests and the S2S releases. Sample rows are dated 4 and 5 March 2024.
-- Defined in earlier sections and used here: tbl_BankMaster (its rows HDFC, HDFCS2S and ICI),
-- tbl_ProductMaster (its rows), stp_GetBankDetails, stp_GetProducts and stp_GetProductName in PG
-- Config's; tbl_ReleaseRequest and tbl_ReleaseResponse in S2S Release Transfer's.
-- Defined here and used by later sections too (PG Update Transaction and PG Reconciliation; Load
-- Periodicity and Fund Withdrawal): tbl_BankRequest, tbl_BankResponse, tbl_PGTransactionUpdateLog,
-- tbl_PGFundPeriodicityMapping, tbl_PGFundAllocationRequest, tbl_PGProductPeriodicity,
-- tbl_PGFundWithdrawalRequest and stp_GetActiveBankDetails (PG Config's columns: sActive '1',
-- nBlockThirdParty).

-- The other banks of the sample requests (INGHOLD marks liens that expire).
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
    VALUES ('KOTAK', 'Kotak Mahindra Bank', 'http://127.0.0.1:8089/pay/kotak', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/kotak')
INSERT INTO tbl_BankMaster (sBankId, sBankName) VALUES ('INGHOLD', 'ING Vysya Bank Lien')
GO

-- One row per payment (FUND TRANSFER), hold or release request sent to a bank. sFlag: N pending,
-- Y completed, I ignored, P waiting for the fund intimation answer. sToAccNo is the broker's account;
-- sHoldExpiryDate (dd-MM-yyyy) the day a lien expires, for the banks that give one.
CREATE TABLE tbl_BankRequest (
    nTxnRefNo VARCHAR(50) NOT NULL PRIMARY KEY,
    sInterfaceType VARCHAR(10) NOT NULL DEFAULT ('EPI'),
    sTransType VARCHAR(20) NOT NULL DEFAULT ('FUND TRANSFER'),
    sBankId VARCHAR(50) NOT NULL,
    sMerchantId VARCHAR(50) NOT NULL DEFAULT (''),
    sSubMerchantId VARCHAR(50) NOT NULL DEFAULT (''),
    sFromCustId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sFromAccNo VARCHAR(50) NOT NULL DEFAULT (''),
    sAccCustId VARCHAR(50) NOT NULL DEFAULT (''),
    sToAccNo VARCHAR(50) NOT NULL DEFAULT (''),
    nAmount DECIMAL(18,2) NOT NULL,
    sCurrency VARCHAR(10) NOT NULL DEFAULT ('INR'),
    sProductId VARCHAR(10) NOT NULL DEFAULT ('1'),
    sProductType VARCHAR(50) NOT NULL DEFAULT (''),
    sManagerId VARCHAR(50) NOT NULL DEFAULT (''),
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE()),
    sBankRefNo VARCHAR(100) NOT NULL DEFAULT (''),
    sUPIOrderID VARCHAR(100) NOT NULL DEFAULT (''),
    sUPIID VARCHAR(100) NOT NULL DEFAULT (''),
    sIOBTokenId VARCHAR(200) NOT NULL DEFAULT (''),
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    sFlag VARCHAR(1) NOT NULL DEFAULT ('N'),
    sHoldExpiryDate VARCHAR(10) NOT NULL DEFAULT ('')
)
GO

-- The banks' answers (stp_InsertBankResponse); nResponseStatus 0 is a confirmed payment.
CREATE TABLE tbl_BankResponse (
    nResponseId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sInterfaceType VARCHAR(10) NOT NULL DEFAULT (''),
    nTxnRefNo VARCHAR(50) NOT NULL,
    nResponseStatus INT NOT NULL DEFAULT (1),
    sFromCustId VARCHAR(50) NOT NULL DEFAULT (''),
    sToCustId VARCHAR(50) NOT NULL DEFAULT (''),
    sCurrency VARCHAR(10) NOT NULL DEFAULT (''),
    nOrderAmount DECIMAL(18,2) NOT NULL DEFAULT (0),
    nPGCharge DECIMAL(18,2) NOT NULL DEFAULT (0),
    sSuccessFlag VARCHAR(1) NOT NULL DEFAULT (''),
    sFailureFlag VARCHAR(1) NOT NULL DEFAULT (''),
    sDateTime VARCHAR(30) NOT NULL DEFAULT (''),
    sBankRefNo VARCHAR(100) NOT NULL DEFAULT (''),
    sResponseDescription VARCHAR(500) NOT NULL DEFAULT (''),
    sBankId VARCHAR(50) NOT NULL DEFAULT (''),
    sFromAccNo VARCHAR(50) NOT NULL DEFAULT (''),
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    sINBRefNo VARCHAR(100) NOT NULL DEFAULT (''),
    dtCreatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- The update transaction log; sTransType FT, H or R.
CREATE TABLE tbl_PGTransactionUpdateLog (
    nLogId INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sUserId VARCHAR(50) NOT NULL DEFAULT (''),
    nTxnRefNo VARCHAR(50) NOT NULL DEFAULT (''),
    nAmount DECIMAL(18,2) NOT NULL DEFAULT (0),
    sCurrency VARCHAR(10) NOT NULL DEFAULT (''),
    sBankId VARCHAR(50) NOT NULL DEFAULT (''),
    sManagerId VARCHAR(50) NOT NULL DEFAULT (''),
    sProduct VARCHAR(50) NOT NULL DEFAULT (''),
    sPID VARCHAR(50) NOT NULL DEFAULT (''),
    sErrorMsg VARCHAR(1000) NOT NULL DEFAULT (''),
    sStatus VARCHAR(1) NOT NULL DEFAULT (''),
    sTransType VARCHAR(5) NOT NULL DEFAULT (''),
    dtDateTime DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- Funds credited to a client: the periodicity mappings sent to the manager and the fund allocation
-- requests (nTransactionType 1 deposit, 7 IPO, 8 mutual fund, 2 the withdrawal made when a release is
-- requested, which a rollback deletes; nAmount in paise).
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
    sManagerVersion VARCHAR(20) NOT NULL DEFAULT (''),
    dtCreatedOn DATETIME NOT NULL DEFAULT (GETDATE())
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
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    dtCreatedOn DATETIME NOT NULL DEFAULT (GETDATE())
)
GO

-- The PG periodicities mapped to a product per manager version (sActive '1').
CREATE TABLE tbl_PGProductPeriodicity (
    sProductId VARCHAR(10) NOT NULL,
    sManagerVersion VARCHAR(20) NOT NULL,
    nPGPeriodicityId BIGINT NOT NULL,
    sPGPeriodicityName VARCHAR(50) NOT NULL DEFAULT (''),
    sActive VARCHAR(1) NOT NULL DEFAULT ('1')
)
GO

INSERT INTO tbl_PGProductPeriodicity (sProductId, sManagerVersion, nPGPeriodicityId, sPGPeriodicityName, sActive)
VALUES ('1', '10.0.0.0', 1, 'Normal', '1')
GO

INSERT INTO tbl_PGProductPeriodicity (sProductId, sManagerVersion, nPGPeriodicityId, sPGPeriodicityName, sActive) VALUES ('1', '10.0.0.0', 2, 'Expiry', '1')
INSERT INTO tbl_PGProductPeriodicity (sProductId, sManagerVersion, nPGPeriodicityId, sPGPeriodicityName, sActive) VALUES ('2', '10.0.0.0', 4, 'FO Normal', '1')
GO

-- Clients' fund withdrawal (payout) requests: sStatus P pending, A accepted (or another status the
-- caller sets). nAmount in rupees.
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

-- Payout requests: funds to be transferred to the client's bank account (Pay Out's first two formats).
CREATE TABLE tbl_TransferRequest (
    sReferenceNo VARCHAR(50) NOT NULL PRIMARY KEY,
    sAccountNo VARCHAR(50) NOT NULL DEFAULT (''),
    sLoginId VARCHAR(50) NOT NULL,
    sGroupId VARCHAR(50) NOT NULL DEFAULT (''),
    nAmount DECIMAL(18,2) NOT NULL,
    sProductId VARCHAR(10) NOT NULL,
    dUTCDatetime DATETIME NOT NULL DEFAULT (GETDATE()),
    sDescription VARCHAR(200) NOT NULL DEFAULT (''),
    sBankId VARCHAR(50) NOT NULL DEFAULT (''),
    sBankAccountNo VARCHAR(50) NOT NULL DEFAULT ('')
)
GO

-- Sample pay-ins, holds and a release: 1001 paid, 1002 refused by the bank, 1003 and 1004 liens marked
-- (credited to their periodicities), 1005 a refused release, 1006 unanswered.
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1001', 'FUND TRANSFER', 'HDFC', 'MERCHANT1', 'CLIENT1', 'GRP1', '50100000001234', '50100000000001', 1500.00, '1', 'ODIN', '127.0.0.1', '2024-03-05 09:05:07', 'HDFC0001001', 'Pay in')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1002', 'FUND TRANSFER', 'ICI', 'MERCHANT1', 'CLIENT2', 'GRP1', '', '50100000000001', 2500.00, '2', 'WEB', '127.0.0.1', '2024-03-05 14:30:00', 'ICI0001002', 'Pay in')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1003', 'HOLD', 'HDFC', 'MERCHANT1', 'CLIENT1', 'GRP1', '50100000001234', '50100000000001', 3000.00, '1', 'ODIN', '127.0.0.1', '2024-03-04 11:00:00', 'HDFC0001003', 'Lien marked')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription, sHoldExpiryDate)
VALUES ('1004', 'HOLD', 'INGHOLD', 'MERCHANT1', 'CLIENT2', 'GRP1', '60200000005678', '60200000000002', 4000.00, '2', 'WEB', '127.0.0.1', '2024-03-05 10:00:00', 'ING0001004', 'Lien marked', '30-04-2024')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1005', 'RELEASE', 'HDFC', 'MERCHANT1', 'CLIENT1', 'GRP1', '50100000001234', '50100000000001', 1000.00, '1', 'ODIN', '127.0.0.1', '2024-03-05 15:00:00', 'HDFC0001005', 'Lien release')
INSERT INTO tbl_BankRequest (nTxnRefNo, sTransType, sBankId, sMerchantId, sFromCustId, sGroupId, sFromAccNo, sToAccNo, nAmount, sProductId, sProductType, sManagerId, dtDateTime, sBankRefNo, sDescription)
VALUES ('1006', 'FUND TRANSFER', 'KOTAK', 'MERCHANT1', 'CLIENT3', 'GRP2', '70300000009012', '50100000000001', 700.00, '1', 'MOBILE', '127.0.0.1', '2024-03-05 16:00:00', '', 'Pay in')
GO

INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1001', 0, 'CLIENT1', 'INR', 1500.00, 'Y', 'N', '05/03/2024 09:05:09', 'HDFC0001001', 'SUCCESS', 'HDFC', '50100000001234', 'GRP1', 'PAY1001', '2024-03-05 09:05:09')
INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1002', 1, 'CLIENT2', 'INR', 2500.00, 'N', 'Y', '05/03/2024 14:30:02', 'ICI0001002', 'Insufficient funds', 'ICI', '', 'GRP1', 'PAY1002', '2024-03-05 14:30:02')
INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1003', 0, 'CLIENT1', 'INR', 3000.00, 'Y', 'N', '04/03/2024 11:00:02', 'HDFC0001003', 'SUCCESS', 'HDFC', '50100000001234', 'GRP1', 'PAY1003', '2024-03-04 11:00:02')
INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1004', 0, 'CLIENT2', 'INR', 4000.00, 'Y', 'N', '05/03/2024 10:00:02', 'ING0001004', 'SUCCESS', 'INGHOLD', '60200000005678', 'GRP1', 'PAY1004', '2024-03-05 10:00:02')
INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sCurrency, nOrderAmount, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo, dtCreatedOn)
VALUES ('EPI', '1005', 2, 'CLIENT1', 'INR', 1000.00, 'N', 'Y', '05/03/2024 15:00:02', 'HDFC0001005', 'Hold not found', 'HDFC', '50100000001234', 'GRP1', 'PAY1005', '2024-03-05 15:00:02')
GO

INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sEnteredBy, sManagerVersion, dtCreatedOn)
VALUES ('1', 1, 'DEALER1', 'GRP1', 150000, '1001', 'DEALER1', '10.0.0.0', '2024-03-05 09:05:10')
INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sEnteredBy, sManagerVersion, dtCreatedOn)
VALUES ('1', 1, 'DEALER1', 'GRP1', 200000, '1003', 'DEALER1', '10.0.0.0', '2024-03-04 11:00:03')
INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sEnteredBy, sManagerVersion, dtCreatedOn)
VALUES ('1', 2, 'DEALER1', 'GRP1', 100000, '1003', 'DEALER1', '10.0.0.0', '2024-03-04 11:00:03')
INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sEnteredBy, sManagerVersion, dtCreatedOn)
VALUES ('2', 4, 'DEALER1', 'GRP1', 400000, '1004', 'DEALER1', '10.0.0.0', '2024-03-05 10:00:03')
GO

INSERT INTO tbl_PGTransactionUpdateLog (sUserId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType, dtDateTime)
VALUES ('CLIENT2', '1002', 2500.00, 'INR', 'ICI', '127.0.0.1', 'WEB', 'MERCHANT1', 'Transaction ignored successfully', 'S', 'FT', '2024-03-05 17:00:00')
INSERT INTO tbl_PGTransactionUpdateLog (sUserId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType, dtDateTime)
VALUES ('CLIENT1', '1005', 1000.00, 'INR', 'HDFC', '127.0.0.1', 'ODIN', 'MERCHANT1', 'Bank did not confirm the release', 'F', 'R', '2024-03-05 17:10:00')
INSERT INTO tbl_PGTransactionUpdateLog (sUserId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType, dtDateTime)
VALUES ('CLIENT3', '1006', 700.00, 'INR', 'KOTAK', '127.0.0.1', 'MOBILE', 'MERCHANT1', 'Transaction Updated Successfully', 'S', 'FT', '2024-03-04 18:00:00')
GO

INSERT INTO tbl_TransferRequest (sReferenceNo, sAccountNo, sLoginId, sGroupId, nAmount, sProductId, dUTCDatetime, sDescription, sBankId, sBankAccountNo)
VALUES ('TR0001', '', 'CLIENT1', 'GRP1', 1200.50, '1', '2024-03-05 10:20:30', 'Payout to bank', 'HDFC', '50100000001234')
INSERT INTO tbl_TransferRequest (sReferenceNo, sAccountNo, sLoginId, sGroupId, nAmount, sProductId, dUTCDatetime, sDescription, sBankId, sBankAccountNo)
VALUES ('TR0002', 'ACC77', 'CLIENT2', 'GRP1', 800.00, '2', '2024-03-04 09:00:00', 'Margin payout', 'ICI', '60200000005678')
GO

INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, nFromProductId, nToProductId, nAmount, sStatus, dRequestDateTime, sRequestedBy)
VALUES ('WR0001', 'CLIENT1', 'GRP1', 1, 1, 500.00, 'A', '2024-03-05 11:45:00', 'CLIENT1')
INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, nFromProductId, nToProductId, nAmount, sStatus, dRequestDateTime, sRequestedBy)
VALUES ('WR0002', 'CLIENT2', 'GRP1', 2, 2, 300.00, 'A', '2024-03-04 12:00:00', 'CLIENT2')
INSERT INTO tbl_PGFundWithdrawalRequest (sTxnRefNo, sClientId, sGroupId, nFromProductId, nToProductId, nAmount, sStatus, dRequestDateTime, sRequestedBy)
VALUES ('WR0003', 'CLIENT3', 'GRP2', 1, 1, 250.00, 'P', '2024-03-05 12:30:00', 'CLIENT3')
GO

-- Sample S2S releases (sTransactionId 7005 transfer, 7003 hold release): 700000001 and 700000002
-- confirmed, 700000003 refused by the bank.
INSERT INTO tbl_ReleaseRequest (sInterfaceType, sAppId, sTransactionId, sAgencyId, nTxnRefNo, sFromCustId, sFromAccNo, sToCustId, sToAccNo, sDescription, nAmount, sCurrency, sBankId, sExchange, sDateTime)
VALUES ('S2S', '7000', '7005', 'MERCHANT1', 700000001, 'CUST0001', '50100000001234', 'BRKCUST01', '50100000000001', 'Release Transfer', 1250.00, 'INR', 'HDFCS2S', 'NSE', '2024-03-05 12:00:00')
INSERT INTO tbl_ReleaseRequest (sInterfaceType, sAppId, sTransactionId, sAgencyId, nTxnRefNo, sFromCustId, sFromAccNo, sToCustId, sToAccNo, sDescription, nAmount, sCurrency, sBankId, sExchange, sDateTime)
VALUES ('S2S', '7000', '7003', 'MERCHANT1', 700000002, 'CUST0001', '50100000001234', 'BRKCUST01', '50100000000001', 'Release Hold', 600.00, 'INR', 'HDFCS2S', 'NSE', '2024-03-05 12:05:00')
INSERT INTO tbl_ReleaseRequest (sInterfaceType, sAppId, sTransactionId, sAgencyId, nTxnRefNo, sFromCustId, sFromAccNo, sToCustId, sToAccNo, sDescription, nAmount, sCurrency, sBankId, sExchange, sDateTime)
VALUES ('S2S', '7000', '7005', 'MERCHANT1', 700000003, 'CUST0002', '60200000005678', 'BRKCUST01', '50100000000001', 'Release Transfer', 90.00, 'INR', 'HDFCS2S', 'NSE', '2024-03-04 16:45:00')
INSERT INTO tbl_ReleaseResponse (nTxnRefNo, sBankId, sInterfaceType, sBankRefNo, nResponseCode, sResponseMsg, sFromCustId, sToCustId, nAmount, sCurrency, sGroupId, sDateTime)
VALUES (700000001, 'HDFCS2S', 'S2S', 'FCR000001', 0, ' -', 'CUST0001', 'BRKCUST01', 1250.00, 'INR', 'GRP1', '2024-03-05 12:00:02')
INSERT INTO tbl_ReleaseResponse (nTxnRefNo, sBankId, sInterfaceType, sBankRefNo, nResponseCode, sResponseMsg, sFromCustId, sToCustId, nAmount, sCurrency, sGroupId, sDateTime)
VALUES (700000002, 'HDFCS2S', 'S2S', 'FCR000002', 0, ' -', 'CUST0001', 'BRKCUST01', 600.00, 'INR', 'GRP1', '2024-03-05 12:05:02')
INSERT INTO tbl_ReleaseResponse (nTxnRefNo, sBankId, sInterfaceType, sBankRefNo, nResponseCode, sResponseMsg, sFromCustId, sToCustId, nAmount, sCurrency, sGroupId, sDateTime)
VALUES (700000003, 'HDFCS2S', 'S2S', 'FCR000003', 51, ' Insufficient balance', 'CUST0002', 'BRKCUST01', 90.00, 'INR', 'GRP1', '2024-03-04 16:45:02')
GO

-- No bank id: the active banks after a placeholder row (the bank lists). A bank id: how its replies
-- are read (AllBankResponse).
CREATE PROCEDURE stp_GetActiveBankDetails
    @sBankId VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON
    IF @sBankId = ''
        SELECT sBankId, sBankName, sInterfaceType, BlockThirdParty, nGroupId FROM (
            SELECT '' AS sBankId, 'SELECT BANK' AS sBankName, '' AS sInterfaceType, 0 AS BlockThirdParty, 0 AS nGroupId, 0 AS nSort
            UNION ALL
            SELECT sBankId, sBankName, sInterfaceType, nBlockThirdParty, nGroupId, 1 AS nSort FROM tbl_BankMaster WHERE sActive = '1') b
        ORDER BY nSort, sBankName
    ELSE
        SELECT sBankId, sBankName, sInterfaceType, nBlockThirdParty AS BlockThirdParty, nGroupId FROM tbl_BankMaster WHERE sBankId = @sBankId
END
GO

-- Pay-ins (fund transfers and holds) with the bank's latest answer (nResponseCode -1 while none).
-- Dates: '' for all, else "MM/dd/yyyy hh:mm:ss tt"; whole days unless @TimeFlag is 'Y'. @Exchanges:
-- "" or product ids joined by '|'. @nBankFormat: 4 and 0 every pay-in; 1 confirmed holds summed per
-- bank, broker account and day; 2 the confirmed holds of @BankId; 3 the confirmed pay-ins of @BankId
-- summed per client, product, account and day. @Status 'Y' reports a pay-in that an update completed
-- as a success. The periodicity is the first one the funds were credited to, else the product's.
CREATE PROCEDURE stp_GetTransactionDetails
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @nBankFormat INT,
    @BankId VARCHAR(50),
    @TimeFlag CHAR(1),
    @Exchanges VARCHAR(500),
    @Status VARCHAR(5)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    IF @nBankFormat = 1
        SELECT r.sBankId, r.sToAccNo AS sBrokerAccNo, SUM(r.nAmount) AS nAmount, MIN(r.dtDateTime) AS sDateTime, r.sProductType, 0 AS nResponseCode
        FROM tbl_BankRequest r JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
        WHERE r.sTransType = 'HOLD' AND s.nResponseStatus = 0 AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
        GROUP BY r.sBankId, r.sToAccNo, CONVERT(VARCHAR(8), r.dtDateTime, 112), r.sProductType
        ORDER BY r.sBankId, r.sToAccNo, MIN(r.dtDateTime)
    ELSE IF @nBankFormat = 3
        SELECT r.sFromCustId AS sLoginId, r.sGroupId, r.sProductId, SUM(r.nAmount) AS nAmount, r.sBankId, r.sFromAccNo, MIN(r.dtDateTime) AS sDateTime, r.sProductType, 0 AS nResponseCode
        FROM tbl_BankRequest r JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
        WHERE r.sTransType IN ('FUND TRANSFER', 'HOLD') AND s.nResponseStatus = 0 AND r.sBankId = @BankId
            AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
        GROUP BY r.sFromCustId, r.sGroupId, r.sProductId, r.sBankId, r.sFromAccNo, CONVERT(VARCHAR(8), r.dtDateTime, 112), r.sProductType
        ORDER BY r.sFromCustId, MIN(r.dtDateTime)
    ELSE
        SELECT r.nTxnRefNo, r.sFromCustId AS sLoginId, r.sGroupId, r.nPGPeriodicityId,
            (SELECT MIN(p.sPGPeriodicityName) FROM tbl_PGProductPeriodicity p WHERE p.sProductId = r.sProductId AND p.nPGPeriodicityId = r.nPGPeriodicityId) AS sPGPeriodicityName,
            r.nAmount, r.sProductType, r.sProductId, r.sMerchantId, r.sBankRefNo, r.sBankId, r.sFromAccNo, r.sToAccNo AS sBrokerAccNo,
            r.dtDateTime AS sDateTime,
            CASE WHEN @Status = 'Y' AND r.sFlag = 'Y' THEN 0 ELSE ISNULL(s.nResponseStatus, -1) END AS nResponseCode,
            ISNULL(s.sResponseDescription, '') AS sResponseMsg, r.sDescription, ISNULL(s.sINBRefNo, '') AS sINBRefNo,
            r.nAmount AS nPartialTransActualAmount, r.sHoldExpiryDate
        FROM (SELECT q.*, ISNULL((SELECT MIN(m.nPGPeriodicityId) FROM tbl_PGFundPeriodicityMapping m WHERE m.nTxnRefNo = q.nTxnRefNo),
                (SELECT MIN(p.nPGPeriodicityId) FROM tbl_PGProductPeriodicity p WHERE p.sProductId = q.sProductId AND p.sActive = '1')) AS nPGPeriodicityId
            FROM tbl_BankRequest q) r
            LEFT JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
        WHERE r.sTransType IN ('FUND TRANSFER', 'HOLD') AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
            AND (@Exchanges = '' OR CHARINDEX('|' + r.sProductId + '|', '|' + @Exchanges + '|') > 0)
            AND (@nBankFormat <> 2 OR (r.sTransType = 'HOLD' AND s.nResponseStatus = 0 AND r.sBankId = @BankId))
        ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO

-- The GALVINIA accounting extract of the confirmed payments (receipt vouchers); pay-in date rules.
CREATE PROCEDURE stp_GetTransactionDetailsForGALVINIA
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1),
    @Exchanges VARCHAR(500)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    SELECT r.nTxnRefNo AS VoucherNumber, CONVERT(VARCHAR(10), r.dtDateTime, 103) AS VoucherDate,
        r.sFromCustId AS AccountCode, ISNULL((SELECT MIN(p.sProductName) FROM tbl_ProductMaster p WHERE p.sProductId = r.sProductId), '') AS Exchange,
        'HO' AS BranchCode, '' AS Filler, r.nAmount, 'D' AS DebitCreditIndicator, r.sBankId AS ContraEntry, r.sFromCustId AS LoginId,
        r.nAmount AS Depositamount, 'C' AS CreditDebitIndicator, 'PG PAYIN' AS Narration1, r.sBankRefNo AS Narration2,
        r.sGroupId AS Narration3, r.sProductType AS Narration4, 'Y' AS BankReconciliation, '' AS Filler1, r.sBankId AS AccountBankCode,
        '' AS Filler2, r.sFromAccNo AS AccountNumber, r.sBankRefNo AS ReceiptChequenumber, 'N' AS ChequeBounceStatus, '' AS Filler3,
        r.sProductId AS ProductCode, 'R' AS EntryIndicator, s.sINBRefNo AS EntryUniqueIdentifier, r.sProductType AS subproduct,
        'PG' AS ACCEPTEDMODE, r.sBankRefNo AS utrno, 'PAYIN' AS purpose, '' AS LastFiller
    FROM tbl_BankRequest r JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
    WHERE r.sTransType = 'FUND TRANSFER' AND s.nResponseStatus = 0 AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
        AND (@Exchanges = '' OR CHARINDEX('|' + r.sProductId + '|', '|' + @Exchanges + '|') > 0)
    ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO

-- Payout requests; dates "yyyyMMdd", or '0','0' for all.
CREATE PROCEDURE stp_GetTransferRequestDetails
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sReferenceNo, sAccountNo, sLoginId, sGroupId, nAmount AS sAmount, sProductId, dUTCDatetime, sDescription, sBankId, sBankAccountNo
    FROM tbl_TransferRequest
    WHERE @FromDate = '0' OR (dUTCDatetime >= CONVERT(DATETIME, @FromDate) AND dUTCDatetime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate)))
    ORDER BY dUTCDatetime, sReferenceNo
END
GO

-- The accepted withdrawal requests for the bank's payout extract (pay-in date rules), paid by NEFT to
-- the bank of the client's latest payment.
CREATE PROCEDURE stp_PGGetFundsWithdrawalRequestsForGALVINIA
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    SELECT w.sTxnRefNo, w.sClientId, w.sGroupId, w.nAmount, 'NEFT' AS PaymentMode,
        ISNULL((SELECT TOP 1 b.sBankId FROM tbl_BankRequest b WHERE b.sFromCustId = w.sClientId AND b.sTransType = 'FUND TRANSFER' ORDER BY b.dtDateTime DESC), '') AS BankId,
        w.dRequestDateTime
    FROM tbl_PGFundWithdrawalRequest w
    WHERE w.sStatus = 'A' AND w.dRequestDateTime >= @dtFrom AND w.dRequestDateTime < @dtTo
    ORDER BY w.dRequestDateTime, w.sTxnRefNo
END
GO

-- Holds; dates "yyyyMMdd", or '0','0' for all. The screen reads the columns by position: login,
-- product, amount, bank, date, reference, group, processed flag (1 confirmed by the bank, else 0).
CREATE PROCEDURE stp_GetHoldDetails
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT r.sFromCustId AS sLoginId, r.sProductId, r.nAmount, r.sBankId, r.dtDateTime AS sDateTime, r.nTxnRefNo, r.sGroupId,
        CASE WHEN s.nResponseStatus = 0 THEN 1 ELSE 0 END AS nProcessFlag
    FROM tbl_BankRequest r LEFT JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
    WHERE r.sTransType = 'HOLD'
        AND (@FromDate = '0' OR (r.dtDateTime >= CONVERT(DATETIME, @FromDate) AND r.dtDateTime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate))))
    ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO

-- The periodicities a request's funds were credited to.
CREATE PROCEDURE stp_GetAdminPeriodicityID
    @sID VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT m.nPGPeriodicityId, p.sPGPeriodicityName
    FROM tbl_PGFundPeriodicityMapping m JOIN tbl_PGProductPeriodicity p
        ON p.sProductId = m.sProductId AND p.sManagerVersion = m.sManagerVersion AND p.nPGPeriodicityId = m.nPGPeriodicityId
    WHERE m.nTxnRefNo = @sID
    ORDER BY m.nPGPeriodicityId
END
GO

-- Confirmed holds and payments totalled per client (@ReqType 0), bank (1) or client and bank (2);
-- dates "yyyy/MM/dd", whole days.
CREATE PROCEDURE stp_GetClientBankWiseTransactionDetails
    @ReqType VARCHAR(1),
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = CONVERT(DATETIME, @FromDate)
    SET @dtTo = DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate))

    SELECT r.sFromCustId, r.sGroupId, r.sBankId, r.sTransType, r.nAmount INTO #tmpConfirmed
    FROM tbl_BankRequest r JOIN tbl_BankResponse s ON s.nResponseId = (SELECT MAX(x.nResponseId) FROM tbl_BankResponse x WHERE x.nTxnRefNo = r.nTxnRefNo)
    WHERE r.sTransType IN ('HOLD', 'FUND TRANSFER') AND s.nResponseStatus = 0 AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo

    IF @ReqType = '1'
        SELECT c.sBankId AS BankId, b.sBankName AS BankName,
            SUM(CASE WHEN c.sTransType = 'HOLD' THEN c.nAmount ELSE 0 END) AS HoldAmount,
            SUM(CASE WHEN c.sTransType = 'FUND TRANSFER' THEN c.nAmount ELSE 0 END) AS TransferAmount,
            COUNT(*) AS Transactions
        FROM #tmpConfirmed c LEFT JOIN tbl_BankMaster b ON b.sBankId = c.sBankId
        GROUP BY c.sBankId, b.sBankName
        ORDER BY c.sBankId
    ELSE IF @ReqType = '2'
        SELECT sFromCustId AS ClientId, sGroupId AS GroupId, sBankId AS BankId,
            SUM(CASE WHEN sTransType = 'HOLD' THEN nAmount ELSE 0 END) AS HoldAmount,
            SUM(CASE WHEN sTransType = 'FUND TRANSFER' THEN nAmount ELSE 0 END) AS TransferAmount,
            COUNT(*) AS Transactions
        FROM #tmpConfirmed
        GROUP BY sFromCustId, sGroupId, sBankId
        ORDER BY sFromCustId, sBankId
    ELSE
        SELECT sFromCustId AS ClientId, sGroupId AS GroupId,
            SUM(CASE WHEN sTransType = 'HOLD' THEN nAmount ELSE 0 END) AS HoldAmount,
            SUM(CASE WHEN sTransType = 'FUND TRANSFER' THEN nAmount ELSE 0 END) AS TransferAmount,
            COUNT(*) AS Transactions
        FROM #tmpConfirmed
        GROUP BY sFromCustId, sGroupId
        ORDER BY sFromCustId
    DROP TABLE #tmpConfirmed
END
GO

-- Released transfers (7005) and released holds (7003) with the bank's answer code (-1 while none);
-- dates "yyyyMMdd", or '0','0' for all.
CREATE PROCEDURE stp_GetReleaseTransferDetails
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT q.sDateTime, q.sFromCustId, q.sFromAccNo, q.sToCustId, q.sToAccNo, q.nAmount,
        ISNULL(a.nResponseCode, -1) AS nResponseCode, q.nTxnRefNo
    FROM tbl_ReleaseRequest q LEFT JOIN tbl_ReleaseResponse a ON a.nTxnRefNo = q.nTxnRefNo
    WHERE q.sTransactionId = '7005'
        AND (@FromDate = '0' OR (q.sDateTime >= CONVERT(DATETIME, @FromDate) AND q.sDateTime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate))))
    ORDER BY q.sDateTime, q.nTxnRefNo
END
GO

CREATE PROCEDURE stp_GetReleaseHoldDetails
    @FromDate VARCHAR(10),
    @ToDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT q.sDateTime, q.sFromCustId, q.sFromAccNo, q.sToCustId, q.sToAccNo, q.nAmount,
        ISNULL(a.nResponseCode, -1) AS nResponseCode, q.nTxnRefNo
    FROM tbl_ReleaseRequest q LEFT JOIN tbl_ReleaseResponse a ON a.nTxnRefNo = q.nTxnRefNo
    WHERE q.sTransactionId = '7003'
        AND (@FromDate = '0' OR (q.sDateTime >= CONVERT(DATETIME, @FromDate) AND q.sDateTime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate))))
    ORDER BY q.sDateTime, q.nTxnRefNo
END
GO

-- The update log: @TransStatus A/S/F, @TransType ''/FT/H/R, pay-in date rules; bank and user when given.
CREATE PROCEDURE stp_GetPGUpdateTransactionLogs
    @TransStatus CHAR(1),
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1),
    @BankId VARCHAR(50),
    @UserId VARCHAR(50),
    @TransType VARCHAR(5)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    SELECT l.sUserId AS sFromCustId,
        CASE l.sTransType WHEN 'H' THEN 'HOLD' WHEN 'R' THEN 'RELEASE' ELSE 'FUND TRANSFER' END AS TransType,
        l.nTxnRefNo, l.nAmount, l.sCurrency, l.sBankId, l.sManagerId, l.sProduct, l.sPID,
        CASE l.sStatus WHEN 'S' THEN 'Success' ELSE 'Failure' END AS Status,
        l.sErrorMsg, l.dtDateTime, r.sBankRefNo
    FROM tbl_PGTransactionUpdateLog l LEFT JOIN tbl_BankRequest r ON r.nTxnRefNo = l.nTxnRefNo
    WHERE (@TransStatus = 'A' OR l.sStatus = @TransStatus)
        AND l.dtDateTime >= @dtFrom AND l.dtDateTime < @dtTo
        AND (@BankId = '' OR l.sBankId = @BankId)
        AND (@UserId = '' OR l.sUserId = @UserId)
        AND (@TransType = '' OR l.sTransType = @TransType)
    ORDER BY l.dtDateTime, l.nLogId
END
GO

-- Failed requests: still pending (not completed, ignored or credited), whatever the bank answered;
-- @TransType FUND TRANSFER, HOLD, RELEASE or '' for all; pay-in date rules; bank and user when given.
CREATE PROCEDURE stp_GetPGFailedTransactionLogs
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @TimeFlag CHAR(1),
    @TransType VARCHAR(20),
    @BankId VARCHAR(50),
    @UserId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @dtFrom DATETIME, @dtTo DATETIME
    SET @dtFrom = '19000101'
    SET @dtTo = '99990101'
    IF @FromDate <> '' SET @dtFrom = CONVERT(DATETIME, @FromDate)
    IF @ToDate <> '' SET @dtTo = CONVERT(DATETIME, @ToDate)
    IF @TimeFlag = 'Y'
        SET @dtTo = DATEADD(SECOND, 1, @dtTo)
    ELSE
    BEGIN
        SET @dtFrom = CONVERT(DATE, @dtFrom)
        SET @dtTo = DATEADD(DAY, 1, CONVERT(DATE, @dtTo))
    END

    SELECT r.sFromCustId, r.sTransType, r.sFromAccNo, r.nTxnRefNo, r.nAmount, r.sCurrency, r.sBankId, r.sProductType, r.sManagerId,
        r.sProductId, r.sGroupId, r.sMerchantId, r.dtDateTime AS sDateTime
    FROM tbl_BankRequest r
    WHERE r.sFlag = 'N'
        AND NOT EXISTS (SELECT 1 FROM tbl_PGFundPeriodicityMapping m WHERE m.nTxnRefNo = r.nTxnRefNo)
        AND NOT EXISTS (SELECT 1 FROM tbl_PGFundAllocationRequest a WHERE a.nTxnRefNo = r.nTxnRefNo AND a.nTransactionType <> 2)
        AND r.dtDateTime >= @dtFrom AND r.dtDateTime < @dtTo
        AND (@TransType = '' OR r.sTransType = @TransType)
        AND (@BankId = '' OR r.sBankId = @BankId)
        AND (@UserId = '' OR r.sFromCustId = @UserId)
    ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO

-- Load Periodicity and Fund Withdrawal Auto Acceptance (frmLoadPeriodicity, frmPGFundWithdrawAutoAcceptance,
-- RMSComp.clsPGFundAllocation)

-- tbl_PeriodicityMaster (PG Config section) holds the gateway's periodicities per ODIN manager version;
-- frmLoadPeriodicity deletes a version's rows and bulk-copies the new ones.
-- Called after each version's periodicities are reloaded: a product's mappings to periodicities the
-- version no longer has are dropped, and the new periodicities of the market segments mapped to the
-- product are mapped to it, active (the PG Config Product tab changes them afterwards).
CREATE PROCEDURE stp_PGMapProductsForPeriodicities
    @sVersionNumber VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM tbl_PGMappedPeriodicity
    WHERE sVersionNumber = @sVersionNumber
        AND nPGPeriodicityId NOT IN (SELECT nPeriodicityId FROM tbl_PeriodicityMaster WHERE sVersionNumber = @sVersionNumber)
    INSERT INTO tbl_PGMappedPeriodicity (sProductId, nPGPeriodicityId, sActive, sVersionNumber)
    SELECT s.sProductId, p.nPeriodicityId, '1', @sVersionNumber
    FROM tbl_PGMappedMarketSegment s
    INNER JOIN tbl_PeriodicityMaster p ON p.nMarketSegmentId = s.nMarketSegmentId AND p.sVersionNumber = s.sVersionNumber
    WHERE s.sVersionNumber = @sVersionNumber
        AND NOT EXISTS (SELECT 1 FROM tbl_PGMappedPeriodicity m
            WHERE m.sProductId = s.sProductId AND m.nPGPeriodicityId = p.nPeriodicityId AND m.sVersionNumber = @sVersionNumber)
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

-- PG Update Transaction and PG Reconciliation (frmPGUpdateTransaction, frmPGReconcilation, and the
-- shared classes they drive: AllBankResponse, PGCommonMethods, PGDeposit).
-- Defined in earlier sections and used here: tbl_BankMaster (bReconciliation marks the banks the
-- reconciliation timer works on; the status services are on the local bank stand-in, stubs/BankHost),
-- tbl_BankProductMapping (sGroupId for XPLAZA), stp_GetBankDetails, stp_GetBankProductMappingDetails and
-- stp_GetMappedPGPeriodicity (tbl_PGMappedPeriodicity, as the PG Config Product tab maps them) in PG
-- Config's; tbl_BankRequest, tbl_BankResponse, tbl_PGTransactionUpdateLog, tbl_PGFundPeriodicityMapping,
-- tbl_PGFundAllocationRequest and stp_GetActiveBankDetails in PG views'.

-- The banks the reconciliation timer works on (active, bReconciliation = 1), as one quoted list in
-- bank id order: 'ATOMPG','CBIHOLD',...
CREATE PROCEDURE stp_GetReconcileBankDetails
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @sBanks VARCHAR(2000)
    DECLARE @sBankId VARCHAR(50)
    SET @sBanks = ''
    SET @sBankId = ''
    WHILE EXISTS (SELECT 1 FROM tbl_BankMaster WHERE bReconciliation = 1 AND sActive = '1' AND sBankId > @sBankId)
    BEGIN
        SELECT @sBankId = MIN(sBankId) FROM tbl_BankMaster WHERE bReconciliation = 1 AND sActive = '1' AND sBankId > @sBankId
        SET @sBanks = @sBanks + CASE WHEN @sBanks = '' THEN '' ELSE ',' END + '''' + @sBankId + ''''
    END
    SELECT @sBanks
END
GO

-- Pending transactions: FAILED when the bank has confirmed nothing yet, INCOMPLETE when it confirmed
-- the payment but the funds were not credited. A transaction drops out once flagged (Y, I, P) or
-- credited (a periodicity mapping or an allocation other than a release's withdrawal). Dates "MM/dd/yyyy" (whole days) or '' for all; '' for every type, bank and user; only
-- transactions at least @EligibleSeconds old. @Flag is not used.
CREATE PROCEDURE stp_GetPGIncompleteTransactions
    @FromDate VARCHAR(30),
    @ToDate VARCHAR(30),
    @Flag VARCHAR(10),
    @TransType VARCHAR(20),
    @BankId VARCHAR(50),
    @UserId VARCHAR(50),
    @EligibleSeconds INT
AS
BEGIN
    SET NOCOUNT ON
    SELECT r.sTransType, r.sFromCustId, r.nTxnRefNo, r.nAmount, r.sCurrency, r.sBankId, r.sProductType,
        CAST(CASE WHEN EXISTS (SELECT 1 FROM tbl_BankResponse s WHERE s.nTxnRefNo = r.nTxnRefNo AND s.nResponseStatus = 0)
            THEN 'INCOMPLETE' ELSE 'FAILED' END AS VARCHAR(10)) AS sStatus,
        CONVERT(VARCHAR(10), r.dtDateTime, 111) + ' ' + CONVERT(VARCHAR(8), r.dtDateTime, 108) AS sDateTime,
        r.sManagerId, r.sMerchantId, r.sFromAccNo, r.sAccCustId, r.sProductId, r.sGroupId, r.sSubMerchantId,
        r.sIOBTokenId, r.sBankRefNo
    FROM tbl_BankRequest r
    WHERE r.sFlag = 'N'
        AND NOT EXISTS (SELECT 1 FROM tbl_PGFundPeriodicityMapping m WHERE m.nTxnRefNo = r.nTxnRefNo)
        AND NOT EXISTS (SELECT 1 FROM tbl_PGFundAllocationRequest a WHERE a.nTxnRefNo = r.nTxnRefNo AND a.nTransactionType <> 2)
        AND (@FromDate = '' OR r.dtDateTime >= CONVERT(DATETIME, @FromDate, 101))
        AND (@ToDate = '' OR r.dtDateTime < DATEADD(DAY, 1, CONVERT(DATETIME, @ToDate, 101)))
        AND (@TransType = '' OR r.sTransType = @TransType)
        AND (@BankId = '' OR r.sBankId = @BankId)
        AND (@UserId = '' OR r.sFromCustId = @UserId)
        AND DATEDIFF(SECOND, r.dtDateTime, GETDATE()) >= @EligibleSeconds
    ORDER BY r.dtDateTime, r.nTxnRefNo
END
GO

-- One request (AllBankResponse; the Razorpay order id for the reconciliation). @sInterfaceType is not used.
CREATE PROCEDURE stp_GetBankRequestDetails
    @sBankId VARCHAR(50),
    @nTxnRefNo VARCHAR(50),
    @sInterfaceType VARCHAR(10) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT nTxnRefNo, sFromCustId, sMerchantId, sCurrency, nAmount,
        CONVERT(VARCHAR(10), dtDateTime, 111) + ' ' + CONVERT(VARCHAR(8), dtDateTime, 108) AS sDateTime,
        sFromAccNo, sProductId, sGroupId, sUPIID, sUPIOrderID, sToAccNo, sDescription
    FROM tbl_BankRequest WHERE sBankId = @sBankId AND nTxnRefNo = @nTxnRefNo
END
GO

-- The client (login id), product, amount and group of a transaction, as SendToManager and
-- PG Update Transaction read them (AllBankResponse through stp_GetTransactionDetail1).
CREATE PROCEDURE stp_PGGetTransactionDetail
    @nTxnRefNo VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sProductId, sFromCustId AS sLoginId, nAmount, sGroupId FROM tbl_BankRequest WHERE nTxnRefNo = @nTxnRefNo
END
GO

CREATE PROCEDURE stp_GetTransactionDetail1
    @nTxnRefNo VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    EXEC stp_PGGetTransactionDetail @nTxnRefNo
END
GO

CREATE PROCEDURE stp_GetManagerIPAndProductType
    @nTxnRefNo VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sManagerId, sProductType FROM tbl_BankRequest WHERE nTxnRefNo = @nTxnRefNo
END
GO

CREATE PROCEDURE stp_PGUpdateBankRequestFlag
    @nTxnRefNo VARCHAR(50),
    @sFlag VARCHAR(1)
AS
BEGIN
    UPDATE tbl_BankRequest SET sFlag = @sFlag WHERE nTxnRefNo = @nTxnRefNo
END
GO

CREATE PROCEDURE stp_InsertBankResponse
    @sInterfaceType VARCHAR(10),
    @nTxnRefNo VARCHAR(50),
    @nResponseStatus INT,
    @sFromCustId VARCHAR(50),
    @sToCustId VARCHAR(50),
    @sCurrency VARCHAR(10),
    @nOrderAmount DECIMAL(18,2),
    @nPGCharge DECIMAL(18,2),
    @sSuccessFlag VARCHAR(1),
    @sFailureFlag VARCHAR(1),
    @sDateTime VARCHAR(30),
    @sBankRefNo VARCHAR(100),
    @sResponseDescription VARCHAR(500),
    @sBankId VARCHAR(50),
    @sFromAccNo VARCHAR(50),
    @sGroupId VARCHAR(50),
    @sINBRefNo VARCHAR(100) = ''
AS
BEGIN
    INSERT INTO tbl_BankResponse (sInterfaceType, nTxnRefNo, nResponseStatus, sFromCustId, sToCustId, sCurrency, nOrderAmount,
        nPGCharge, sSuccessFlag, sFailureFlag, sDateTime, sBankRefNo, sResponseDescription, sBankId, sFromAccNo, sGroupId, sINBRefNo)
    VALUES (@sInterfaceType, @nTxnRefNo, @nResponseStatus, @sFromCustId, @sToCustId, @sCurrency, @nOrderAmount,
        @nPGCharge, @sSuccessFlag, @sFailureFlag, @sDateTime, @sBankRefNo, @sResponseDescription, @sBankId, @sFromAccNo, @sGroupId, @sINBRefNo)
END
GO

-- The screens pass the type as FT, H or R; AllBankResponse passes no type, which
-- is then taken from the request.
CREATE PROCEDURE stp_InsertPGTransactionUpdateLog
    @sUserId VARCHAR(50),
    @nTxnRefNo VARCHAR(50),
    @nAmount DECIMAL(18,2),
    @sCurrency VARCHAR(10),
    @sBankId VARCHAR(50),
    @sManagerId VARCHAR(50),
    @sProduct VARCHAR(50),
    @sPID VARCHAR(50),
    @sErrorMsg VARCHAR(1000),
    @sStatus VARCHAR(1),
    @sTransType VARCHAR(5) = NULL
AS
BEGIN
    IF @sTransType IS NULL
        SELECT @sTransType = CASE sTransType WHEN 'HOLD' THEN 'H' WHEN 'RELEASE' THEN 'R' ELSE 'FT' END
        FROM tbl_BankRequest WHERE nTxnRefNo = @nTxnRefNo
    INSERT INTO tbl_PGTransactionUpdateLog (sUserId, nTxnRefNo, nAmount, sCurrency, sBankId, sManagerId, sProduct, sPID, sErrorMsg, sStatus, sTransType)
    VALUES (@sUserId, @nTxnRefNo, @nAmount, @sCurrency, @sBankId, @sManagerId, @sProduct, @sPID, @sErrorMsg, @sStatus, ISNULL(@sTransType, ''))
END
GO

CREATE PROCEDURE stp_PGInsertFundPeriodicityMapping
    @sProductId VARCHAR(10),
    @nPGPeriodicityId BIGINT,
    @sDealerId VARCHAR(50),
    @sGroupId VARCHAR(50),
    @nCashCollateral BIGINT,
    @nTxnRefNo VARCHAR(50),
    @sFlag VARCHAR(1),
    @sEnteredBy VARCHAR(50),
    @sManagerVersion VARCHAR(20)
AS
BEGIN
    INSERT INTO tbl_PGFundPeriodicityMapping (sProductId, nPGPeriodicityId, sDealerId, sGroupId, nCashCollateral, nTxnRefNo, sFlag, sEnteredBy, sManagerVersion)
    VALUES (@sProductId, @nPGPeriodicityId, @sDealerId, @sGroupId, @nCashCollateral, @nTxnRefNo, @sFlag, @sEnteredBy, @sManagerVersion)
END
GO

CREATE PROCEDURE stp_PGInsertFundAllocationRequest
    @nTransactionType INT,
    @sAccountId VARCHAR(50),
    @nAmount DECIMAL(18,2),
    @nTxnRefNo VARCHAR(50),
    @sSource VARCHAR(10),
    @sEnteredBy VARCHAR(50),
    @sGroupId VARCHAR(50)
AS
BEGIN
    INSERT INTO tbl_PGFundAllocationRequest (nTransactionType, sAccountId, nAmount, nTxnRefNo, sSource, sEnteredBy, sGroupId)
    VALUES (@nTransactionType, @sAccountId, @nAmount, @nTxnRefNo, @sSource, @sEnteredBy, @sGroupId)
END
GO

-- Rollback: the transaction's fund allocation and periodicity mappings.
CREATE PROCEDURE stp_PGDeleteFundAllocation
    @nTxnRefNo VARCHAR(50)
AS
BEGIN
    DELETE FROM tbl_PGFundAllocationRequest WHERE nTxnRefNo = @nTxnRefNo
    DELETE FROM tbl_PGFundPeriodicityMapping WHERE nTxnRefNo = @nTxnRefNo
END
GO

-- The member's login and password for a bank and product (@sGroupId only when
-- XPLAZA is on).
CREATE PROCEDURE stp_GetBankMerchantAndGroupId
    @sBankId VARCHAR(50),
    @sProductId VARCHAR(10),
    @sGroupId VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON
    SELECT sMemberLoginId, sMemberPassword, sMerchantId, sGroupId FROM tbl_BankProductMapping
    WHERE sBankId = @sBankId AND sProductId = @sProductId AND (@sGroupId = '' OR sGroupId = @sGroupId) AND sActive = '1'
END
GO

-- The other banks PG Reconciliation asks for a transaction's status, at their status services on the
-- local bank stand-in (HDFC, HDFCS2S, ICI, ATOMPG and RAZORPAY are PG Config's rows, KOTAK the PG
-- views'; Razorpay's API address is the Razorpay SDK's setting).
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('CBIHOLD', 'Central Bank of India Lien', 'http://127.0.0.1:8089/pay/cbi', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/cbi')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('TechView1', 'TechProcess', 'http://127.0.0.1:8089/pay/tpsl', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/tpsl')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('CITI', 'Citibank', 'http://127.0.0.1:8089/pay/citi', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/citi')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('YES', 'YES Bank', 'http://127.0.0.1:8089/pay/yes', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/yes')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('TMB', 'Tamilnad Mercantile Bank', 'http://127.0.0.1:8089/pay/tmb', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/tmb')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('UPIHDFC', 'HDFC Bank UPI', 'http://127.0.0.1:8089/pay/upihdfc', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/upihdfc')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('FED', 'Federal Bank', 'http://127.0.0.1:8089/pay/fed', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/fed')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('PNBDIRECT', 'Punjab National Bank', 'http://127.0.0.1:8089/pay/pnb', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/pnb')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('PAYTM', 'Paytm', 'http://127.0.0.1:8089/pay/paytm', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/paytm')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('PAYU', 'PayU', 'http://127.0.0.1:8089/pay/payu', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/payu')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('IOB', 'Indian Overseas Bank', 'http://127.0.0.1:8089/pay/iob', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/iob')
GO
INSERT INTO tbl_BankMaster (sBankId, sBankName, sBankURL, sReturnURL, bReconciliation, sReconciliationURL)
VALUES ('UTI', 'Axis Bank', 'http://127.0.0.1:8089/pay/axis', 'http://127.0.0.1/pg/response', 1, 'http://127.0.0.1:8089/verify/axis')
GO

-- The local merchant's credentials with the banks that need them for a status request (product 1).
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sActive, sMemberLoginId) VALUES ('ATOMPG', '1', 'MER1', 'Local merchant', '1', 'ATOMMER1')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sActive, sMemberLoginId, sMemberPassword) VALUES ('TechView1', '1', 'MER1', 'Local merchant', '1', 'TPSLUSER', 'oawQPCVZk96RmQXcH9fMjA==')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sActive, sATOMRequestHASHKey, sATOMResponseHASHKey) VALUES ('UPIHDFC', '1', 'MER1', 'Local merchant', '1', 'localupihdfcreq1', 'localupihdfcres1')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sActive, sMemberLoginId, sMemberPassword) VALUES ('RAZORPAY', '1', 'MER1', 'Local merchant', '1', 'rzp_test_local', '2Jpo8/G9dM3hRsdj8uSCITu68/jMqgPe')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sActive, sMemberPassword) VALUES ('PAYTM', '1', 'MER1', 'Local merchant', '1', 'nBem4BhRIIYuquA0xh0LNqcWnYCdKJHc')
GO
INSERT INTO tbl_BankProductMapping (sBankId, sProductId, sMerchantId, sMerchantName, sActive, sMemberLoginId, sATOMRequestHASHKey) VALUES ('PAYU', '1', 'MER1', 'Local merchant', '1', 'PAYUKEY1', 'localpayusalt001')
GO

-- CITI: the trace number sent with the request, kept as the request's bank reference.
CREATE PROCEDURE stp_PGFetchCITITraceNumber
    @nTxnRefNo VARCHAR(50),
    @sBankId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT sBankRefNo FROM tbl_BankRequest WHERE nTxnRefNo = @nTxnRefNo AND sBankId = @sBankId
END
GO

-- CBI lien: the bank's internet banking reference of the client's latest request that day ("MM/dd/yyyy").
CREATE PROCEDURE stp_PGGetINBRefNo
    @sClientId VARCHAR(50),
    @sGroupId VARCHAR(50),
    @sBankId VARCHAR(50),
    @sDate VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON
    SELECT TOP 1 sBankRefNo FROM tbl_BankRequest
    WHERE sFromCustId = @sClientId AND sGroupId = @sGroupId AND sBankId = @sBankId AND CONVERT(VARCHAR(10), dtDateTime, 101) = @sDate
    ORDER BY dtDateTime DESC
END
GO
