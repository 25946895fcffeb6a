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
