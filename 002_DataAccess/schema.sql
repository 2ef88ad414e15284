CREATE TABLE ASPStateTempSessions (SessionId nvarchar(88) NOT NULL PRIMARY KEY, Created datetime NOT NULL DEFAULT CURRENT_TIMESTAMP, Expires datetime NOT NULL, LockDate datetime NOT NULL, LockDateLocal datetime NOT NULL, LockCookie int NOT NULL, Timeout int NOT NULL, Locked bit NOT NULL, SessionItemShort varbinary(7000), SessionItemLong image, Flags int NOT NULL DEFAULT 0);
CREATE TABLE tbl_City (ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(50) NOT NULL);
CREATE TABLE tbl_Dehestan (ID uniqueidentifier NOT NULL PRIMARY KEY, BakhshID uniqueidentifier, Name nvarchar(50) NOT NULL);
CREATE TABLE aspnet_Roles (RoleId uniqueidentifier NOT NULL PRIMARY KEY, RoleName nvarchar(256) NOT NULL);
CREATE TABLE aspnet_Users (UserId uniqueidentifier NOT NULL PRIMARY KEY, UserName nvarchar(256) NOT NULL);
CREATE TABLE tbl_Village (ID uniqueidentifier NOT NULL PRIMARY KEY, Name nvarchar(50) NOT NULL, Khanevar int, Population int);
CREATE TABLE tbl_Contract (ID uniqueidentifier NOT NULL PRIMARY KEY, VillageID uniqueidentifier NOT NULL, UserID uniqueidentifier NOT NULL, ContractDate datetime, ContractNumber nvarchar(50) NOT NULL);
CREATE TABLE tbl_File (ID uniqueidentifier NOT NULL PRIMARY KEY, TaskID uniqueidentifier NOT NULL, FileName nvarchar(100) NOT NULL, CreateDate datetime NOT NULL, OriginalFileName nvarchar(255) NOT NULL);
