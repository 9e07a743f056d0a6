-- Stand-in for DotNetNuke: the host's own tables (MariaDB), with one portal, a home page, an administrator and a plain user.
-- Loaded at every start: every statement keeps what is already there.

CREATE TABLE IF NOT EXISTS Portals (
	PortalID INT NOT NULL PRIMARY KEY,
	PortalName VARCHAR(128) NOT NULL,
	HomeDirectory VARCHAR(100) NOT NULL,
	Email VARCHAR(256) NULL,
	LogoFile VARCHAR(256) NULL,
	HomeTabId INT NOT NULL,
	LoginTabId INT NOT NULL DEFAULT -1,
	AdministratorRoleId INT NOT NULL,
	CultureCode VARCHAR(10) NOT NULL DEFAULT 'en-US',
	CreatedOnDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS Tabs (
	TabID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	PortalID INT NOT NULL,
	TabName VARCHAR(200) NOT NULL,
	Title VARCHAR(200) NULL,
	TabOrder INT NOT NULL DEFAULT 0,
	UNIQUE KEY IX_Tabs (PortalID, TabName)
);

CREATE TABLE IF NOT EXISTS DesktopModules (
	DesktopModuleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ModuleName VARCHAR(128) NOT NULL UNIQUE,
	FriendlyName VARCHAR(128) NOT NULL,
	FolderName VARCHAR(128) NOT NULL,
	BusinessControllerClass VARCHAR(200) NULL,
	CreatedOnDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS ModuleDefinitions (
	ModuleDefID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	DesktopModuleID INT NOT NULL,
	FriendlyName VARCHAR(128) NOT NULL,
	DefinitionName VARCHAR(128) NOT NULL,
	UNIQUE KEY IX_ModuleDefinitions (DesktopModuleID, DefinitionName)
);

CREATE TABLE IF NOT EXISTS ModuleControls (
	ModuleControlID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ModuleDefID INT NOT NULL,
	ControlKey VARCHAR(50) NOT NULL DEFAULT '',
	ControlSrc VARCHAR(256) NOT NULL,
	ControlTitle VARCHAR(50) NULL,
	ControlType VARCHAR(20) NOT NULL DEFAULT 'View',
	UNIQUE KEY IX_ModuleControls (ModuleDefID, ControlKey)
);

CREATE TABLE IF NOT EXISTS Modules (
	ModuleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	PortalID INT NOT NULL,
	ModuleDefID INT NOT NULL,
	ModuleTitle VARCHAR(256) NULL
);

CREATE TABLE IF NOT EXISTS TabModules (
	TabModuleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TabID INT NOT NULL,
	ModuleID INT NOT NULL,
	PaneName VARCHAR(50) NOT NULL DEFAULT 'ContentPane',
	ModuleOrder INT NOT NULL DEFAULT 0,
	UNIQUE KEY IX_TabModules (TabID, ModuleID)
);

CREATE TABLE IF NOT EXISTS ModuleSettings (
	ModuleID INT NOT NULL,
	SettingName VARCHAR(50) NOT NULL,
	SettingValue LONGTEXT NULL,
	PRIMARY KEY (ModuleID, SettingName)
);

CREATE TABLE IF NOT EXISTS TabModuleSettings (
	TabModuleID INT NOT NULL,
	SettingName VARCHAR(50) NOT NULL,
	SettingValue LONGTEXT NULL,
	PRIMARY KEY (TabModuleID, SettingName)
);

CREATE TABLE IF NOT EXISTS Users (
	UserID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	PortalID INT NOT NULL DEFAULT 0,
	Username VARCHAR(100) NOT NULL UNIQUE,
	FirstName VARCHAR(50) NULL,
	LastName VARCHAR(50) NULL,
	DisplayName VARCHAR(128) NULL,
	Email VARCHAR(256) NULL,
	IsSuperUser BIT NOT NULL DEFAULT 0,
	PasswordSalt VARCHAR(64) NOT NULL,
	PasswordHash VARCHAR(64) NOT NULL,
	CreatedOnDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS Roles (
	RoleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	PortalID INT NOT NULL DEFAULT 0,
	RoleName VARCHAR(50) NOT NULL,
	Description VARCHAR(1000) NULL,
	UNIQUE KEY IX_Roles (PortalID, RoleName)
);

CREATE TABLE IF NOT EXISTS UserRoles (
	UserRoleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	UserID INT NOT NULL,
	RoleID INT NOT NULL,
	EffectiveDate DATETIME NULL,
	ExpiryDate DATETIME NULL,
	IsOwner BIT NOT NULL DEFAULT 0,
	Status INT NOT NULL DEFAULT 1,
	UNIQUE KEY IX_UserRoles (UserID, RoleID)
);

CREATE TABLE IF NOT EXISTS Schedule (
	ScheduleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	TypeFullName VARCHAR(200) NOT NULL UNIQUE,
	FriendlyName VARCHAR(200) NULL,
	TimeLapse INT NOT NULL DEFAULT 1,
	TimeLapseMeasurement VARCHAR(2) NOT NULL DEFAULT 'd',
	Enabled BIT NOT NULL DEFAULT 1,
	NextStart DATETIME NULL
);

CREATE TABLE IF NOT EXISTS ScheduleItemSettings (
	ScheduleID INT NOT NULL,
	SettingName VARCHAR(50) NOT NULL,
	SettingValue LONGTEXT NULL,
	PRIMARY KEY (ScheduleID, SettingName)
);

CREATE TABLE IF NOT EXISTS PortalAlias (
	PortalAliasID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	PortalID INT NOT NULL,
	HTTPAlias VARCHAR(200) NOT NULL UNIQUE,
	IsPrimary BIT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS ScheduleHistory (
	ScheduleHistoryID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ScheduleID INT NOT NULL,
	StartDate DATETIME NOT NULL,
	EndDate DATETIME NULL,
	Succeeded BIT NULL,
	LogNotes LONGTEXT NULL
);

INSERT IGNORE INTO Roles (RoleID, PortalID, RoleName, Description) VALUES
	(1, 0, 'Administrators', 'Portal administrators'),
	(2, 0, 'Registered Users', 'Registered users'),
	(3, 0, 'Subscribers', 'Subscribers');

INSERT IGNORE INTO PortalAlias (PortalID, HTTPAlias, IsPrimary) VALUES (0, 'localhost', 1);

INSERT IGNORE INTO Tabs (TabID, PortalID, TabName, Title, TabOrder) VALUES (1, 0, 'Home', 'Home', 0);

INSERT IGNORE INTO Portals (PortalID, PortalName, HomeDirectory, Email, HomeTabId, LoginTabId, AdministratorRoleId)
	VALUES (0, 'Valvilio', 'Portals/0', 'admin@localhost', 1, -1, 1);

-- Passwords (see README): admin / Admin#2026, user / User#2026; stored as SHA-256 of salt + password.
INSERT IGNORE INTO Users (UserID, PortalID, Username, FirstName, LastName, DisplayName, Email, PasswordSalt, PasswordHash) VALUES
	(1, 0, 'admin', 'Site', 'Administrator', 'Administrator', 'admin@localhost', 'a1d9', SHA2(CONCAT('a1d9', 'Admin#2026'), 256)),
	(2, 0, 'user', 'Plain', 'User', 'Plain User', 'user@localhost', 'u7c3', SHA2(CONCAT('u7c3', 'User#2026'), 256));

INSERT IGNORE INTO UserRoles (UserID, RoleID) VALUES (1, 1), (1, 2), (2, 2);

-- What SQL Server has and the modules' given SQL asks for: sys.objects and sys.tables (object_id, name, create_date)
-- of the site's database, and OBJECT_ID(name). Text commands run with MariaDB's MSSQL mode ([name] quoting).
CREATE OR REPLACE VIEW sys.objects AS
	SELECT CRC32(CONCAT(TABLE_SCHEMA, '.', LOWER(TABLE_NAME))) AS object_id, TABLE_NAME AS name, CREATE_TIME AS create_date
	FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE();
CREATE OR REPLACE VIEW sys.tables AS
	SELECT object_id, name, create_date FROM sys.objects o
	WHERE EXISTS (SELECT 1 FROM information_schema.TABLES t WHERE t.TABLE_SCHEMA = DATABASE() AND t.TABLE_NAME = o.name AND t.TABLE_TYPE = 'BASE TABLE');
GRANT SELECT ON sys.objects TO 'valvilio'@'127.0.0.1';
GRANT SELECT ON sys.tables TO 'valvilio'@'127.0.0.1';
GRANT SELECT ON sys.objects TO 'valvilio'@'localhost';
GRANT SELECT ON sys.tables TO 'valvilio'@'localhost';
CREATE OR REPLACE FUNCTION OBJECT_ID(objectName VARCHAR(386)) RETURNS BIGINT READS SQL DATA
	RETURN (SELECT object_id FROM sys.objects WHERE name = SUBSTRING_INDEX(objectName, '.', -1));
