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
