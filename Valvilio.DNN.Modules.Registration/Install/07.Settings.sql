-- Registration (007): stored procedures of e-mail and page templates, the module's Gava settings, themes, licence keys,
-- credit categories, and what it reads of the host (tab module settings, profile fields, user roles, install date).
-- Values come by position, in the order SqlDataProvider passes them. Loaded at every start.

DELIMITER $$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetEmailTemplate(IN pTemplateID INT, IN pModuleID INT)
BEGIN
	SELECT * FROM Valvilio_RegEmailTemplate WHERE TemplateID = pTemplateID AND ModuleID = pModuleID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetEmailTemplateByName(IN pName VARCHAR(100), IN pModuleID INT)
BEGIN
	SELECT * FROM Valvilio_RegEmailTemplate WHERE Name = pName AND ModuleID = pModuleID ORDER BY TemplateID DESC LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListEmailTemplate()
BEGIN
	SELECT * FROM Valvilio_RegEmailTemplate ORDER BY ModuleID, Name;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListEmailTemplatesByModuleID(IN pModuleID INT)
BEGIN
	SELECT * FROM Valvilio_RegEmailTemplate WHERE ModuleID = pModuleID ORDER BY Name;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteEmailTemplate(IN pTemplateID INT)
BEGIN
	DELETE FROM Valvilio_RegEmailTemplate WHERE TemplateID = pTemplateID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetPageTemplate(IN pName VARCHAR(200), IN pTabModuleID INT, IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_RegPageTemplate WHERE Name = pName AND TabModuleID = pTabModuleID AND PortalID = pPortalID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListPageTemplatesByPortalID(IN pTabModuleID INT, IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_RegPageTemplate WHERE TabModuleID = pTabModuleID AND PortalID = pPortalID ORDER BY Name;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddPageTemplate(IN pName VARCHAR(200), IN pTabModuleID INT, IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegPageTemplate (Name, TabModuleID, PortalID) VALUES (pName, pTabModuleID, pPortalID);
END$$

-- A page template is known by its name; saving it again keeps its one row (and makes it when it is missing).
CREATE OR REPLACE PROCEDURE Valvilio_RegUpdatePageTemplate(IN pName VARCHAR(200), IN pTabModuleID INT, IN pPortalID INT)
BEGIN
	INSERT IGNORE INTO Valvilio_RegPageTemplate (Name, TabModuleID, PortalID) VALUES (pName, pTabModuleID, pPortalID);
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeletePageTemplate(IN pName VARCHAR(200), IN pTabModuleID INT, IN pPortalID INT)
BEGIN
	DELETE FROM Valvilio_RegPageTemplate WHERE Name = pName AND TabModuleID = pTabModuleID AND PortalID = pPortalID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetSettings(IN pTabModuleID INT, IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_RegSettings WHERE TabModuleID = pTabModuleID AND PortalID = pPortalID;
END$$

-- The settings the schedulers run with: those of the portal's first module that has any.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetSettingsScheduler(IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_RegSettings WHERE PortalID = pPortalID ORDER BY TabModuleID LIMIT 1;
END$$

-- The caller names no module: the settings are saved for every module that has them.
CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateSettings(IN pEnableGava BOOLEAN, IN pGavaToken VARCHAR(500), IN pTestMode BOOLEAN,
	IN pStep1ListBox TEXT, IN pConfListBox TEXT, IN pBillingTerms TEXT)
BEGIN
	UPDATE Valvilio_RegSettings SET EnableGava = COALESCE(pEnableGava, 0), GavaToken = pGavaToken, TestMode = COALESCE(pTestMode, 0),
		Step1ListBox = pStep1ListBox, ConfListBox = pConfListBox, BillingTerms = pBillingTerms;
END$$

-- The token the Gava service returned last, which the next call sends.
CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateSettingsGavaToken(IN pGavaToken VARCHAR(500))
BEGIN
	UPDATE Valvilio_RegSettings SET GavaToken = pGavaToken;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListTheme()
BEGIN
	SELECT Color, ColorValue FROM Valvilio_RegTheme ORDER BY Color;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetLicense(IN pLicenseKeyID INT)
BEGIN
	SELECT * FROM Valvilio_RegLicense WHERE LicenseKeyID = pLicenseKeyID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListLicense(IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_RegLicense WHERE PortalID = pPortalID ORDER BY LicenseKeyID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteLicense(IN pLicenseKeyID INT)
BEGIN
	DELETE FROM Valvilio_RegLicense WHERE LicenseKeyID = pLicenseKeyID;
END$$

-- When the module was installed: when its schema was first loaded (the customer table's creation time).
CREATE OR REPLACE PROCEDURE Valvilio_RegGetInstallDate()
BEGIN
	SELECT CREATE_TIME FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 'Valvilio_RegCustomer';
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListCreditCategories(IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_RegCreditCategory WHERE PortalID = pPortalID ORDER BY CategoryName;
END$$

-- A login's credit: the sum of its successful payments booked under a credit category.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetCustomerCreditMemo(IN pDNNLogin VARCHAR(100))
BEGIN
	SELECT COALESCE(SUM(ph.Amount), 0) FROM Valvilio_RegPaymentHistory ph JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID
	WHERE c.DNNLogin = pDNNLogin AND ph.CreditCategoryID > 0 AND ph.Success = 1;
END$$

-- The products a login paid for (PaymentHistoryInfo rows), latest first.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetProductName(IN pDNNLogin VARCHAR(100))
BEGIN
	SELECT ph.PayHistID, ph.CustomerID, ph.ProductID, ph.ProductName, ph.PayDate, ph.Amount, ph.Quantity, ph.InvoiceNo, ph.TransID
	FROM Valvilio_RegPaymentHistory ph JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID
	WHERE c.DNNLogin = pDNNLogin AND ph.Success = 1 ORDER BY ph.PayDate DESC, ph.PayHistID DESC;
END$$

-- A tab module setting of the host, as a row and as its value.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetMyTabModuleSetting(IN pTabModuleID INT, IN pSettingName VARCHAR(50))
BEGIN
	SELECT TabModuleID, SettingName, SettingValue FROM TabModuleSettings WHERE TabModuleID = pTabModuleID AND SettingName = pSettingName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetSetting(IN pTabModuleID INT, IN pSettingName VARCHAR(50))
BEGIN
	SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = pTabModuleID AND SettingName = pSettingName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateUserRole(IN pUserRoleID INT, IN pEffectiveDate DATETIME, IN pExpiryDate DATETIME)
BEGIN
	UPDATE UserRoles SET EffectiveDate = pEffectiveDate, ExpiryDate = pExpiryDate WHERE UserRoleID = pUserRoleID;
END$$

-- The host's profile fields: the user's own columns besides its keys and password (PropertyDefinitionID, PropertyName).
CREATE OR REPLACE PROCEDURE Valvilio_RegListDNNProfileFields(IN pPortalId INT)
BEGIN
	SELECT ORDINAL_POSITION AS PropertyDefinitionID, COLUMN_NAME AS PropertyName, pPortalId AS PortalID
	FROM information_schema.COLUMNS
	WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 'Users' AND DATA_TYPE IN ('varchar', 'char', 'text')
		AND COLUMN_NAME NOT IN ('Username', 'PasswordSalt', 'PasswordHash')
	ORDER BY ORDINAL_POSITION;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddEmailTemplate(IN pModuleID INT, IN pName VARCHAR(100), IN pSubject VARCHAR(500), IN pTemplate LONGTEXT)
BEGIN
	INSERT INTO Valvilio_RegEmailTemplate (ModuleID, Name, Subject, Template)
	VALUES (pModuleID, pName, pSubject, pTemplate);
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateEmailTemplate(IN pTemplateID INT, IN pModuleID INT, IN pName VARCHAR(100), IN pSubject VARCHAR(500), IN pTemplate LONGTEXT)
BEGIN
	UPDATE Valvilio_RegEmailTemplate SET ModuleID = pModuleID, Name = pName, Subject = pSubject, Template = pTemplate
	WHERE TemplateID = pTemplateID;
END$$

-- The settings row of a module; a module that has one keeps it (the settings screen adds when it reads none).
CREATE OR REPLACE PROCEDURE Valvilio_RegAddSettings(IN pEnableGava BOOLEAN, IN pGavaToken VARCHAR(500), IN pTestMode BOOLEAN, IN pStep1ListBox TEXT,
	IN pConfListBox TEXT, IN pBillingTerms TEXT, IN pTabModuleID INT, IN pPortalID INT)
BEGIN
	REPLACE INTO Valvilio_RegSettings (EnableGava, GavaToken, TestMode, Step1ListBox, ConfListBox, BillingTerms, TabModuleID, PortalID)
	VALUES (COALESCE(pEnableGava, 0), pGavaToken, COALESCE(pTestMode, 0), pStep1ListBox, pConfListBox, pBillingTerms,
		pTabModuleID, pPortalID);
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddLicense(IN pHostname VARCHAR(256), IN pLicenseKey TEXT, IN pCreateDate DATETIME, IN pCreatedByUser INT,
	IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegLicense (Hostname, LicenseKey, CreateDate, CreatedByUser, PortalID)
	VALUES (pHostname, pLicenseKey, COALESCE(pCreateDate, NOW()), COALESCE(pCreatedByUser, -1), COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateLicense(IN pLicenseKeyID INT, IN pHostname VARCHAR(256), IN pLicenseKey TEXT, IN pCreateDate DATETIME,
	IN pCreatedByUser INT)
BEGIN
	UPDATE Valvilio_RegLicense SET Hostname = pHostname, LicenseKey = pLicenseKey, CreateDate = COALESCE(pCreateDate, NOW()),
		CreatedByUser = COALESCE(pCreatedByUser, -1)
	WHERE LicenseKeyID = pLicenseKeyID;
END$$


DELIMITER ;
