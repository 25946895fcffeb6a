-- Stand-in schema of an OdinConnect database (another system's; its real schema is not part of
-- PGAdmin): only what PGAdmin reads there. PGAdmin reaches it through the connection registered in
-- PaymentGateway's tbl_OCconnectiondetails (database name OdinConnect on 127.0.0.1). Created by the
-- SQL Server stand-in on the first login to the database OdinConnect.

CREATE TABLE tbl_UserMaster (
    sUserId VARCHAR(50) NOT NULL PRIMARY KEY,
    sGroupId VARCHAR(50) NOT NULL
)
GO

INSERT INTO tbl_UserMaster (sUserId, sGroupId) VALUES ('CLIENT1', 'GRP1')
GO
INSERT INTO tbl_UserMaster (sUserId, sGroupId) VALUES ('CLIENT2', 'GRP2')
GO

-- How many users have that id: 0 when the user does not exist.
CREATE PROCEDURE stp_GetIsUserDetails
    @UserId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT COUNT(*) FROM tbl_UserMaster WHERE sUserId = @UserId
END
GO

-- The group of that user ('' when the user does not exist).
CREATE PROCEDURE stp_GetIsGroupDetails
    @UserId VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    SELECT ISNULL((SELECT sGroupId FROM tbl_UserMaster WHERE sUserId = @UserId), '')
END
GO
