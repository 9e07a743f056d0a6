-- Billing Manager (001) on MariaDB, the stand-in for SQL Server: tables and the stored procedures that SqlDataProvider
-- calls (Valvilio_ + the provider's name; values by position). Columns are named as the properties CBO fills.
-- Loaded at every start: every statement keeps what is already there.
-- Where a procedure takes an IntegrationType, "ValvilioRegPro" reads Registration's (007) tables, any other value 001's own.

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

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrCustomer (
	CustomerID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	CompanyName VARCHAR(200) NULL,
	CustomerType VARCHAR(50) NULL,
	FirstName VARCHAR(100) NULL,
	LastName VARCHAR(100) NULL,
	Address1 VARCHAR(200) NULL,
	Address2 VARCHAR(200) NULL,
	City VARCHAR(100) NULL,
	State VARCHAR(100) NULL,
	Country VARCHAR(100) NULL,
	Zip VARCHAR(20) NULL,
	HomePhone VARCHAR(50) NULL,
	CellPhone VARCHAR(50) NULL,
	WorkPhone VARCHAR(50) NULL,
	Email VARCHAR(200) NULL,
	Password VARCHAR(200) NULL,
	DNNLogin VARCHAR(100) NULL,
	CreditTerms VARCHAR(50) NULL,
	Contact BOOLEAN NOT NULL DEFAULT 0,
	SubscriptionCancelled BOOLEAN NOT NULL DEFAULT 0,
	Comments TEXT NULL,
	UDF TEXT NULL,
	UDTB VARCHAR(200) NULL,
	UDTB2 VARCHAR(200) NULL,
	UDTB3 VARCHAR(200) NULL,
	AuthCustomerID VARCHAR(50) NULL,
	TabModuleId INT NOT NULL DEFAULT 0,
	PortalID INT NOT NULL DEFAULT 0,
	DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
	KEY IX_BillMgrCustomer_Login (DNNLogin)
);

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrInvoice (
	InvoiceID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	InvoiceNo VARCHAR(50) NULL,
	CustomerID INT NOT NULL DEFAULT 0,
	AuctionID INT NOT NULL DEFAULT 0,
	SessionID INT NOT NULL DEFAULT 0,
	InvoiceDate DATETIME NULL,
	Terms VARCHAR(50) NULL,
	DueDate DATETIME NULL,
	SubTotal DECIMAL(19,4) NOT NULL DEFAULT 0,
	ShippingTotal DECIMAL(19,4) NOT NULL DEFAULT 0,
	TaxTotal DECIMAL(19,4) NOT NULL DEFAULT 0,
	Discount DECIMAL(19,4) NOT NULL DEFAULT 0,
	DepositAmount DECIMAL(19,4) NOT NULL DEFAULT 0,
	GrandTotal DECIMAL(19,4) NOT NULL DEFAULT 0,
	Notes TEXT NULL,
	PrivateNotes TEXT NULL,
	DateCreated DATETIME NULL,
	PayType VARCHAR(50) NULL,
	InvoiceType VARCHAR(50) NULL,
	RecurInterval VARCHAR(50) NULL,
	TotalOccurences VARCHAR(20) NULL,
	PayStatus VARCHAR(20) NULL,
	DiscountDesc VARCHAR(200) NULL,
	Sent VARCHAR(10) NOT NULL DEFAULT 'No',
	DateApproved DATETIME NULL,
	Approved INT NOT NULL DEFAULT 0,
	PortalId INT NOT NULL DEFAULT 0,
	KEY IX_BillMgrInvoice_Customer (CustomerID),
	KEY IX_BillMgrInvoice_No (InvoiceNo)
);

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrPaymentHistory (
	PayHistID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	SubscriptionID INT NOT NULL DEFAULT 0,
	CustomerID INT NOT NULL DEFAULT 0,
	OrderID INT NOT NULL DEFAULT 0,
	GiftCardID INT NOT NULL DEFAULT 0,
	Name VARCHAR(200) NULL,
	PayStatus VARCHAR(20) NULL,
	Quantity INT NOT NULL DEFAULT 0,
	OffsetID INT NOT NULL DEFAULT 0,
	TabModuleId INT NOT NULL DEFAULT 0,
	PayType VARCHAR(50) NULL,
	TransType VARCHAR(50) NULL,
	PayDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
	ClearDate DATETIME NULL,
	Amount DECIMAL(19,4) NOT NULL DEFAULT 0,
	AcctNo VARCHAR(200) NULL,
	MaskAcctNo VARCHAR(50) NULL,
	ExpRoute VARCHAR(50) NULL,
	TransID VARCHAR(100) NULL,
	BillingName VARCHAR(200) NULL,
	BillingAddress VARCHAR(200) NULL,
	BillingCity VARCHAR(100) NULL,
	BillingState VARCHAR(100) NULL,
	BillingZip VARCHAR(20) NULL,
	BillingCountry VARCHAR(100) NULL,
	Coupon VARCHAR(50) NULL,
	Notes TEXT NULL,
	Status VARCHAR(100) NULL,
	AuthCode VARCHAR(50) NULL,
	InvoiceNo VARCHAR(50) NULL,
	PONumber VARCHAR(50) NULL,
	Success BOOLEAN NOT NULL DEFAULT 0,
	AdminNotes TEXT NULL,
	IPAddress VARCHAR(50) NULL,
	ModifiedBy VARCHAR(100) NULL,
	DateModified DATETIME NULL,
	PortalID INT NOT NULL DEFAULT 0,
	KEY IX_BillMgrPaymentHistory_Invoice (InvoiceNo)
);

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrEmployee (
	EmployeeID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	FirstName VARCHAR(100) NULL,
	LastName VARCHAR(100) NULL,
	Address1 VARCHAR(200) NULL,
	Address2 VARCHAR(200) NULL,
	City VARCHAR(100) NULL,
	State VARCHAR(100) NULL,
	Country VARCHAR(100) NULL,
	Zip VARCHAR(20) NULL,
	HomePhone VARCHAR(50) NULL,
	CellPhone VARCHAR(50) NULL,
	WorkPhone VARCHAR(50) NULL,
	Email VARCHAR(200) NULL,
	Salaried BOOLEAN NOT NULL DEFAULT 0,
	DNNLogin VARCHAR(100) NULL,
	Notes TEXT NULL,
	TabModuleId INT NOT NULL DEFAULT 0,
	PortalID INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrMerchant (
	MerchantID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	MerchantName VARCHAR(200) NULL,
	Address1 VARCHAR(200) NULL,
	Address2 VARCHAR(200) NULL,
	City VARCHAR(100) NULL,
	State VARCHAR(100) NULL,
	Country VARCHAR(100) NULL,
	Zip VARCHAR(20) NULL,
	WorkPhone VARCHAR(50) NULL,
	Fax VARCHAR(50) NULL,
	Email VARCHAR(200) NULL,
	Website VARCHAR(200) NULL,
	TaxRate DECIMAL(19,4) NOT NULL DEFAULT 0,
	Logo VARCHAR(500) NULL,
	PortalId INT NOT NULL DEFAULT 0,
	TemplatePath VARCHAR(500) NULL,
	PayURL VARCHAR(500) NULL,
	InvoiceSeed INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrEmailTemplate (
	TemplateID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	ModuleID INT NOT NULL,
	Name VARCHAR(100) NOT NULL,
	Subject VARCHAR(500) NULL,
	Template LONGTEXT NULL
);

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrLicense (
	LicenseKeyID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Hostname VARCHAR(200) NULL,
	LicenseKey TEXT NULL,
	CreateDate DATETIME NULL,
	PortalID INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Valvilio_BillMgrSubscription (
	SubscriptionID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	CustomerID INT NULL,
	PayHistID INT NULL,
	ProductName VARCHAR(200) NULL,
	CreateDate DATETIME NULL,
	CancelDate DATETIME NULL,
	SubStartDate DATETIME NULL,
	SubEndDate DATETIME NULL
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

-- Products: the Billing Manager's own ("Standalone") or Registration's ("ValvilioRegPro").
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetProduct(IN pProductID INT, IN pIntegrationType VARCHAR(50))
BEGIN
	IF pIntegrationType = 'ValvilioRegPro' THEN
		SELECT p.*, p.PriceUnits AS Units, NOT p.TaxExempt AS Taxable FROM Valvilio_RegProducts p WHERE p.ProductID = pProductID;
	ELSE
		SELECT * FROM Valvilio_BillMgrProduct WHERE ProductID = pProductID;
	END IF;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoiceDetail(IN pInvoiceID INT, IN pIntegrationType VARCHAR(50))
BEGIN
	IF pIntegrationType = 'ValvilioRegPro' THEN
		SELECT d.*, p.ProductName, p.Description, CONCAT_WS(' ', e.FirstName, e.LastName) AS EmployeeName FROM Valvilio_BillMgrInvoiceDetail d
		LEFT JOIN Valvilio_RegProducts p ON p.ProductID = d.ProductID
		LEFT JOIN Valvilio_BillMgrEmployee e ON e.EmployeeID = d.EmployeeID
		WHERE d.InvoiceID = pInvoiceID ORDER BY d.InvoiceDetailID;
	ELSE
		SELECT d.*, p.ProductName, p.Description, CONCAT_WS(' ', e.FirstName, e.LastName) AS EmployeeName FROM Valvilio_BillMgrInvoiceDetail d
		LEFT JOIN Valvilio_BillMgrProduct p ON p.ProductID = d.ProductID
		LEFT JOIN Valvilio_BillMgrEmployee e ON e.EmployeeID = d.EmployeeID
		WHERE d.InvoiceID = pInvoiceID ORDER BY d.InvoiceDetailID;
	END IF;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListProduct(IN pPortalId INT)
BEGIN
	-- ManageProducts' edit row reads the unit as the third column.
	SELECT ProductID, Description, Units, Price, Taxable, SortOrder FROM Valvilio_BillMgrProduct WHERE PortalId = pPortalId ORDER BY SortOrder, Description;
END$$

-- The store's (cart's) catalogue is the Billing Manager's own product list.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListProductCart(IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrListProduct(pPortalId);
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListProductReg(IN pPortalId INT)
BEGIN
	SELECT p.*, p.PriceUnits AS Units FROM Valvilio_RegProducts p WHERE p.PortalID = pPortalId ORDER BY p.SortOrder, p.ProductName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddProduct(IN pDescription TEXT, IN pUnits VARCHAR(50), IN pPrice DECIMAL(19,4), IN pSortOrder INT, IN pTaxable BOOLEAN, IN pPortalId INT)
BEGIN
	INSERT INTO Valvilio_BillMgrProduct (ProductName, Description, Units, Price, SortOrder, Taxable, PortalId)
	VALUES (LEFT(COALESCE(pDescription, ''), 200), pDescription, pUnits, COALESCE(pPrice, 0), COALESCE(pSortOrder, 0), COALESCE(pTaxable, 0), pPortalId);
	SELECT ProductID FROM Valvilio_BillMgrProduct WHERE ProductID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateProduct(IN pProductID INT, IN pDescription TEXT, IN pUnits VARCHAR(50), IN pPrice DECIMAL(19,4), IN pSortOrder INT, IN pTaxable BOOLEAN, IN pPortalId INT)
BEGIN
	UPDATE Valvilio_BillMgrProduct SET ProductName = LEFT(COALESCE(pDescription, ''), 200), Description = pDescription, Units = pUnits,
		Price = COALESCE(pPrice, 0), SortOrder = COALESCE(pSortOrder, 0), Taxable = COALESCE(pTaxable, 0), PortalId = pPortalId
	WHERE ProductID = pProductID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDeleteProduct(IN pProductID INT)
BEGIN
	DELETE FROM Valvilio_BillMgrProduct WHERE ProductID = pProductID;
END$$

-- Helpers of the procedures below (not called by the provider). BillMgrCust: the customers of the integration
-- (Registration's for "ValvilioRegPro", else the Billing Manager's own), with their name as Contact.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrCustomers(IN pIntegrationType VARCHAR(50))
BEGIN
	DROP TEMPORARY TABLE IF EXISTS BillMgrCust;
	IF pIntegrationType = 'ValvilioRegPro' THEN
		CREATE TEMPORARY TABLE BillMgrCust AS SELECT CustomerID, CompanyName, FirstName, LastName, CONCAT_WS(' ', FirstName, LastName) AS Contact,
			Address1, Address2, City, State, Country, Zip, HomePhone, CellPhone, WorkPhone, Email, DNNLogin, PortalID FROM Valvilio_RegCustomer;
	ELSE
		CREATE TEMPORARY TABLE BillMgrCust AS SELECT CustomerID, CompanyName, FirstName, LastName, CONCAT_WS(' ', FirstName, LastName) AS Contact,
			Address1, Address2, City, State, Country, Zip, HomePhone, CellPhone, WorkPhone, Email, DNNLogin, PortalID FROM Valvilio_BillMgrCustomer;
	END IF;
END$$

-- BillMgrPay: the payments of the integration (Registration's have no order number: their own number stands for it).
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrPayments(IN pIntegrationType VARCHAR(50))
BEGIN
	DROP TEMPORARY TABLE IF EXISTS BillMgrPay;
	IF pIntegrationType = 'ValvilioRegPro' THEN
		CREATE TEMPORARY TABLE BillMgrPay AS SELECT PayHistID, PayHistID AS OrderID, CustomerID, ProductName AS Name, Quantity, PayType, TransType, PayDate, ClearDate,
			Amount, AcctNo, MaskAcctNo, ExpRoute, TransID, BillingName, BillingAddress, BillingCity, BillingState, BillingZip, BillingCountry, Coupon, Notes, Status,
			AuthCode, InvoiceNo, PONumber, Success, AdminNotes, IPAddress, PortalID FROM Valvilio_RegPaymentHistory;
	ELSE
		CREATE TEMPORARY TABLE BillMgrPay AS SELECT PayHistID, OrderID, CustomerID, Name, Quantity, PayType, TransType, PayDate, ClearDate,
			Amount, AcctNo, MaskAcctNo, ExpRoute, TransID, BillingName, BillingAddress, BillingCity, BillingState, BillingZip, BillingCountry, Coupon, Notes, Status,
			AuthCode, InvoiceNo, PONumber, Success, AdminNotes, IPAddress, PortalID FROM Valvilio_BillMgrPaymentHistory;
	END IF;
END$$

-- BillMgrBal: per invoice number, what its successful payments paid and its credits (refunds) gave back.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrBalances(IN pIntegrationType VARCHAR(50))
BEGIN
	CALL Valvilio_BillMgrPayments(pIntegrationType);
	DROP TEMPORARY TABLE IF EXISTS BillMgrBal;
	CREATE TEMPORARY TABLE BillMgrBal AS SELECT InvoiceNo,
		SUM(IF(TransType IN ('Credit', 'Refund'), 0, Amount)) AS Paid, SUM(IF(TransType IN ('Credit', 'Refund'), Amount, 0)) AS Credited
	FROM BillMgrPay WHERE Success = 1 AND InvoiceNo IS NOT NULL GROUP BY InvoiceNo;
END$$

-- Pages the rows that a list procedure put in the temporary table BillMgrPage: sorted by the grid's column (a plain
-- column name; one the rows lack gives the default), with MoreRecords (rows after this page) and TotalRecords on each row.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrPageRows(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10), IN pDefaultSort VARCHAR(100))
BEGIN
	DECLARE vSize INT DEFAULT IF(COALESCE(pPageSize, 0) > 0, pPageSize, 10);
	DECLARE vSort VARCHAR(100) DEFAULT IF(COALESCE(pSortField, '') REGEXP '^[A-Za-z0-9_]+$', pSortField, pDefaultSort);
	DECLARE vUnknown INT DEFAULT 0;
	DECLARE CONTINUE HANDLER FOR 1054 SET vUnknown = 1;
	SET @billMgrStart = (GREATEST(COALESCE(pPageNum, 1), 1) - 1) * vSize, @billMgrSize = vSize, @billMgrEnd = @billMgrStart + vSize;
	SET @billMgrSql = CONCAT('SELECT p.*, GREATEST(COUNT(*) OVER () - ?, 0) AS MoreRecords, COUNT(*) OVER () AS TotalRecords FROM BillMgrPage p ORDER BY `', vSort, '` ',
		IF(UPPER(pSortOrder) = 'DESC', 'DESC', 'ASC'), ' LIMIT ?, ?');
	PREPARE billMgrPage FROM @billMgrSql;
	IF vUnknown = 1 THEN
		SET @billMgrSql = REPLACE(@billMgrSql, CONCAT('`', vSort, '`'), CONCAT('`', pDefaultSort, '`'));
		PREPARE billMgrPage FROM @billMgrSql;
	END IF;
	EXECUTE billMgrPage USING @billMgrEnd, @billMgrStart, @billMgrSize;
	DEALLOCATE PREPARE billMgrPage;
END$$

-- Customers
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrFilterCustomers(IN pFilter VARCHAR(200), IN pSearchText VARCHAR(200), IN pIntegrationType VARCHAR(50), IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrCustomers(pIntegrationType);
	DROP TEMPORARY TABLE IF EXISTS BillMgrPage;
	CREATE TEMPORARY TABLE BillMgrPage AS SELECT * FROM BillMgrCust
	WHERE PortalID = pPortalId AND (COALESCE(pSearchText, '') = ''
		OR CONCAT_WS(' ', FirstName, LastName, CompanyName, Email, DNNLogin, City) LIKE CONCAT('%', pSearchText, '%'));
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListCustomerByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10), IN pFilter VARCHAR(200),
	IN pSearchText VARCHAR(200), IN pIntegrationType VARCHAR(50), IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrFilterCustomers(pFilter, pSearchText, pIntegrationType, pPortalId);
	CALL Valvilio_BillMgrPageRows(pPageNum, pPageSize, pSortField, pSortOrder, 'CustomerID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetCustomerCountByFilter(IN pFilter VARCHAR(200), IN pSearchText VARCHAR(200), IN pIntegrationType VARCHAR(50), IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrFilterCustomers(pFilter, pSearchText, pIntegrationType, pPortalId);
	SELECT COUNT(*) FROM BillMgrPage;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetCustomer(IN pLogin VARCHAR(100), IN pIntegrationType VARCHAR(50))
BEGIN
	IF pIntegrationType = 'ValvilioRegPro' THEN
		SELECT * FROM Valvilio_RegCustomer WHERE DNNLogin = pLogin ORDER BY CustomerID LIMIT 1;
	ELSE
		SELECT * FROM Valvilio_BillMgrCustomer WHERE DNNLogin = pLogin ORDER BY CustomerID LIMIT 1;
	END IF;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListCustomer(IN pIntegrationType VARCHAR(50), IN pPortalID INT)
BEGIN
	CALL Valvilio_BillMgrCustomers(pIntegrationType);
	SELECT * FROM BillMgrCust WHERE PortalID = pPortalID ORDER BY FirstName, LastName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListCustomerLikeName(IN pCustomerName VARCHAR(200), IN pIntegrationType VARCHAR(50), IN pPortalID INT)
BEGIN
	CALL Valvilio_BillMgrCustomers(pIntegrationType);
	SELECT * FROM BillMgrCust WHERE PortalID = pPortalID AND CONCAT_WS(' ', FirstName, LastName, CompanyName) LIKE CONCAT('%', pCustomerName, '%')
	ORDER BY FirstName, LastName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddCustomerAdmin(IN pCompanyName VARCHAR(200), IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200),
	IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20), IN pHomePhone VARCHAR(50), IN pWorkPhone VARCHAR(50),
	IN pEmail VARCHAR(200), IN pCustomerType VARCHAR(50), IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_BillMgrCustomer (CompanyName, FirstName, LastName, Address1, Address2, City, State, Country, Zip, HomePhone, WorkPhone, Email, CustomerType, PortalID)
	VALUES (pCompanyName, pFirstName, pLastName, pAddress1, pAddress2, pCity, pState, pCountry, pZip, pHomePhone, pWorkPhone, pEmail, pCustomerType, pPortalID);
	SELECT CustomerID FROM Valvilio_BillMgrCustomer WHERE CustomerID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateCustomer(IN pCustomerID INT, IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200),
	IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20), IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50), IN pWorkPhone VARCHAR(50),
	IN pEmail VARCHAR(200), IN pPassword VARCHAR(200), IN pContact BOOLEAN, IN pDNNLogin VARCHAR(100), IN pSubscriptionCancelled BOOLEAN, IN pComments TEXT, IN pUDF TEXT, IN pUDTB VARCHAR(200))
BEGIN
	UPDATE Valvilio_BillMgrCustomer SET FirstName = pFirstName, LastName = pLastName, Address1 = pAddress1, Address2 = pAddress2, City = pCity, State = pState,
		Country = pCountry, Zip = pZip, HomePhone = pHomePhone, CellPhone = pCellPhone, WorkPhone = pWorkPhone, Email = pEmail, Password = pPassword,
		Contact = COALESCE(pContact, 0), DNNLogin = pDNNLogin, SubscriptionCancelled = COALESCE(pSubscriptionCancelled, 0), Comments = pComments, UDF = pUDF, UDTB = pUDTB
	WHERE CustomerID = pCustomerID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateCustomerAdmin(IN pCustomerID INT, IN pCompanyName VARCHAR(200), IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100),
	IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20), IN pHomePhone VARCHAR(50),
	IN pWorkPhone VARCHAR(50), IN pEmail VARCHAR(200), IN pCustomerType VARCHAR(50))
BEGIN
	UPDATE Valvilio_BillMgrCustomer SET CompanyName = pCompanyName, FirstName = pFirstName, LastName = pLastName, Address1 = pAddress1, Address2 = pAddress2, City = pCity,
		State = pState, Country = pCountry, Zip = pZip, HomePhone = pHomePhone, WorkPhone = pWorkPhone, Email = pEmail, CustomerType = pCustomerType
	WHERE CustomerID = pCustomerID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDeleteCustomer(IN pCustomerID INT)
BEGIN
	DELETE FROM Valvilio_BillMgrCustomer WHERE CustomerID = pCustomerID;
END$$

-- Invoices
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetInvoice(IN pInvoiceID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrInvoice WHERE InvoiceID = pInvoiceID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetInvoiceByNo(IN pInvoiceNo VARCHAR(50))
BEGIN
	SELECT * FROM Valvilio_BillMgrInvoice WHERE InvoiceNo = pInvoiceNo ORDER BY InvoiceID DESC LIMIT 1;
END$$

-- BillMgrPage: the invoices of the filter with their customer and balance. PayStatus "All" takes every status;
-- order type 1 is the store's invoices, 2 an auction's (AuctionID 0: every auction's).
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrFilterInvoices(IN pIntegrationType VARCHAR(50), IN pPayStatus VARCHAR(20), IN pOrderType INT, IN pSearchText VARCHAR(200),
	IN pAuctionID INT, IN pFromDate DATETIME, IN pToDate DATETIME, IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrCustomers(pIntegrationType);
	CALL Valvilio_BillMgrBalances(pIntegrationType);
	DROP TEMPORARY TABLE IF EXISTS BillMgrPage;
	CREATE TEMPORARY TABLE BillMgrPage AS
	SELECT i.*, c.FirstName, c.LastName, c.CompanyName, c.Contact, c.Email, c.DNNLogin, COALESCE(b.Paid, 0) AS AmountPaid,
		i.GrandTotal - COALESCE(b.Paid, 0) + COALESCE(b.Credited, 0) AS BalanceDue
	FROM Valvilio_BillMgrInvoice i
	LEFT JOIN BillMgrCust c ON c.CustomerID = i.CustomerID
	LEFT JOIN BillMgrBal b ON b.InvoiceNo = i.InvoiceNo
	WHERE i.PortalId = pPortalId
		AND (COALESCE(pPayStatus, 'All') IN ('All', '') OR i.PayStatus = pPayStatus)
		AND IF(pOrderType = 2, i.AuctionID > 0 AND (COALESCE(pAuctionID, 0) <= 0 OR i.AuctionID = pAuctionID), i.AuctionID = 0)
		AND (i.InvoiceDate IS NULL OR i.InvoiceDate BETWEEN pFromDate AND pToDate)
		AND (COALESCE(pSearchText, '') = '' OR CONCAT_WS(' ', i.InvoiceNo, c.FirstName, c.LastName, c.CompanyName, c.Email) LIKE CONCAT('%', pSearchText, '%'));
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoiceByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10), IN pIntegrationType VARCHAR(50),
	IN pPayStatus VARCHAR(20), IN pOrderType INT, IN pSearchText VARCHAR(200), IN pAuctionID INT, IN pFromDate DATETIME, IN pToDate DATETIME, IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrFilterInvoices(pIntegrationType, pPayStatus, pOrderType, pSearchText, pAuctionID, pFromDate, pToDate, pPortalId);
	CALL Valvilio_BillMgrPageRows(pPageNum, pPageSize, pSortField, pSortOrder, 'InvoiceID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetInvoiceCountByFilter(IN pIntegrationType VARCHAR(50), IN pPayStatus VARCHAR(20), IN pOrderType INT, IN pSearchText VARCHAR(200),
	IN pAuctionID INT, IN pFromDate DATETIME, IN pToDate DATETIME, IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrFilterInvoices(pIntegrationType, pPayStatus, pOrderType, pSearchText, pAuctionID, pFromDate, pToDate, pPortalId);
	SELECT COUNT(*) FROM BillMgrPage;
END$$

-- Reminders: the unpaid invoices dated on that day (month/day/year), with their customer to write to.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoiceByInvoiceDate(IN pInvoiceDate VARCHAR(20))
BEGIN
	SELECT i.InvoiceID, i.InvoiceNo, i.InvoiceDate, i.DueDate, i.GrandTotal, i.PortalId, c.CustomerID, c.FirstName, c.LastName, c.CompanyName, c.Email
	FROM Valvilio_BillMgrInvoice i JOIN Valvilio_BillMgrCustomer c ON c.CustomerID = i.CustomerID
	WHERE DATE(i.InvoiceDate) = STR_TO_DATE(pInvoiceDate, '%m/%d/%Y') AND COALESCE(i.PayStatus, '') <> 'Paid'
	ORDER BY i.InvoiceID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddInvoice(IN pCustomerID INT, IN pInvoiceNo VARCHAR(50), IN pInvoiceDate DATETIME, IN pTerms VARCHAR(50), IN pDueDate DATETIME,
	IN pSubTotal DECIMAL(19,4), IN pShippingTotal DECIMAL(19,4), IN pTaxTotal DECIMAL(19,4), IN pDiscount DECIMAL(19,4), IN pDepositAmount DECIMAL(19,4), IN pGrandTotal DECIMAL(19,4),
	IN pNotes TEXT, IN pDateCreated DATETIME, IN pInvoiceType VARCHAR(50), IN pRecurInterval VARCHAR(50), IN pTotalOccurences VARCHAR(20), IN pPayStatus VARCHAR(20),
	IN pDiscountDesc VARCHAR(200), IN pPayType VARCHAR(50), IN pApproved INT, IN pDateApproved DATETIME, IN pPortalId INT)
BEGIN
	INSERT INTO Valvilio_BillMgrInvoice (CustomerID, InvoiceNo, InvoiceDate, Terms, DueDate, SubTotal, ShippingTotal, TaxTotal, Discount, DepositAmount, GrandTotal, Notes,
		DateCreated, InvoiceType, RecurInterval, TotalOccurences, PayStatus, DiscountDesc, PayType, Approved, DateApproved, PortalId)
	VALUES (pCustomerID, pInvoiceNo, pInvoiceDate, pTerms, pDueDate, COALESCE(pSubTotal, 0), COALESCE(pShippingTotal, 0), COALESCE(pTaxTotal, 0), COALESCE(pDiscount, 0),
		COALESCE(pDepositAmount, 0), COALESCE(pGrandTotal, 0), pNotes, pDateCreated, pInvoiceType, pRecurInterval, pTotalOccurences, pPayStatus, pDiscountDesc, pPayType,
		COALESCE(pApproved, 0), pDateApproved, pPortalId);
	SELECT InvoiceID FROM Valvilio_BillMgrInvoice WHERE InvoiceID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateInvoice(IN pInvoiceID INT, IN pCustomerID INT, IN pInvoiceNo VARCHAR(50), IN pInvoiceDate DATETIME, IN pTerms VARCHAR(50),
	IN pDueDate DATETIME, IN pSubTotal DECIMAL(19,4), IN pShippingTotal DECIMAL(19,4), IN pTaxTotal DECIMAL(19,4), IN pDiscount DECIMAL(19,4), IN pGrandTotal DECIMAL(19,4),
	IN pNotes TEXT, IN pPrivateNotes TEXT, IN pInvoiceType VARCHAR(50), IN pRecurInterval VARCHAR(50), IN pTotalOccurences VARCHAR(20), IN pPayStatus VARCHAR(20),
	IN pPayType VARCHAR(50), IN pApproved INT, IN pDateApproved DATETIME, IN pDepositAmount DECIMAL(19,4), IN pPortalId INT)
BEGIN
	UPDATE Valvilio_BillMgrInvoice SET CustomerID = pCustomerID, InvoiceNo = pInvoiceNo, InvoiceDate = pInvoiceDate, Terms = pTerms, DueDate = pDueDate,
		SubTotal = COALESCE(pSubTotal, 0), ShippingTotal = COALESCE(pShippingTotal, 0), TaxTotal = COALESCE(pTaxTotal, 0), Discount = COALESCE(pDiscount, 0),
		GrandTotal = COALESCE(pGrandTotal, 0), Notes = pNotes, PrivateNotes = pPrivateNotes, InvoiceType = pInvoiceType, RecurInterval = pRecurInterval,
		TotalOccurences = pTotalOccurences, PayStatus = pPayStatus, PayType = pPayType, Approved = COALESCE(pApproved, 0), DateApproved = pDateApproved,
		DepositAmount = COALESCE(pDepositAmount, 0), PortalId = pPortalId
	WHERE InvoiceID = pInvoiceID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateSentStatus(IN pInvoiceID INT, IN pSent VARCHAR(10))
BEGIN
	UPDATE Valvilio_BillMgrInvoice SET Sent = pSent WHERE InvoiceID = pInvoiceID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateInvoicePayStatus(IN pInvoiceNo VARCHAR(50), IN pPayStatus VARCHAR(20))
BEGIN
	UPDATE Valvilio_BillMgrInvoice SET PayStatus = pPayStatus WHERE InvoiceNo = pInvoiceNo;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateInvoiceTotals(IN pInvoiceID INT, IN pTaxTotal DECIMAL(19,4), IN pShipTotal DECIMAL(19,4), IN pGrandTotal DECIMAL(19,4))
BEGIN
	UPDATE Valvilio_BillMgrInvoice SET TaxTotal = pTaxTotal, ShippingTotal = pShipTotal, GrandTotal = pGrandTotal WHERE InvoiceID = pInvoiceID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDeleteInvoice(IN pInvoiceID INT)
BEGIN
	DELETE FROM Valvilio_BillMgrInvoiceDetail WHERE InvoiceID = pInvoiceID;
	DELETE FROM Valvilio_BillMgrInvoice WHERE InvoiceID = pInvoiceID;
END$$

-- Auctions and sessions: their invoices (001's own customers).
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListCustomersByAuction(IN pAuctionID INT, IN pPortalID INT)
BEGIN
	SELECT c.* FROM Valvilio_BillMgrCustomer c
	WHERE c.CustomerID IN (SELECT CustomerID FROM Valvilio_BillMgrInvoice WHERE AuctionID = pAuctionID AND PortalId = pPortalID)
	ORDER BY c.LastName, c.FirstName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoicesByCustomer(IN pCustomerID INT, IN pAuctionID INT, IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrInvoice WHERE CustomerID = pCustomerID AND AuctionID = pAuctionID AND PortalId = pPortalID ORDER BY InvoiceID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvDetailByAuctionCust(IN pCustomerID INT, IN pAuctionID INT, IN pPortalID INT)
BEGIN
	SELECT d.*, i.InvoiceNo, p.ProductName, p.Description FROM Valvilio_BillMgrInvoiceDetail d
	JOIN Valvilio_BillMgrInvoice i ON i.InvoiceID = d.InvoiceID
	LEFT JOIN Valvilio_BillMgrProduct p ON p.ProductID = d.ProductID
	WHERE i.CustomerID = pCustomerID AND i.AuctionID = pAuctionID AND i.PortalId = pPortalID ORDER BY d.InvoiceDetailID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoicesBySession(IN pSessionID INT, IN pPortalID INT)
BEGIN
	SELECT i.*, c.FirstName, c.LastName, c.CompanyName, c.Email FROM Valvilio_BillMgrInvoice i LEFT JOIN Valvilio_BillMgrCustomer c ON c.CustomerID = i.CustomerID
	WHERE i.SessionID = pSessionID AND i.PortalId = pPortalID ORDER BY i.InvoiceID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoicesByAuction(IN pAuctionID INT, IN pPortalID INT)
BEGIN
	SELECT i.*, c.FirstName, c.LastName, c.CompanyName, c.Email FROM Valvilio_BillMgrInvoice i LEFT JOIN Valvilio_BillMgrCustomer c ON c.CustomerID = i.CustomerID
	WHERE i.AuctionID = pAuctionID AND i.PortalId = pPortalID ORDER BY i.InvoiceID;
END$$

-- A signed-in user's invoices: as a Registration customer (Reg) or as the store's (Cart).
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoicesByLogin(IN pLogin VARCHAR(100), IN pIntegrationType VARCHAR(50))
BEGIN
	CALL Valvilio_BillMgrCustomers(pIntegrationType);
	CALL Valvilio_BillMgrBalances(pIntegrationType);
	SELECT i.*, c.FirstName, c.LastName, c.CompanyName, c.Email, c.Address1, c.City, c.State, c.Zip, c.Country,
		i.GrandTotal - COALESCE(b.Paid, 0) + COALESCE(b.Credited, 0) AS BalanceDue
	FROM Valvilio_BillMgrInvoice i JOIN BillMgrCust c ON c.CustomerID = i.CustomerID LEFT JOIN BillMgrBal b ON b.InvoiceNo = i.InvoiceNo
	WHERE c.DNNLogin = pLogin ORDER BY i.InvoiceDate DESC, i.InvoiceID DESC;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoicesByLoginReg(IN pLogin VARCHAR(100))
BEGIN
	CALL Valvilio_BillMgrListInvoicesByLogin(pLogin, 'ValvilioRegPro');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListInvoicesByLoginCart(IN pLogin VARCHAR(100))
BEGIN
	CALL Valvilio_BillMgrListInvoicesByLogin(pLogin, 'Standalone');
END$$

-- Invoice lines
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetInvoiceDetail(IN pInvoiceDetailID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrInvoiceDetail WHERE InvoiceDetailID = pInvoiceDetailID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddInvoiceDetail(IN pInvoiceID INT, IN pDetailDate DATETIME, IN pEmployeeID INT, IN pProductID INT, IN pAdditionalInfo TEXT,
	IN pPrice DECIMAL(19,4), IN pUnits VARCHAR(50), IN pQuantity DECIMAL(19,4), IN pTaxable BOOLEAN, IN pFulfilled BOOLEAN, IN pPaid BOOLEAN, IN pItemTotal DECIMAL(19,4))
BEGIN
	INSERT INTO Valvilio_BillMgrInvoiceDetail (InvoiceID, DetailDate, EmployeeID, ProductID, AdditionalInfo, Price, Units, Quantity, Taxable, Fulfilled, Paid, ItemTotal)
	VALUES (pInvoiceID, pDetailDate, COALESCE(pEmployeeID, 0), pProductID, pAdditionalInfo, pPrice, pUnits, COALESCE(pQuantity, 0), COALESCE(pTaxable, 0),
		COALESCE(pFulfilled, 0), COALESCE(pPaid, 0), pItemTotal);
	SELECT InvoiceDetailID FROM Valvilio_BillMgrInvoiceDetail WHERE InvoiceDetailID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateInvoiceDetail(IN pInvoiceDetailID INT, IN pInvoiceID INT, IN pDetailDate DATETIME, IN pEmployeeID INT, IN pProductID INT,
	IN pAdditionalInfo TEXT, IN pPrice DECIMAL(19,4), IN pUnits VARCHAR(50), IN pQuantity DECIMAL(19,4), IN pTaxable BOOLEAN, IN pFulfilled BOOLEAN, IN pPaid BOOLEAN,
	IN pItemTotal DECIMAL(19,4))
BEGIN
	UPDATE Valvilio_BillMgrInvoiceDetail SET InvoiceID = pInvoiceID, DetailDate = pDetailDate, EmployeeID = COALESCE(pEmployeeID, 0), ProductID = pProductID,
		AdditionalInfo = pAdditionalInfo, Price = pPrice, Units = pUnits, Quantity = COALESCE(pQuantity, 0), Taxable = COALESCE(pTaxable, 0),
		Fulfilled = COALESCE(pFulfilled, 0), Paid = COALESCE(pPaid, 0), ItemTotal = pItemTotal
	WHERE InvoiceDetailID = pInvoiceDetailID;
END$$

-- Per invoice: each line's total worked out again from its price and quantity.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateInvoiceDetail1(IN pInvoiceID INT)
BEGIN
	UPDATE Valvilio_BillMgrInvoiceDetail SET ItemTotal = COALESCE(Price, 0) * Quantity WHERE InvoiceID = pInvoiceID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateInvoiceDetailPayStatus(IN pInvoiceID INT, IN pPaid BOOLEAN)
BEGIN
	UPDATE Valvilio_BillMgrInvoiceDetail SET Paid = COALESCE(pPaid, 0) WHERE InvoiceID = pInvoiceID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDeleteInvoiceDetail(IN pInvoiceDetailID INT)
BEGIN
	DELETE FROM Valvilio_BillMgrInvoiceDetail WHERE InvoiceDetailID = pInvoiceDetailID;
END$$

-- Payments
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrFilterPayHist(IN pSearchText VARCHAR(200), IN pCustomerID INT, IN pIntegrationType VARCHAR(50), IN pFromDate DATETIME, IN pToDate DATETIME,
	IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrPayments(pIntegrationType);
	CALL Valvilio_BillMgrCustomers(pIntegrationType);
	DROP TEMPORARY TABLE IF EXISTS BillMgrPage;
	CREATE TEMPORARY TABLE BillMgrPage AS
	SELECT p.*, c.FirstName, c.LastName, c.CompanyName, c.Email, c.DNNLogin FROM BillMgrPay p LEFT JOIN BillMgrCust c ON c.CustomerID = p.CustomerID
	WHERE p.PortalID = pPortalId AND (COALESCE(pCustomerID, 0) <= 0 OR p.CustomerID = pCustomerID) AND p.PayDate BETWEEN pFromDate AND pToDate
		AND (COALESCE(pSearchText, '') = '' OR CONCAT_WS(' ', p.InvoiceNo, p.TransID, p.BillingName, c.FirstName, c.LastName, c.CompanyName, c.Email) LIKE CONCAT('%', pSearchText, '%'));
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListPayHistByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10), IN pSearchText VARCHAR(200),
	IN pCustomerID INT, IN pIntegrationType VARCHAR(50), IN pFromDate DATETIME, IN pToDate DATETIME, IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrFilterPayHist(pSearchText, pCustomerID, pIntegrationType, pFromDate, pToDate, pPortalId);
	CALL Valvilio_BillMgrPageRows(pPageNum, pPageSize, pSortField, pSortOrder, 'PayHistID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetPayHistCountByFilter(IN pSearchText VARCHAR(200), IN pCustomerID INT, IN pIntegrationType VARCHAR(50), IN pFromDate DATETIME,
	IN pToDate DATETIME, IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrFilterPayHist(pSearchText, pCustomerID, pIntegrationType, pFromDate, pToDate, pPortalId);
	SELECT COUNT(*) FROM BillMgrPage;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListPayHist(IN pPortalId INT, IN pFromDate DATETIME, IN pToDate DATETIME)
BEGIN
	SELECT p.*, c.FirstName, c.LastName, c.CompanyName FROM Valvilio_BillMgrPaymentHistory p LEFT JOIN Valvilio_BillMgrCustomer c ON c.CustomerID = p.CustomerID
	WHERE p.PortalID = pPortalId AND p.PayDate BETWEEN pFromDate AND pToDate ORDER BY p.PayDate;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetPaymentHistory(IN pPayHistID INT, IN pIntegrationType VARCHAR(50))
BEGIN
	CALL Valvilio_BillMgrPayments(pIntegrationType);
	SELECT * FROM BillMgrPay WHERE PayHistID = pPayHistID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListPayHistByInvNo(IN pInvoiceNo VARCHAR(50), IN pIntegrationType VARCHAR(50))
BEGIN
	CALL Valvilio_BillMgrPayments(pIntegrationType);
	SELECT * FROM BillMgrPay WHERE InvoiceNo = pInvoiceNo ORDER BY PayDate, PayHistID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddPayHist(IN pCustomerID INT, IN pPayType VARCHAR(50), IN pTransType VARCHAR(50), IN pAmount DECIMAL(19,4), IN pAcctNo VARCHAR(200),
	IN pMaskAcctNo VARCHAR(50), IN pExpRoute VARCHAR(50), IN pTransID VARCHAR(100), IN pBillingAddress VARCHAR(200), IN pBillingCity VARCHAR(100), IN pBillingState VARCHAR(100),
	IN pBillingZip VARCHAR(20), IN pBillingCountry VARCHAR(100), IN pNotes TEXT, IN pStatus VARCHAR(100), IN pAuthCode VARCHAR(50), IN pBillingName VARCHAR(200),
	IN pInvoiceNo VARCHAR(50), IN pPONumber VARCHAR(50), IN pSuccess BOOLEAN, IN pClearDate DATETIME, IN pAdminNotes TEXT, IN pIPAddress VARCHAR(50), IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_BillMgrPaymentHistory (CustomerID, PayType, TransType, Amount, AcctNo, MaskAcctNo, ExpRoute, TransID, BillingAddress, BillingCity, BillingState,
		BillingZip, BillingCountry, Notes, Status, AuthCode, BillingName, InvoiceNo, PONumber, Success, ClearDate, AdminNotes, IPAddress, PortalID)
	VALUES (pCustomerID, pPayType, pTransType, COALESCE(pAmount, 0), pAcctNo, pMaskAcctNo, pExpRoute, pTransID, pBillingAddress, pBillingCity, pBillingState,
		pBillingZip, pBillingCountry, pNotes, pStatus, pAuthCode, pBillingName, pInvoiceNo, pPONumber, COALESCE(pSuccess, 0), pClearDate, pAdminNotes, pIPAddress, pPortalID);
	SELECT PayHistID FROM Valvilio_BillMgrPaymentHistory WHERE PayHistID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdatePayHist(IN pPayHistID INT, IN pCustomerID INT, IN pPayType VARCHAR(50), IN pTransType VARCHAR(50), IN pPayDate DATETIME,
	IN pClearDate DATETIME, IN pAmount DECIMAL(19,4), IN pAcctNo VARCHAR(200), IN pMaskAcctNo VARCHAR(50), IN pExpRoute VARCHAR(50), IN pTransID VARCHAR(100),
	IN pBillingAddress VARCHAR(200), IN pBillingCity VARCHAR(100), IN pBillingState VARCHAR(100), IN pBillingZip VARCHAR(20), IN pBillingCountry VARCHAR(100),
	IN pCoupon VARCHAR(50), IN pNotes TEXT, IN pStatus VARCHAR(100), IN pAuthCode VARCHAR(50), IN pBillingName VARCHAR(200), IN pInvoiceNo VARCHAR(50),
	IN pPONumber VARCHAR(50), IN pSuccess BOOLEAN, IN pAdminNotes TEXT, IN pIPAddress VARCHAR(50), IN pModifiedBy VARCHAR(100), IN pDateModified DATETIME)
BEGIN
	UPDATE Valvilio_BillMgrPaymentHistory SET CustomerID = pCustomerID, PayType = pPayType, TransType = pTransType, PayDate = COALESCE(pPayDate, PayDate),
		ClearDate = pClearDate, Amount = COALESCE(pAmount, 0), AcctNo = pAcctNo, MaskAcctNo = pMaskAcctNo, ExpRoute = pExpRoute, TransID = pTransID,
		BillingAddress = pBillingAddress, BillingCity = pBillingCity, BillingState = pBillingState, BillingZip = pBillingZip, BillingCountry = pBillingCountry,
		Coupon = pCoupon, Notes = pNotes, Status = pStatus, AuthCode = pAuthCode, BillingName = pBillingName, InvoiceNo = pInvoiceNo, PONumber = pPONumber,
		Success = COALESCE(pSuccess, 0), AdminNotes = pAdminNotes, IPAddress = pIPAddress, ModifiedBy = pModifiedBy, DateModified = pDateModified
	WHERE PayHistID = pPayHistID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDeletePayHist(IN pPayHistID INT, IN pIntegrationType VARCHAR(50))
BEGIN
	IF pIntegrationType = 'ValvilioRegPro' THEN
		DELETE FROM Valvilio_RegPaymentHistory WHERE PayHistID = pPayHistID;
	ELSE
		DELETE FROM Valvilio_BillMgrPaymentHistory WHERE PayHistID = pPayHistID;
	END IF;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetPaymentTotalByInvoiceNo(IN pInvoiceNo VARCHAR(50), IN pIntegrationType VARCHAR(50))
BEGIN
	CALL Valvilio_BillMgrBalances(pIntegrationType);
	SELECT COALESCE((SELECT Paid FROM BillMgrBal WHERE InvoiceNo = pInvoiceNo), 0);
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetCreditTotalByInvoiceNo(IN pInvoiceNo VARCHAR(50), IN pCustomerID INT, IN pIntegrationType VARCHAR(50))
BEGIN
	CALL Valvilio_BillMgrPayments(pIntegrationType);
	SELECT COALESCE(SUM(Amount), 0) FROM BillMgrPay
	WHERE InvoiceNo = pInvoiceNo AND CustomerID = pCustomerID AND Success = 1 AND TransType IN ('Credit', 'Refund');
END$$

-- Account of a signed-in customer: BillMgrAcct holds the balance of each of its invoices.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAccount(IN pDNNLogin VARCHAR(100), IN pIntegrationType VARCHAR(50), IN pPortalID INT)
BEGIN
	CALL Valvilio_BillMgrCustomers(pIntegrationType);
	CALL Valvilio_BillMgrBalances(pIntegrationType);
	DROP TEMPORARY TABLE IF EXISTS BillMgrAcct;
	CREATE TEMPORARY TABLE BillMgrAcct AS
	SELECT i.*, c.FirstName, c.LastName, c.CompanyName, c.Email, c.DNNLogin, COALESCE(b.Paid, 0) AS AmountPaid,
		i.GrandTotal - COALESCE(b.Paid, 0) + COALESCE(b.Credited, 0) AS Balance
	FROM Valvilio_BillMgrInvoice i JOIN BillMgrCust c ON c.CustomerID = i.CustomerID LEFT JOIN BillMgrBal b ON b.InvoiceNo = i.InvoiceNo
	WHERE c.DNNLogin = pDNNLogin AND i.PortalId = pPortalID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetInvoiceDueNowBalance(IN pInvoiceID INT, IN pDNNLogin VARCHAR(100), IN pIntegrationType VARCHAR(50), IN pPortalID INT)
BEGIN
	CALL Valvilio_BillMgrAccount(pDNNLogin, pIntegrationType, pPortalID);
	SELECT COALESCE(SUM(Balance), 0) FROM BillMgrAcct WHERE (COALESCE(pInvoiceID, 0) <= 0 OR InvoiceID = pInvoiceID) AND COALESCE(DueDate, InvoiceDate) <= NOW();
END$$

-- Due days: since the oldest unpaid invoice fell due; unapplied credit: successful payments on no invoice.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetAccountStatus(IN pDNNLogin VARCHAR(100), IN pIntegrationType VARCHAR(50), IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrAccount(pDNNLogin, pIntegrationType, pPortalId);
	SELECT CAST(COALESCE(MAX(IF(Balance > 0 AND DueDate <= NOW(), DATEDIFF(NOW(), DueDate), 0)), 0) AS INT) AS DueDays,
		(SELECT COALESCE(SUM(p.Amount), 0) FROM BillMgrPay p JOIN BillMgrCust c ON c.CustomerID = p.CustomerID
			WHERE c.DNNLogin = pDNNLogin AND p.Success = 1 AND COALESCE(p.InvoiceNo, '') = '') AS UnAppliedCredit,
		COALESCE(SUM(Balance), 0) AS AccountBalance,
		COALESCE(SUM(IF(COALESCE(DueDate, InvoiceDate) <= NOW(), Balance, 0)), 0) AS DueNowBalance,
		COALESCE(SUM(IF(COALESCE(InvoiceType, '') <> 'Recurring', Balance, 0)), 0) AS NotOngoingBalance
	FROM BillMgrAcct;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListAccountStatement(IN pDNNLogin VARCHAR(100), IN pPageNum INT, IN pRecords INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10),
	IN pPayStatus VARCHAR(20), IN pInvoiceDateFilter VARCHAR(20), IN pIntegrationType VARCHAR(50), IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrAccount(pDNNLogin, pIntegrationType, pPortalId);
	DROP TEMPORARY TABLE IF EXISTS BillMgrPage;
	CREATE TEMPORARY TABLE BillMgrPage AS SELECT * FROM BillMgrAcct
	WHERE (COALESCE(pPayStatus, 'All') IN ('All', '') OR PayStatus = pPayStatus)
		AND (COALESCE(pInvoiceDateFilter, '') NOT REGEXP '^[0-9]+$' OR InvoiceDate >= NOW() - INTERVAL pInvoiceDateFilter DAY);
	CALL Valvilio_BillMgrPageRows(pPageNum, pRecords, pSortField, pSortOrder, 'InvoiceDate');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListAccountPayments(IN pInvoiceID INT, IN pDNNLogin VARCHAR(100), IN pIntegrationType VARCHAR(50), IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrPayments(pIntegrationType);
	CALL Valvilio_BillMgrCustomers(pIntegrationType);
	SELECT p.* FROM BillMgrPay p JOIN BillMgrCust c ON c.CustomerID = p.CustomerID
	WHERE c.DNNLogin = pDNNLogin AND p.PortalID = pPortalId
		AND (COALESCE(pInvoiceID, 0) <= 0 OR p.InvoiceNo = (SELECT InvoiceNo FROM Valvilio_BillMgrInvoice WHERE InvoiceID = pInvoiceID))
	ORDER BY p.PayDate DESC;
END$$

-- Scheduled payments: the customer's payments dated after today.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListScheduledPayments(IN pInvoiceID INT, IN pDNNLogin VARCHAR(100), IN pIntegrationType VARCHAR(50), IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrPayments(pIntegrationType);
	CALL Valvilio_BillMgrCustomers(pIntegrationType);
	SELECT p.* FROM BillMgrPay p JOIN BillMgrCust c ON c.CustomerID = p.CustomerID
	WHERE c.DNNLogin = pDNNLogin AND p.PortalID = pPortalId AND p.PayDate > NOW()
		AND (COALESCE(pInvoiceID, 0) <= 0 OR p.InvoiceNo = (SELECT InvoiceNo FROM Valvilio_BillMgrInvoice WHERE InvoiceID = pInvoiceID))
	ORDER BY p.PayDate;
END$$

-- Employees
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrFilterEmployees(IN pFilter VARCHAR(200), IN pSearchText VARCHAR(200), IN pPortalId INT)
BEGIN
	DROP TEMPORARY TABLE IF EXISTS BillMgrPage;
	CREATE TEMPORARY TABLE BillMgrPage AS SELECT *, CONCAT_WS(' ', FirstName, LastName) AS EmployeeName FROM Valvilio_BillMgrEmployee
	WHERE PortalID = pPortalId AND (COALESCE(pSearchText, '') = '' OR CONCAT_WS(' ', FirstName, LastName, Email, DNNLogin, City) LIKE CONCAT('%', pSearchText, '%'));
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListEmployeeByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10), IN pFilter VARCHAR(200),
	IN pSearchText VARCHAR(200), IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrFilterEmployees(pFilter, pSearchText, pPortalId);
	CALL Valvilio_BillMgrPageRows(pPageNum, pPageSize, pSortField, pSortOrder, 'EmployeeID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetEmployeeCountByFilter(IN pFilter VARCHAR(200), IN pSearchText VARCHAR(200), IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	CALL Valvilio_BillMgrFilterEmployees(pFilter, pSearchText, pPortalId);
	SELECT COUNT(*) FROM BillMgrPage;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetEmployeeByID(IN pEmployeeID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrEmployee WHERE EmployeeID = pEmployeeID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListEmployeeDD(IN pPortalId INT)
BEGIN
	SELECT EmployeeID, CONCAT_WS(' ', FirstName, LastName) AS EmployeeName FROM Valvilio_BillMgrEmployee WHERE PortalID = pPortalId ORDER BY FirstName, LastName;
END$$

-- Staff utilisation: the invoice lines an employee (0: every employee) worked in the period, with the invoice's customer.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListEmployeeUtil(IN pEmployeeID INT, IN pFromDate DATETIME, IN pToDate DATETIME, IN pPortalId INT)
BEGIN
	SELECT i.InvoiceNo, c.CompanyName, CONCAT_WS(' ', c.FirstName, c.LastName) AS Contact, d.DetailDate, COALESCE(p.Description, p.ProductName) AS Description,
		d.AdditionalInfo, d.Price, d.Quantity, d.ItemTotal, d.EmployeeID, CONCAT_WS(' ', e.FirstName, e.LastName) AS StaffName
	FROM Valvilio_BillMgrInvoiceDetail d
	JOIN Valvilio_BillMgrInvoice i ON i.InvoiceID = d.InvoiceID
	JOIN Valvilio_BillMgrEmployee e ON e.EmployeeID = d.EmployeeID
	LEFT JOIN Valvilio_BillMgrCustomer c ON c.CustomerID = i.CustomerID
	LEFT JOIN Valvilio_BillMgrProduct p ON p.ProductID = d.ProductID
	WHERE i.PortalId = pPortalId AND (COALESCE(pEmployeeID, 0) <= 0 OR d.EmployeeID = pEmployeeID) AND d.DetailDate BETWEEN pFromDate AND pToDate
	ORDER BY d.DetailDate, i.InvoiceNo;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddEmployee(IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200),
	IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20), IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50), IN pWorkPhone VARCHAR(50),
	IN pEmail VARCHAR(200), IN pSalaried BOOLEAN, IN pDNNLogin VARCHAR(100), IN pNotes TEXT, IN pTabModuleId INT, IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_BillMgrEmployee (FirstName, LastName, Address1, Address2, City, State, Country, Zip, HomePhone, CellPhone, WorkPhone, Email, Salaried, DNNLogin,
		Notes, TabModuleId, PortalID)
	VALUES (pFirstName, pLastName, pAddress1, pAddress2, pCity, pState, pCountry, pZip, pHomePhone, pCellPhone, pWorkPhone, pEmail, COALESCE(pSalaried, 0), pDNNLogin,
		pNotes, pTabModuleId, pPortalID);
	SELECT EmployeeID FROM Valvilio_BillMgrEmployee WHERE EmployeeID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateEmployee(IN pEmployeeID INT, IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200),
	IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20), IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50),
	IN pWorkPhone VARCHAR(50), IN pEmail VARCHAR(200), IN pSalaried BOOLEAN, IN pDNNLogin VARCHAR(100), IN pNotes TEXT)
BEGIN
	UPDATE Valvilio_BillMgrEmployee SET FirstName = pFirstName, LastName = pLastName, Address1 = pAddress1, Address2 = pAddress2, City = pCity, State = pState,
		Country = pCountry, Zip = pZip, HomePhone = pHomePhone, CellPhone = pCellPhone, WorkPhone = pWorkPhone, Email = pEmail, Salaried = COALESCE(pSalaried, 0),
		DNNLogin = pDNNLogin, Notes = pNotes
	WHERE EmployeeID = pEmployeeID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDeleteEmployee(IN pEmployeeID INT)
BEGIN
	DELETE FROM Valvilio_BillMgrEmployee WHERE EmployeeID = pEmployeeID;
END$$

-- Merchant
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListMerchant(IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrMerchant WHERE PortalId = pPortalId ORDER BY MerchantID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetMerchantByID(IN pMerchantID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrMerchant WHERE MerchantID = pMerchantID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddMerchant(IN pMerchantName VARCHAR(200), IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100),
	IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20), IN pWorkPhone VARCHAR(50), IN pFax VARCHAR(50), IN pEmail VARCHAR(200), IN pWebsite VARCHAR(200),
	IN pTaxRate DECIMAL(19,4), IN pLogo VARCHAR(500), IN pPortalId INT, IN pTemplatePath VARCHAR(500), IN pPayURL VARCHAR(500), IN pInvoiceSeed INT)
BEGIN
	INSERT INTO Valvilio_BillMgrMerchant (MerchantName, Address1, Address2, City, State, Country, Zip, WorkPhone, Fax, Email, Website, TaxRate, Logo, PortalId,
		TemplatePath, PayURL, InvoiceSeed)
	VALUES (pMerchantName, pAddress1, pAddress2, pCity, pState, pCountry, pZip, pWorkPhone, pFax, pEmail, pWebsite, COALESCE(pTaxRate, 0), pLogo, pPortalId,
		pTemplatePath, pPayURL, COALESCE(pInvoiceSeed, 0));
	SELECT MerchantID FROM Valvilio_BillMgrMerchant WHERE MerchantID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateMerchant(IN pMerchantID INT, IN pMerchantName VARCHAR(200), IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200),
	IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20), IN pWorkPhone VARCHAR(50), IN pFax VARCHAR(50), IN pEmail VARCHAR(200),
	IN pWebsite VARCHAR(200), IN pTaxRate DECIMAL(19,4), IN pLogo VARCHAR(500), IN pPortalId INT, IN pPayURL VARCHAR(500), IN pInvoiceSeed INT)
BEGIN
	UPDATE Valvilio_BillMgrMerchant SET MerchantName = pMerchantName, Address1 = pAddress1, Address2 = pAddress2, City = pCity, State = pState, Country = pCountry,
		Zip = pZip, WorkPhone = pWorkPhone, Fax = pFax, Email = pEmail, Website = pWebsite, TaxRate = COALESCE(pTaxRate, 0), Logo = COALESCE(pLogo, Logo), PortalId = pPortalId,
		PayURL = pPayURL, InvoiceSeed = COALESCE(pInvoiceSeed, 0)
	WHERE MerchantID = pMerchantID;
END$$

-- Email templates
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetEmailTemplate(IN pTemplateID INT, IN pModuleID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrEmailTemplate WHERE TemplateID = pTemplateID AND ModuleID = pModuleID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetEmailTemplateByName(IN pName VARCHAR(100), IN pModuleID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrEmailTemplate WHERE Name = pName AND ModuleID = pModuleID ORDER BY TemplateID LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListEmailTemplate()
BEGIN
	SELECT * FROM Valvilio_BillMgrEmailTemplate ORDER BY ModuleID, Name;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListEmailTemplateByModuleID(IN pModuleID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrEmailTemplate WHERE ModuleID = pModuleID ORDER BY Name;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddEmailTemplate(IN pModuleID INT, IN pName VARCHAR(100), IN pSubject VARCHAR(500), IN pTemplate LONGTEXT)
BEGIN
	INSERT INTO Valvilio_BillMgrEmailTemplate (ModuleID, Name, Subject, Template) VALUES (pModuleID, pName, pSubject, pTemplate);
	SELECT TemplateID FROM Valvilio_BillMgrEmailTemplate WHERE TemplateID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateEmailTemplate(IN pTemplateID INT, IN pModuleID INT, IN pName VARCHAR(100), IN pSubject VARCHAR(500), IN pTemplate LONGTEXT)
BEGIN
	UPDATE Valvilio_BillMgrEmailTemplate SET ModuleID = pModuleID, Name = pName, Subject = pSubject, Template = pTemplate WHERE TemplateID = pTemplateID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDeleteEmailTemplate(IN pTemplateID INT)
BEGIN
	DELETE FROM Valvilio_BillMgrEmailTemplate WHERE TemplateID = pTemplateID;
END$$

-- Licence keys
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetLicense(IN pLicenseKeyID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrLicense WHERE LicenseKeyID = pLicenseKeyID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListLicense(IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_BillMgrLicense WHERE PortalID = pPortalID ORDER BY LicenseKeyID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddLicense(IN pHostName VARCHAR(200), IN pLicenseKey TEXT, IN pCreateDate DATETIME, IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_BillMgrLicense (Hostname, LicenseKey, CreateDate, PortalID) VALUES (pHostName, pLicenseKey, pCreateDate, pPortalID);
	SELECT LicenseKeyID FROM Valvilio_BillMgrLicense WHERE LicenseKeyID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateLicense(IN pLicenseKeyID INT, IN pHostName VARCHAR(200), IN pLicenseKey TEXT, IN pCreateDate DATETIME)
BEGIN
	UPDATE Valvilio_BillMgrLicense SET Hostname = pHostName, LicenseKey = pLicenseKey, CreateDate = pCreateDate WHERE LicenseKeyID = pLicenseKeyID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDeleteLicense(IN pLicenseKeyID INT)
BEGIN
	DELETE FROM Valvilio_BillMgrLicense WHERE LicenseKeyID = pLicenseKeyID;
END$$

-- Subscriptions, with the payment's transaction and the customer's login
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrSubscriptions()
BEGIN
	DROP TEMPORARY TABLE IF EXISTS BillMgrSub;
	CREATE TEMPORARY TABLE BillMgrSub AS
	SELECT s.*, p.TransID, p.InvoiceNo, p.Amount, c.DNNLogin, c.FirstName, c.LastName, c.CompanyName, c.Email
	FROM Valvilio_BillMgrSubscription s
	LEFT JOIN Valvilio_BillMgrPaymentHistory p ON p.PayHistID = s.PayHistID
	LEFT JOIN Valvilio_BillMgrCustomer c ON c.CustomerID = s.CustomerID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetSubscription(IN pSubscriptionID INT)
BEGIN
	CALL Valvilio_BillMgrSubscriptions();
	SELECT * FROM BillMgrSub WHERE SubscriptionID = pSubscriptionID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetSubscriptionByIID(IN pInvoiceID INT)
BEGIN
	CALL Valvilio_BillMgrSubscriptions();
	SELECT * FROM BillMgrSub WHERE InvoiceNo = (SELECT InvoiceNo FROM Valvilio_BillMgrInvoice WHERE InvoiceID = pInvoiceID);
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListManageSub()
BEGIN
	CALL Valvilio_BillMgrSubscriptions();
	SELECT * FROM BillMgrSub WHERE CancelDate IS NULL ORDER BY LastName, FirstName, SubscriptionID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListSubscription()
BEGIN
	CALL Valvilio_BillMgrSubscriptions();
	SELECT * FROM BillMgrSub ORDER BY SubscriptionID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListSubscriptionsByUserName(IN pDNNLogin VARCHAR(100))
BEGIN
	CALL Valvilio_BillMgrSubscriptions();
	SELECT * FROM BillMgrSub WHERE DNNLogin = pDNNLogin ORDER BY CreateDate DESC;
END$$

-- The products a login's subscriptions were paid for (as payment rows, the product in Name).
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetProductName(IN pDNNLogin VARCHAR(100))
BEGIN
	SELECT p.*, s.SubscriptionID, s.ProductName AS Name FROM Valvilio_BillMgrSubscription s
	JOIN Valvilio_BillMgrCustomer c ON c.CustomerID = s.CustomerID
	LEFT JOIN Valvilio_BillMgrPaymentHistory p ON p.PayHistID = s.PayHistID
	WHERE c.DNNLogin = pDNNLogin ORDER BY s.CreateDate DESC;
END$$

-- Searches the column the filter names (else name, e-mail, login and product) for the text.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrFilterSubscriptions(IN pFilter VARCHAR(100), IN pSearchText VARCHAR(200))
BEGIN
	CALL Valvilio_BillMgrSubscriptions();
	DROP TEMPORARY TABLE IF EXISTS BillMgrPage;
	CREATE TEMPORARY TABLE BillMgrPage AS SELECT * FROM BillMgrSub
	WHERE COALESCE(pSearchText, '') = '' OR CASE pFilter WHEN 'FirstName' THEN FirstName WHEN 'LastName' THEN LastName WHEN 'Email' THEN Email
		WHEN 'DNNLogin' THEN DNNLogin WHEN 'ProductName' THEN ProductName WHEN 'CompanyName' THEN CompanyName
		ELSE CONCAT_WS(' ', FirstName, LastName, Email, DNNLogin, ProductName) END LIKE CONCAT('%', pSearchText, '%');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListSubscriptionHistoryByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10),
	IN pFilter VARCHAR(100), IN pSearchText VARCHAR(200))
BEGIN
	CALL Valvilio_BillMgrFilterSubscriptions(pFilter, pSearchText);
	-- A date never set shows as SQL Server's least date (1/1/1753), which the history screen leaves blank.
	UPDATE BillMgrPage SET CreateDate = COALESCE(CreateDate, '1753-01-01'), CancelDate = COALESCE(CancelDate, '1753-01-01'),
		SubStartDate = COALESCE(SubStartDate, '1753-01-01'), SubEndDate = COALESCE(SubEndDate, '1753-01-01');
	CALL Valvilio_BillMgrPageRows(pPageNum, pPageSize, pSortField, pSortOrder, 'CustomerID');
END$$

-- Subscribers: the customers holding a subscription that is not cancelled, one row each.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrListSubscribersByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10),
	IN pFilter VARCHAR(100), IN pSearchText VARCHAR(200))
BEGIN
	CALL Valvilio_BillMgrFilterSubscriptions(pFilter, pSearchText);
	DROP TEMPORARY TABLE IF EXISTS BillMgrSub;
	CREATE TEMPORARY TABLE BillMgrSub AS SELECT c.*, COUNT(*) AS Subscriptions FROM BillMgrPage s JOIN Valvilio_BillMgrCustomer c ON c.CustomerID = s.CustomerID
	WHERE s.CancelDate IS NULL GROUP BY c.CustomerID;
	DROP TEMPORARY TABLE BillMgrPage;
	CREATE TEMPORARY TABLE BillMgrPage AS SELECT * FROM BillMgrSub;
	CALL Valvilio_BillMgrPageRows(pPageNum, pPageSize, pSortField, pSortOrder, 'CustomerID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAddSubscription(IN pCustomerID INT, IN pPayHistID INT, IN pProductName VARCHAR(200), IN pCreateDate DATETIME, IN pCancelDate DATETIME,
	IN pSubStartDate DATETIME, IN pSubEndDate DATETIME)
BEGIN
	INSERT INTO Valvilio_BillMgrSubscription (CustomerID, PayHistID, ProductName, CreateDate, CancelDate, SubStartDate, SubEndDate)
	VALUES (pCustomerID, pPayHistID, pProductName, pCreateDate, pCancelDate, pSubStartDate, pSubEndDate);
	SELECT SubscriptionID FROM Valvilio_BillMgrSubscription WHERE SubscriptionID = LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_BillMgrUpdateSubscription(IN pSubscriptionID INT, IN pCustomerID INT, IN pPayHistID INT, IN pProductName VARCHAR(200), IN pCreateDate DATETIME,
	IN pCancelDate DATETIME, IN pSubStartDate DATETIME, IN pSubEndDate DATETIME)
BEGIN
	UPDATE Valvilio_BillMgrSubscription SET CustomerID = pCustomerID, PayHistID = pPayHistID, ProductName = pProductName, CreateDate = pCreateDate,
		CancelDate = pCancelDate, SubStartDate = pSubStartDate, SubEndDate = pSubEndDate
	WHERE SubscriptionID = pSubscriptionID;
END$$

-- Reports. Dashboard: per month of the period, the invoices made, sent, paid and unpaid, and their total.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrDashboardReport(IN pPortalId INT, IN pFromDate DATETIME, IN pToDate DATETIME)
BEGIN
	DROP TEMPORARY TABLE IF EXISTS BillMgrDash;
	CREATE TEMPORARY TABLE BillMgrDash (MonthStart DATE, Month VARCHAR(20), InvoiceCount INT, SentCount INT, PaidCount INT, UnpaidCount INT, TotalSales DECIMAL(19,4));
	INSERT INTO BillMgrDash
	SELECT DATE_FORMAT(InvoiceDate, '%Y-%m-01'), DATE_FORMAT(InvoiceDate, '%b %Y'), COUNT(*), SUM(COALESCE(Sent, '') = 'Yes'), SUM(COALESCE(PayStatus, '') = 'Paid'),
		SUM(COALESCE(PayStatus, '') <> 'Paid'), SUM(GrandTotal)
	FROM Valvilio_BillMgrInvoice WHERE PortalId = pPortalId AND InvoiceDate BETWEEN pFromDate AND pToDate
	GROUP BY DATE_FORMAT(InvoiceDate, '%Y-%m-01'), DATE_FORMAT(InvoiceDate, '%b %Y');
	SELECT Month, InvoiceCount, SentCount, PaidCount, UnpaidCount, TotalSales FROM BillMgrDash ORDER BY MonthStart;
END$$

-- Aging: per customer, what its invoices still owe: dated in the future, not yet due, and 1-30, 31-60, 61-90 and over
-- 90 days past due (Overdue: all past due). Filter "ALL" takes every customer, else those whose name or login hold it.
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrAgingReport(IN pPage INT, IN pRecsPerPage INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10), IN pFilter VARCHAR(200),
	IN pPortalID INT)
BEGIN
	CALL Valvilio_BillMgrCustomers('Standalone');
	CALL Valvilio_BillMgrBalances('Standalone');
	DROP TEMPORARY TABLE IF EXISTS BillMgrPage;
	CREATE TEMPORARY TABLE BillMgrPage AS
	SELECT a.CustomerID, a.DNNLogin, a.FirstName, a.LastName, a.CompanyName, a.Email,
		SUM(IF(a.InvoiceDate > NOW(), a.Owed, 0)) AS Future,
		SUM(IF(a.InvoiceDate <= NOW() AND a.PastDue <= 0, a.Owed, 0)) AS CurrentBill,
		SUM(IF(a.InvoiceDate <= NOW() AND a.PastDue BETWEEN 1 AND 30, a.Owed, 0)) AS OneMonth,
		SUM(IF(a.InvoiceDate <= NOW() AND a.PastDue BETWEEN 31 AND 60, a.Owed, 0)) AS TwoMonths,
		SUM(IF(a.InvoiceDate <= NOW() AND a.PastDue BETWEEN 61 AND 90, a.Owed, 0)) AS ThreeMonths,
		SUM(IF(a.InvoiceDate <= NOW() AND a.PastDue > 90, a.Owed, 0)) AS ThreeMonthsPlus,
		SUM(IF(a.InvoiceDate <= NOW() AND a.PastDue > 0, a.Owed, 0)) AS Overdue
	FROM (SELECT c.CustomerID, c.DNNLogin, c.FirstName, c.LastName, c.CompanyName, c.Email, i.InvoiceDate, DATEDIFF(NOW(), COALESCE(i.DueDate, i.InvoiceDate)) AS PastDue,
			i.GrandTotal - COALESCE(b.Paid, 0) + COALESCE(b.Credited, 0) AS Owed
		FROM Valvilio_BillMgrInvoice i JOIN BillMgrCust c ON c.CustomerID = i.CustomerID LEFT JOIN BillMgrBal b ON b.InvoiceNo = i.InvoiceNo
		WHERE i.PortalId = pPortalID AND (COALESCE(pFilter, 'ALL') IN ('ALL', '') OR CONCAT_WS(' ', c.FirstName, c.LastName, c.CompanyName, c.DNNLogin) LIKE CONCAT('%', pFilter, '%'))) a
	WHERE a.Owed > 0
	GROUP BY a.CustomerID, a.DNNLogin, a.FirstName, a.LastName, a.CompanyName, a.Email;
	CALL Valvilio_BillMgrPageRows(pPage, pRecsPerPage, pSortField, pSortOrder, 'DNNLogin');
END$$

-- A tab module's setting (the host's TabModuleSettings).
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetSettings(IN pTabModuleId INT, IN pSettingName VARCHAR(50))
BEGIN
	SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = pTabModuleId AND SettingName = pSettingName;
END$$

-- Called without the module prefix: a user's role membership dates (the host's UserRoles).
CREATE OR REPLACE PROCEDURE BillMgrUpdateUserRole(IN pUserRoleID INT, IN pEffectiveDate DATETIME, IN pExpiryDate DATETIME)
BEGIN
	UPDATE UserRoles SET EffectiveDate = pEffectiveDate, ExpiryDate = pExpiryDate WHERE UserRoleID = pUserRoleID;
END$$

DELIMITER ;

-- The Billing Manager's scheduler task: invoice reminders, once a day (the host's Schedule table).
INSERT IGNORE INTO Schedule (TypeFullName, FriendlyName, TimeLapse, TimeLapseMeasurement, Enabled)
VALUES ('Valvilio.DNN.Modules.BillingMgr.RecurringScheduler, Valvilio.DNN.Modules.BillingMgr', 'Billing Manager invoice reminders', 1, 'd', 1);

-- The role the aging report is kept to (its members are given by the portal's administrator).
INSERT IGNORE INTO Roles (PortalID, RoleName, Description) VALUES (0, 'BillMgrAdmin', 'Billing managers');
