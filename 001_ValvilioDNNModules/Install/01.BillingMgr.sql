-- Billing Manager (001) on MariaDB, the stand-in for SQL Server: tables and the stored procedures that SqlDataProvider
-- calls (Valvilio_ + the provider's name; values by position). Columns are named as the properties CBO fills.
-- Loaded at every start: every statement keeps what is already there.
-- This first part holds what invoice generation reads (invoice templates, products, invoice detail lines).

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrInvoiceTemplate (
	Name VARCHAR(100) NOT NULL,
	Template LONGTEXT NULL,
	PortalID INT NOT NULL,
	LanguageLocale VARCHAR(20) NOT NULL DEFAULT '',
	PRIMARY KEY (PortalID, Name, LanguageLocale)
);

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrProduct (
	ProductID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Manufacturer VARCHAR(100) NULL,
	SortOrder INT NOT NULL DEFAULT 0,
	ProductSKU VARCHAR(50) NULL,
	ProductName VARCHAR(200) NOT NULL,
	Description TEXT NULL,
	Price DECIMAL(19,4) NOT NULL DEFAULT 0,
	MemberPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
	Units VARCHAR(50) NULL,
	QuantityOnHand INT NOT NULL DEFAULT 0,
	Quantity DECIMAL(19,4) NOT NULL DEFAULT 0,
	Taxable BOOLEAN NOT NULL DEFAULT 0,
	TaxExempt BOOLEAN NOT NULL DEFAULT 0,
	Recurring BOOLEAN NOT NULL DEFAULT 0,
	SubscriptionInterval VARCHAR(50) NULL,
	RecurringOccurances INT NOT NULL DEFAULT 0,
	RecurringStartDate VARCHAR(50) NULL,
	RecurStartDateSetup VARCHAR(50) NULL,
	RequireLogin BOOLEAN NOT NULL DEFAULT 0,
	AddDNNRole VARCHAR(100) NULL,
	RoleExpireDays VARCHAR(20) NULL,
	RemoveDNNRole VARCHAR(100) NULL,
	EnableTrial BOOLEAN NOT NULL DEFAULT 0,
	TrialInterval VARCHAR(50) NULL,
	TrialOccurences VARCHAR(20) NULL,
	TrialAmount DECIMAL(19,4) NOT NULL DEFAULT 0,
	PortalId INT NOT NULL
);

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrInvoiceDetail (
	InvoiceDetailID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	InvoiceID INT NOT NULL,
	ProductID INT NOT NULL,
	EmployeeID INT NOT NULL DEFAULT 0,
	DetailDate DATETIME NULL,
	AdditionalInfo TEXT NULL,
	Price DECIMAL(19,4) NULL,
	Units VARCHAR(50) NULL,
	Quantity DECIMAL(19,4) NOT NULL DEFAULT 0,
	Taxable BOOLEAN NOT NULL DEFAULT 0,
	Fulfilled BOOLEAN NOT NULL DEFAULT 0,
	Paid BOOLEAN NOT NULL DEFAULT 0,
	ItemTotal DECIMAL(19,4) NULL,
	KEY IX_BillMgrInvoiceDetail_Invoice (InvoiceID)
);

DELIMITER $$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetInvoiceTemplate(IN pName VARCHAR(100), IN pPortalID INT, IN pLanguage VARCHAR(20))
BEGIN
	SELECT Name, Template, PortalID, LanguageLocale FROM Valvilio_BillMgrInvoiceTemplate
	WHERE Name = pName AND PortalID = pPortalID AND LanguageLocale = pLanguage;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoiceTemplateByPortalID(IN pPortalID INT)
BEGIN
	SELECT Name, Template, PortalID, LanguageLocale FROM Valvilio_BillMgrInvoiceTemplate
	WHERE PortalID = pPortalID ORDER BY Name, LanguageLocale;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddInvoiceTemplate(IN pName VARCHAR(100), IN pTemplate LONGTEXT, IN pPortalID INT, IN pLanguage VARCHAR(20))
BEGIN
	INSERT INTO Valvilio_BillMgrInvoiceTemplate (Name, Template, PortalID, LanguageLocale) VALUES (pName, pTemplate, pPortalID, pLanguage);
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateInvoiceTemplate(IN pName VARCHAR(100), IN pTemplate LONGTEXT, IN pPortalID INT, IN pLanguage VARCHAR(20))
BEGIN
	UPDATE Valvilio_BillMgrInvoiceTemplate SET Template = pTemplate
	WHERE Name = pName AND PortalID = pPortalID AND LanguageLocale = pLanguage;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDeleteInvoiceTemplate(IN pName VARCHAR(100), IN pPortalID INT, IN pLanguage VARCHAR(20))
BEGIN
	DELETE FROM Valvilio_BillMgrInvoiceTemplate WHERE Name = pName AND PortalID = pPortalID AND LanguageLocale = pLanguage;
END$$

-- Billing Manager's own products ("Standalone"); those of Registration ("ValvilioRegPro") come with its schema.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetProduct(IN pProductID INT, IN pIntegrationType VARCHAR(50))
BEGIN
	SELECT * FROM Valvilio_BillMgrProduct WHERE ProductID = pProductID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoiceDetail(IN pInvoiceID INT, IN pIntegrationType VARCHAR(50))
BEGIN
	SELECT d.*, p.ProductName, p.Description FROM Valvilio_BillMgrInvoiceDetail d
	LEFT JOIN Valvilio_BillMgrProduct p ON p.ProductID = d.ProductID
	WHERE d.InvoiceID = pInvoiceID ORDER BY d.InvoiceDetailID;
END$$

DELIMITER ;
