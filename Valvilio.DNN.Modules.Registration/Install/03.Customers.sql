-- Registration (007): stored procedures of customers, their attributes, ship-to addresses and wallet entries, and the
-- ones shared with Billing Manager (001): BillMgrGetCustomerByID, RegListCustomerByFilter, GetCountry, GetStates,
-- AddClientActivityLog. Values come by position, in the order the data providers pass them.
-- Loaded at every start: CREATE OR REPLACE keeps what the tables hold.

DELIMITER $$

-- One page of the rows a list procedure left in the temporary table tmpPage, sorted by pSortField (a column of
-- tmpPage; pDefaultSort when it names none) in pSortOrder, each row with TotalRecords and MoreRecords (the rows after
-- this page), which the paged grids read.
CREATE OR REPLACE PROCEDURE Valvilio_RegPage(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10),
	IN pDefaultSort VARCHAR(100))
BEGIN
	DECLARE vSort VARCHAR(100) DEFAULT IF(pSortField REGEXP '^[A-Za-z_][A-Za-z0-9_]*$', pSortField, pDefaultSort);
	DECLARE vBadColumn INT DEFAULT 0;
	DECLARE CONTINUE HANDLER FOR 1054 SET vBadColumn = 1;
	SET @pageSize = GREATEST(COALESCE(pPageSize, 10), 1);
	SET @pageFirst = (GREATEST(COALESCE(pPageNum, 1), 1) - 1) * @pageSize;
	SELECT COUNT(*) INTO @pageTotal FROM tmpPage;
	SET @pageMore = GREATEST(@pageTotal - @pageFirst - @pageSize, 0);
	SET @pageSql = CONCAT('SELECT t.*, ? AS TotalRecords, ? AS MoreRecords FROM tmpPage t ORDER BY `', vSort, '` ',
		IF(UPPER(TRIM(pSortOrder)) = 'DESC', 'DESC', 'ASC'), ' LIMIT ?, ?');
	PREPARE pageStatement FROM @pageSql;
	IF vBadColumn = 1 THEN
		SET @pageSql = REPLACE(@pageSql, CONCAT('`', vSort, '`'), CONCAT('`', pDefaultSort, '`'));
		PREPARE pageStatement FROM @pageSql;
	END IF;
	EXECUTE pageStatement USING @pageTotal, @pageMore, @pageFirst, @pageSize;
	DEALLOCATE PREPARE pageStatement;
	DROP TEMPORARY TABLE IF EXISTS tmpPage;
END$$

-- Whether a customer row matches a list's search text and filter ("ALL" or empty: every row; else more search text).
CREATE OR REPLACE FUNCTION Valvilio_RegCustomerMatches(pSearch VARCHAR(200), pFirstName VARCHAR(100), pLastName VARCHAR(100),
	pCompanyName VARCHAR(200), pEmail VARCHAR(256), pDNNLogin VARCHAR(100)) RETURNS BOOLEAN DETERMINISTIC
	RETURN COALESCE(pSearch, '') IN ('', 'ALL')
		OR CONCAT_WS(' ', pFirstName, pLastName, pCompanyName, pEmail, pDNNLogin) LIKE CONCAT('%', pSearch, '%')$$

-- Customers of a portal created between the two dates, by filter and search text, one page (007 ManageCustomer,
-- 001 ManageCustomers).
CREATE OR REPLACE PROCEDURE Valvilio_RegListCustomerByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100),
	IN pSortOrder VARCHAR(10), IN pFilter VARCHAR(200), IN pSearchText VARCHAR(200), IN pFromDate DATETIME, IN pToDate DATETIME,
	IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	DROP TEMPORARY TABLE IF EXISTS tmpPage;
	CREATE TEMPORARY TABLE tmpPage AS
		SELECT c.*, CONCAT_WS(' ', c.FirstName, c.LastName) AS CustomerName FROM Valvilio_RegCustomer c
		WHERE c.PortalID = pPortalId
			AND DATE(c.DateCreated) BETWEEN DATE(COALESCE(pFromDate, '1900-01-01')) AND DATE(COALESCE(pToDate, NOW()))
			AND Valvilio_RegCustomerMatches(pFilter, c.FirstName, c.LastName, c.CompanyName, c.Email, c.DNNLogin)
			AND Valvilio_RegCustomerMatches(pSearchText, c.FirstName, c.LastName, c.CompanyName, c.Email, c.DNNLogin);
	CALL Valvilio_RegPage(pPageNum, pPageSize, pSortField, pSortOrder, 'CustomerID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetCustomerCountByFilter(IN pFilter VARCHAR(200), IN pSearchText VARCHAR(200), IN pTabModuleId INT,
	IN pPortalId INT)
BEGIN
	SELECT COUNT(*) FROM Valvilio_RegCustomer c
	WHERE c.PortalID = pPortalId
		AND Valvilio_RegCustomerMatches(pFilter, c.FirstName, c.LastName, c.CompanyName, c.Email, c.DNNLogin)
		AND Valvilio_RegCustomerMatches(pSearchText, c.FirstName, c.LastName, c.CompanyName, c.Email, c.DNNLogin);
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListCustomer(IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegCustomer WHERE PortalID = pPortalId ORDER BY LastName, FirstName, CustomerID;
END$$

-- The customer drop-down: CustomerID and CustomerName.
CREATE OR REPLACE PROCEDURE Valvilio_RegListCustomerDD(IN pPortalId INT)
BEGIN
	SELECT CustomerID, CONCAT_WS(' ', FirstName, LastName) AS CustomerName, CompanyName, DNNLogin FROM Valvilio_RegCustomer
	WHERE PortalID = pPortalId ORDER BY LastName, FirstName, CustomerID;
END$$

-- The customer of a site login (the latest one when the login signed up more than once).
CREATE OR REPLACE PROCEDURE Valvilio_RegGetCustomer(IN pLogin VARCHAR(100))
BEGIN
	SELECT * FROM Valvilio_RegCustomer WHERE DNNLogin = pLogin ORDER BY CustomerID DESC LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetCustomerByID(IN pCustomerID INT)
BEGIN
	SELECT * FROM Valvilio_RegCustomer WHERE CustomerID = pCustomerID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetCustomerByEmail(IN pEmail VARCHAR(256))
BEGIN
	SELECT * FROM Valvilio_RegCustomer WHERE Email = pEmail ORDER BY CustomerID DESC LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetDNNLogin(IN pCustomerID INT)
BEGIN
	SELECT DNNLogin FROM Valvilio_RegCustomer WHERE CustomerID = pCustomerID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateApproveFlag(IN pCustomerID INT, IN pApproved BOOLEAN)
BEGIN
	UPDATE Valvilio_RegCustomer SET Approved = COALESCE(pApproved, 0) WHERE CustomerID = pCustomerID;
END$$

-- A customer goes with its attributes, ship-to addresses and wallet entries.
CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteCustomer(IN pCustomerID INT)
BEGIN
	DELETE FROM Valvilio_RegCustomerAttribute WHERE CustomerID = pCustomerID;
	DELETE FROM Valvilio_RegShipTo WHERE CustomerID = pCustomerID;
	DELETE FROM Valvilio_RegWallet WHERE CustomerID = pCustomerID;
	DELETE FROM Valvilio_RegCustomer WHERE CustomerID = pCustomerID;
END$$

-- Billing Manager reads a customer from its own table ("Standalone") or from Registration's ("ValvilioRegPro").
CREATE OR REPLACE PROCEDURE Valvilio_BillMgrGetCustomerByID(IN pCustomerID INT, IN pIntegrationType VARCHAR(50))
BEGIN
	IF pIntegrationType = 'ValvilioRegPro' THEN
		SELECT * FROM Valvilio_RegCustomer WHERE CustomerID = pCustomerID;
	ELSE
		SELECT * FROM Valvilio_BillMgrCustomer WHERE CustomerID = pCustomerID;
	END IF;
END$$

-- Attributes (name, value) a customer gave with a payment; pPayHistID 0 or less: all of the customer's; pFilter "ALL"
-- or empty: every name, else names like it.
CREATE OR REPLACE PROCEDURE Valvilio_RegCustomerAttributesByFilter(IN pCustomerID INT, IN pPayHistID INT, IN pPageNum INT, IN pPageSize INT,
	IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10), IN pFilter VARCHAR(200))
BEGIN
	DROP TEMPORARY TABLE IF EXISTS tmpPage;
	CREATE TEMPORARY TABLE tmpPage AS
		SELECT * FROM Valvilio_RegCustomerAttribute
		WHERE CustomerID = pCustomerID AND (COALESCE(pPayHistID, 0) <= 0 OR PayHistID = pPayHistID)
			AND (COALESCE(pFilter, '') IN ('', 'ALL') OR Name LIKE CONCAT('%', pFilter, '%'));
	CALL Valvilio_RegPage(pPageNum, pPageSize, pSortField, pSortOrder, 'AttributeID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteCustomerAttributesByCustID(IN pCustomerID INT)
BEGIN
	DELETE FROM Valvilio_RegCustomerAttribute WHERE CustomerID = pCustomerID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteCustomerAttribute(IN pAttributeID INT)
BEGIN
	DELETE FROM Valvilio_RegCustomerAttribute WHERE AttributeID = pAttributeID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateCustomerAttribute(IN pAttributeID INT, IN pValue TEXT, IN pModifiedBy VARCHAR(100))
BEGIN
	UPDATE Valvilio_RegCustomerAttribute SET Value = pValue, ModifiedBy = pModifiedBy, DateModified = NOW()
	WHERE AttributeID = pAttributeID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListShipTo(IN pDNNLogin VARCHAR(100), IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegShipTo WHERE DNNLogin = pDNNLogin AND PortalID = pPortalId ORDER BY ShipToID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListShipToByRole(IN pDNNRole VARCHAR(100), IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegShipTo WHERE DNNRole = pDNNRole AND PortalID = pPortalId ORDER BY ShipToID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetShipTo(IN pShipToID INT)
BEGIN
	SELECT * FROM Valvilio_RegShipTo WHERE ShipToID = pShipToID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteShipTo(IN pShipToID INT)
BEGIN
	DELETE FROM Valvilio_RegShipTo WHERE ShipToID = pShipToID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListWallet(IN pDNNLogin VARCHAR(100), IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegWallet WHERE DNNLogin = pDNNLogin AND PortalID = pPortalId ORDER BY ID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListWalletByRole(IN pDNNRole VARCHAR(100), IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegWallet WHERE DNNRole = pDNNRole AND PortalID = pPortalId ORDER BY ID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetWallet(IN pID INT)
BEGIN
	SELECT * FROM Valvilio_RegWallet WHERE ID = pID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteWallet(IN pID INT)
BEGIN
	DELETE FROM Valvilio_RegWallet WHERE ID = pID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_GetCountry()
BEGIN
	SELECT Code, Country FROM Valvilio_Country ORDER BY Country;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_GetStates(IN pCountryCode VARCHAR(10))
BEGIN
	SELECT StateCode, State, CountryCode FROM Valvilio_States WHERE CountryCode = pCountryCode ORDER BY State;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_AddClientActivityLog(IN pUserID INT, IN pImpersonateUserID INT, IN pAction VARCHAR(200),
	IN pDescription TEXT, IN pCategory VARCHAR(100), IN pDateCreated DATETIME, IN pDateUpdated DATETIME, IN pCreatedBy INT,
	IN pUpdatedBy INT, IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_ActivityLog (UserID, ImpersonateUserID, Action, Description, Category, DateCreated, DateUpdated, CreatedBy,
		UpdatedBy, PortalID)
	VALUES (COALESCE(pUserID, -1), COALESCE(pImpersonateUserID, -1), pAction, pDescription, pCategory, COALESCE(pDateCreated, NOW()),
		pDateUpdated, COALESCE(pCreatedBy, -1), COALESCE(pUpdatedBy, -1), COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

-- A customer as the sign-up form fills it; the new CustomerID is the one value returned.
CREATE OR REPLACE PROCEDURE Valvilio_RegAddCustomer(IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200),
	IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20),
	IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50), IN pWorkPhone VARCHAR(50), IN pFax VARCHAR(50),
	IN pEmail VARCHAR(256), IN pWebsite VARCHAR(256), IN pPassword VARCHAR(256), IN pCompanyName VARCHAR(200),
	IN pTaxID VARCHAR(50), IN pOwnerType VARCHAR(50), IN pSignerFirstName VARCHAR(100),
	IN pSignerLastName VARCHAR(100), IN pAccountNo VARCHAR(256), IN pMaskAccountNo VARCHAR(50),
	IN pABAExpire VARCHAR(256), IN pBillingAdress VARCHAR(200), IN pBillingZip VARCHAR(20), IN pUDF TEXT,
	IN pUDF2 TEXT, IN pUDF3 TEXT, IN pUDCB1 TEXT, IN pUDCB2 TEXT, IN pUDRB1 TEXT, IN pUDRB2 TEXT, IN pUDRB3 TEXT,
	IN pUDTB TEXT, IN pUDTB1 TEXT, IN pUDTB2 TEXT, IN pUDTB3 TEXT, IN pUDTB4 TEXT, IN pUDTB5 TEXT, IN pUDTB6 TEXT,
	IN pUDTB7 TEXT, IN pUDTB8 TEXT, IN pUDTB9 TEXT, IN pUDTB10 TEXT, IN pUDTB11 TEXT, IN pUDTB12 TEXT,
	IN pComments TEXT, IN pContact BOOLEAN, IN pFileUpload VARCHAR(256), IN pSubscriptionCancelled BOOLEAN,
	IN pAnniversaryDate DATETIME, IN pUDDate DATETIME, IN pIPAddress VARCHAR(50), IN pDNNLogin VARCHAR(100),
	IN pCreditTerms VARCHAR(50), IN pAuthCustomerID VARCHAR(50), IN pDateCreated DATETIME, IN pTabModuleId INT,
	IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegCustomer (FirstName, LastName, Address1, Address2, City, State, Country, Zip, HomePhone, CellPhone, WorkPhone, Fax,
		Email, Website, Password, CompanyName, TaxID, OwnerType, SignerFirstName, SignerLastName, AccountNo,
		MaskAccountNo, ABAExpire, BillingAdress, BillingZip, UDF, UDF2, UDF3, UDCB1, UDCB2, UDRB1, UDRB2, UDRB3, UDTB,
		UDTB1, UDTB2, UDTB3, UDTB4, UDTB5, UDTB6, UDTB7, UDTB8, UDTB9, UDTB10, UDTB11, UDTB12, Comments, Contact,
		FileUpload, SubscriptionCancelled, AnniversaryDate, UDDate, IPAddress, DNNLogin, CreditTerms, AuthCustomerID,
		DateCreated, TabModuleId, PortalID)
	VALUES (pFirstName, pLastName, pAddress1, pAddress2, pCity, pState, pCountry, pZip, pHomePhone, pCellPhone, pWorkPhone,
		pFax, pEmail, pWebsite, pPassword, pCompanyName, pTaxID, pOwnerType, pSignerFirstName, pSignerLastName,
		pAccountNo, pMaskAccountNo, pABAExpire, pBillingAdress, pBillingZip, pUDF, pUDF2, pUDF3, pUDCB1, pUDCB2,
		pUDRB1, pUDRB2, pUDRB3, pUDTB, pUDTB1, pUDTB2, pUDTB3, pUDTB4, pUDTB5, pUDTB6, pUDTB7, pUDTB8, pUDTB9, pUDTB10,
		pUDTB11, pUDTB12, pComments, COALESCE(pContact, 0), pFileUpload, COALESCE(pSubscriptionCancelled, 0),
		pAnniversaryDate, pUDDate, pIPAddress, pDNNLogin, pCreditTerms, pAuthCustomerID, COALESCE(pDateCreated, NOW()),
		COALESCE(pTabModuleId, -1), COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

-- The customer of a licence purchase: the same customer row as a sign-up.
CREATE OR REPLACE PROCEDURE Valvilio_RegAddSelsaVanCustomer(IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200),
	IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20),
	IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50), IN pWorkPhone VARCHAR(50), IN pFax VARCHAR(50),
	IN pEmail VARCHAR(256), IN pWebsite VARCHAR(256), IN pPassword VARCHAR(256), IN pCompanyName VARCHAR(200),
	IN pTaxID VARCHAR(50), IN pOwnerType VARCHAR(50), IN pSignerFirstName VARCHAR(100),
	IN pSignerLastName VARCHAR(100), IN pAccountNo VARCHAR(256), IN pMaskAccountNo VARCHAR(50),
	IN pABAExpire VARCHAR(256), IN pBillingAdress VARCHAR(200), IN pBillingZip VARCHAR(20), IN pUDF TEXT,
	IN pUDF2 TEXT, IN pUDF3 TEXT, IN pUDCB1 TEXT, IN pUDCB2 TEXT, IN pUDRB1 TEXT, IN pUDRB2 TEXT, IN pUDRB3 TEXT,
	IN pUDTB TEXT, IN pUDTB1 TEXT, IN pUDTB2 TEXT, IN pUDTB3 TEXT, IN pUDTB4 TEXT, IN pUDTB5 TEXT, IN pUDTB6 TEXT,
	IN pUDTB7 TEXT, IN pUDTB8 TEXT, IN pUDTB9 TEXT, IN pUDTB10 TEXT, IN pUDTB11 TEXT, IN pUDTB12 TEXT,
	IN pComments TEXT, IN pContact BOOLEAN, IN pFileUpload VARCHAR(256), IN pSubscriptionCancelled BOOLEAN,
	IN pAnniversaryDate DATETIME, IN pUDDate DATETIME, IN pIPAddress VARCHAR(50), IN pDNNLogin VARCHAR(100),
	IN pCreditTerms VARCHAR(50), IN pAuthCustomerID VARCHAR(50), IN pDateCreated DATETIME, IN pTabModuleId INT,
	IN pPortalID INT)
BEGIN
	CALL Valvilio_RegAddCustomer(pFirstName, pLastName, pAddress1, pAddress2, pCity, pState, pCountry, pZip, pHomePhone, pCellPhone, pWorkPhone,
		pFax, pEmail, pWebsite, pPassword, pCompanyName, pTaxID, pOwnerType, pSignerFirstName, pSignerLastName,
		pAccountNo, pMaskAccountNo, pABAExpire, pBillingAdress, pBillingZip, pUDF, pUDF2, pUDF3, pUDCB1, pUDCB2,
		pUDRB1, pUDRB2, pUDRB3, pUDTB, pUDTB1, pUDTB2, pUDTB3, pUDTB4, pUDTB5, pUDTB6, pUDTB7, pUDTB8, pUDTB9, pUDTB10,
		pUDTB11, pUDTB12, pComments, pContact, pFileUpload, pSubscriptionCancelled, pAnniversaryDate, pUDDate,
		pIPAddress, pDNNLogin, pCreditTerms, pAuthCustomerID, pDateCreated, pTabModuleId, pPortalID);
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateCustomer(IN pCustomerID INT, IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200),
	IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100),
	IN pZip VARCHAR(20), IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50), IN pWorkPhone VARCHAR(50),
	IN pFax VARCHAR(50), IN pEmail VARCHAR(256), IN pWebsite VARCHAR(256), IN pPassword VARCHAR(256),
	IN pCompanyName VARCHAR(200), IN pTaxID VARCHAR(50), IN pOwnerType VARCHAR(50),
	IN pSignerFirstName VARCHAR(100), IN pSignerLastName VARCHAR(100), IN pAccountNo VARCHAR(256),
	IN pMaskAccountNo VARCHAR(50), IN pABAExpire VARCHAR(256), IN pBillingAdress VARCHAR(200),
	IN pBillingZip VARCHAR(20), IN pUDF TEXT, IN pUDF2 TEXT, IN pUDF3 TEXT, IN pUDCB1 TEXT, IN pUDCB2 TEXT,
	IN pUDRB1 TEXT, IN pUDRB2 TEXT, IN pUDRB3 TEXT, IN pUDTB TEXT, IN pUDTB1 TEXT, IN pUDTB2 TEXT, IN pUDTB3 TEXT,
	IN pUDTB4 TEXT, IN pUDTB5 TEXT, IN pUDTB6 TEXT, IN pUDTB7 TEXT, IN pUDTB8 TEXT, IN pUDTB9 TEXT,
	IN pUDTB10 TEXT, IN pUDTB11 TEXT, IN pUDTB12 TEXT, IN pComments TEXT, IN pContact BOOLEAN,
	IN pFileUpload VARCHAR(256), IN pSubscriptionCancelled BOOLEAN, IN pAnniversaryDate DATETIME,
	IN pUDDate DATETIME, IN pIPAddress VARCHAR(50), IN pDNNLogin VARCHAR(100), IN pCreditTerms VARCHAR(50),
	IN pAuthCustomerID VARCHAR(50))
BEGIN
	UPDATE Valvilio_RegCustomer SET FirstName = pFirstName, LastName = pLastName, Address1 = pAddress1, Address2 = pAddress2, City = pCity,
		State = pState, Country = pCountry, Zip = pZip, HomePhone = pHomePhone, CellPhone = pCellPhone,
		WorkPhone = pWorkPhone, Fax = pFax, Email = pEmail, Website = pWebsite, Password = pPassword,
		CompanyName = pCompanyName, TaxID = pTaxID, OwnerType = pOwnerType, SignerFirstName = pSignerFirstName,
		SignerLastName = pSignerLastName, AccountNo = pAccountNo, MaskAccountNo = pMaskAccountNo,
		ABAExpire = pABAExpire, BillingAdress = pBillingAdress, BillingZip = pBillingZip, UDF = pUDF, UDF2 = pUDF2,
		UDF3 = pUDF3, UDCB1 = pUDCB1, UDCB2 = pUDCB2, UDRB1 = pUDRB1, UDRB2 = pUDRB2, UDRB3 = pUDRB3, UDTB = pUDTB,
		UDTB1 = pUDTB1, UDTB2 = pUDTB2, UDTB3 = pUDTB3, UDTB4 = pUDTB4, UDTB5 = pUDTB5, UDTB6 = pUDTB6, UDTB7 = pUDTB7,
		UDTB8 = pUDTB8, UDTB9 = pUDTB9, UDTB10 = pUDTB10, UDTB11 = pUDTB11, UDTB12 = pUDTB12, Comments = pComments,
		Contact = COALESCE(pContact, 0), FileUpload = pFileUpload,
		SubscriptionCancelled = COALESCE(pSubscriptionCancelled, 0), AnniversaryDate = pAnniversaryDate,
		UDDate = pUDDate, IPAddress = pIPAddress, DNNLogin = pDNNLogin, CreditTerms = pCreditTerms,
		AuthCustomerID = pAuthCustomerID
	WHERE CustomerID = pCustomerID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateSelsaVanCustomer(IN pCustomerID INT, IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200),
	IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100),
	IN pZip VARCHAR(20), IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50), IN pWorkPhone VARCHAR(50),
	IN pFax VARCHAR(50), IN pEmail VARCHAR(256), IN pWebsite VARCHAR(256), IN pPassword VARCHAR(256),
	IN pCompanyName VARCHAR(200), IN pTaxID VARCHAR(50), IN pOwnerType VARCHAR(50),
	IN pSignerFirstName VARCHAR(100), IN pSignerLastName VARCHAR(100), IN pAccountNo VARCHAR(256),
	IN pMaskAccountNo VARCHAR(50), IN pABAExpire VARCHAR(256), IN pBillingAdress VARCHAR(200),
	IN pBillingZip VARCHAR(20), IN pUDF TEXT, IN pUDF2 TEXT, IN pUDF3 TEXT, IN pUDCB1 TEXT, IN pUDCB2 TEXT,
	IN pUDRB1 TEXT, IN pUDRB2 TEXT, IN pUDRB3 TEXT, IN pUDTB TEXT, IN pUDTB1 TEXT, IN pUDTB2 TEXT, IN pUDTB3 TEXT,
	IN pUDTB4 TEXT, IN pUDTB5 TEXT, IN pUDTB6 TEXT, IN pUDTB7 TEXT, IN pUDTB8 TEXT, IN pUDTB9 TEXT,
	IN pUDTB10 TEXT, IN pUDTB11 TEXT, IN pUDTB12 TEXT, IN pComments TEXT, IN pContact BOOLEAN,
	IN pFileUpload VARCHAR(256), IN pSubscriptionCancelled BOOLEAN, IN pAnniversaryDate DATETIME,
	IN pUDDate DATETIME, IN pIPAddress VARCHAR(50), IN pDNNLogin VARCHAR(100), IN pCreditTerms VARCHAR(50),
	IN pAuthCustomerID VARCHAR(50))
BEGIN
	CALL Valvilio_RegUpdateCustomer(pCustomerID, pFirstName, pLastName, pAddress1, pAddress2, pCity, pState, pCountry, pZip, pHomePhone,
		pCellPhone, pWorkPhone, pFax, pEmail, pWebsite, pPassword, pCompanyName, pTaxID, pOwnerType, pSignerFirstName,
		pSignerLastName, pAccountNo, pMaskAccountNo, pABAExpire, pBillingAdress, pBillingZip, pUDF, pUDF2, pUDF3,
		pUDCB1, pUDCB2, pUDRB1, pUDRB2, pUDRB3, pUDTB, pUDTB1, pUDTB2, pUDTB3, pUDTB4, pUDTB5, pUDTB6, pUDTB7, pUDTB8,
		pUDTB9, pUDTB10, pUDTB11, pUDTB12, pComments, pContact, pFileUpload, pSubscriptionCancelled, pAnniversaryDate,
		pUDDate, pIPAddress, pDNNLogin, pCreditTerms, pAuthCustomerID);
END$$

-- A customer read from an import file (login = DNNLogin).
CREATE OR REPLACE PROCEDURE Valvilio_RegAddCustomerImport(IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200),
	IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20),
	IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50), IN pWorkPhone VARCHAR(50), IN pEmail VARCHAR(256),
	IN pPassword VARCHAR(256), IN pContact BOOLEAN, IN pDNNLogin VARCHAR(100), IN pSubscriptionCancelled BOOLEAN,
	IN pTabModuleId INT, IN pComments TEXT, IN pUDF TEXT, IN pUDTB TEXT, IN pUDTB2 TEXT, IN pUDTB3 TEXT,
	IN pFileUpload VARCHAR(256), IN pCompanyName VARCHAR(200), IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegCustomer (FirstName, LastName, Address1, Address2, City, State, Country, Zip, HomePhone, CellPhone, WorkPhone, Email,
		Password, Contact, DNNLogin, SubscriptionCancelled, TabModuleId, Comments, UDF, UDTB, UDTB2, UDTB3, FileUpload,
		CompanyName, PortalID)
	VALUES (pFirstName, pLastName, pAddress1, pAddress2, pCity, pState, pCountry, pZip, pHomePhone, pCellPhone, pWorkPhone,
		pEmail, pPassword, COALESCE(pContact, 0), pDNNLogin, COALESCE(pSubscriptionCancelled, 0),
		COALESCE(pTabModuleId, -1), pComments, pUDF, pUDTB, pUDTB2, pUDTB3, pFileUpload, pCompanyName,
		COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateCustomerImport(IN pCustomerID INT, IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200),
	IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pState VARCHAR(100), IN pCountry VARCHAR(100),
	IN pZip VARCHAR(20), IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50), IN pWorkPhone VARCHAR(50),
	IN pEmail VARCHAR(256), IN pPassword VARCHAR(256), IN pContact BOOLEAN, IN pDNNLogin VARCHAR(100),
	IN pSubscriptionCancelled BOOLEAN, IN pComments TEXT, IN pUDF TEXT, IN pUDTB TEXT, IN pUDTB2 TEXT,
	IN pUDTB3 TEXT, IN pFileUpload VARCHAR(256), IN pCompanyName VARCHAR(200))
BEGIN
	UPDATE Valvilio_RegCustomer SET FirstName = pFirstName, LastName = pLastName, Address1 = pAddress1, Address2 = pAddress2, City = pCity,
		State = pState, Country = pCountry, Zip = pZip, HomePhone = pHomePhone, CellPhone = pCellPhone,
		WorkPhone = pWorkPhone, Email = pEmail, Password = pPassword, Contact = COALESCE(pContact, 0),
		DNNLogin = pDNNLogin, SubscriptionCancelled = COALESCE(pSubscriptionCancelled, 0), Comments = pComments,
		UDF = pUDF, UDTB = pUDTB, UDTB2 = pUDTB2, UDTB3 = pUDTB3, FileUpload = pFileUpload, CompanyName = pCompanyName
	WHERE CustomerID = pCustomerID;
END$$

-- A customer added by an administrator (ManageCustomer).
CREATE OR REPLACE PROCEDURE Valvilio_RegAddCustomerAdmin(IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200),
	IN pCity VARCHAR(100), IN pCountry VARCHAR(100), IN pState VARCHAR(100), IN pZip VARCHAR(20),
	IN pWorkPhone VARCHAR(50), IN pHomePhone VARCHAR(50), IN pEmail VARCHAR(256), IN pDNNLogin VARCHAR(100),
	IN pContact BOOLEAN, IN pIPAddress VARCHAR(50), IN pUDF TEXT, IN pUDTB1 TEXT, IN pUDTB2 TEXT,
	IN pCompanyName VARCHAR(200), IN pPortalID INT, IN pUDDate DATETIME, IN pAnniversaryDate DATETIME)
BEGIN
	INSERT INTO Valvilio_RegCustomer (FirstName, LastName, Address1, Address2, City, Country, State, Zip, WorkPhone, HomePhone, Email, DNNLogin,
		Contact, IPAddress, UDF, UDTB1, UDTB2, CompanyName, PortalID, UDDate, AnniversaryDate)
	VALUES (pFirstName, pLastName, pAddress1, pAddress2, pCity, pCountry, pState, pZip, pWorkPhone, pHomePhone, pEmail,
		pDNNLogin, COALESCE(pContact, 0), pIPAddress, pUDF, pUDTB1, pUDTB2, pCompanyName, COALESCE(pPortalID, 0),
		pUDDate, pAnniversaryDate);
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateCustomerAdmin(IN pCustomerID INT, IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200),
	IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pCountry VARCHAR(100), IN pState VARCHAR(100),
	IN pZip VARCHAR(20), IN pHomePhone VARCHAR(50), IN pCellPhone VARCHAR(50), IN pWorkPhone VARCHAR(50),
	IN pEmail VARCHAR(256), IN pAccountNo VARCHAR(256), IN pMaskAccountNo VARCHAR(50), IN pABAExpire VARCHAR(256),
	IN pBillingAdress VARCHAR(200), IN pBillingZip VARCHAR(20), IN pDNNLogin VARCHAR(100),
	IN pDateCreated DATETIME, IN pContact BOOLEAN, IN pIPAddress VARCHAR(50), IN pUDF TEXT, IN pUDTB1 TEXT,
	IN pUDTB2 TEXT, IN pCompanyName VARCHAR(200), IN pAnniversaryDate DATETIME)
BEGIN
	UPDATE Valvilio_RegCustomer SET FirstName = pFirstName, LastName = pLastName, Address1 = pAddress1, Address2 = pAddress2, City = pCity,
		Country = pCountry, State = pState, Zip = pZip, HomePhone = pHomePhone, CellPhone = pCellPhone,
		WorkPhone = pWorkPhone, Email = pEmail, AccountNo = pAccountNo, MaskAccountNo = pMaskAccountNo,
		ABAExpire = pABAExpire, BillingAdress = pBillingAdress, BillingZip = pBillingZip, DNNLogin = pDNNLogin,
		DateCreated = COALESCE(pDateCreated, NOW()), Contact = COALESCE(pContact, 0), IPAddress = pIPAddress,
		UDF = pUDF, UDTB1 = pUDTB1, UDTB2 = pUDTB2, CompanyName = pCompanyName, AnniversaryDate = pAnniversaryDate
	WHERE CustomerID = pCustomerID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddCustomerAttribute(IN pCustomerID INT, IN pPayHistID INT, IN pName VARCHAR(200), IN pValue TEXT)
BEGIN
	INSERT INTO Valvilio_RegCustomerAttribute (CustomerID, PayHistID, Name, Value)
	VALUES (pCustomerID, COALESCE(pPayHistID, 0), pName, pValue);
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddShipTo(IN pCustomerID INT, IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200),
	IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pCountry VARCHAR(100), IN pState VARCHAR(100),
	IN pZip VARCHAR(20), IN pPrimaryPhone VARCHAR(50), IN pSecondaryPhone VARCHAR(50), IN pEmail VARCHAR(256),
	IN pDNNLogin VARCHAR(100), IN pDNNRole VARCHAR(100), IN pShipMethod VARCHAR(100), IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegShipTo (CustomerID, FirstName, LastName, Address1, Address2, City, Country, State, Zip, PrimaryPhone, SecondaryPhone,
		Email, DNNLogin, DNNRole, ShipMethod, PortalID)
	VALUES (COALESCE(pCustomerID, 0), pFirstName, pLastName, pAddress1, pAddress2, pCity, pCountry, pState, pZip,
		pPrimaryPhone, pSecondaryPhone, pEmail, pDNNLogin, pDNNRole, pShipMethod, COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateShipTo(IN pShipToID INT, IN pCustomerID INT, IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100),
	IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pCountry VARCHAR(100),
	IN pState VARCHAR(100), IN pZip VARCHAR(20), IN pPrimaryPhone VARCHAR(50), IN pSecondaryPhone VARCHAR(50),
	IN pEmail VARCHAR(256), IN pDNNLogin VARCHAR(100), IN pDNNRole VARCHAR(100), IN pShipMethod VARCHAR(100))
BEGIN
	UPDATE Valvilio_RegShipTo SET CustomerID = COALESCE(pCustomerID, 0), FirstName = pFirstName, LastName = pLastName, Address1 = pAddress1,
		Address2 = pAddress2, City = pCity, Country = pCountry, State = pState, Zip = pZip,
		PrimaryPhone = pPrimaryPhone, SecondaryPhone = pSecondaryPhone, Email = pEmail, DNNLogin = pDNNLogin,
		DNNRole = pDNNRole, ShipMethod = pShipMethod
	WHERE ShipToID = pShipToID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddWallet(IN pCustomerID INT, IN pBillingName VARCHAR(200), IN pAddress1 VARCHAR(200), IN pCity VARCHAR(100),
	IN pCountry VARCHAR(100), IN pState VARCHAR(100), IN pZip VARCHAR(20), IN pWalletName VARCHAR(100),
	IN pPayType VARCHAR(50), IN pAcctNo VARCHAR(256), IN pExpRoute VARCHAR(256), IN pDNNLogin VARCHAR(100),
	IN pDNNRole VARCHAR(100), IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegWallet (CustomerID, BillingName, Address1, City, Country, State, Zip, WalletName, PayType, AcctNo, ExpRoute, DNNLogin,
		DNNRole, PortalID)
	VALUES (COALESCE(pCustomerID, 0), pBillingName, pAddress1, pCity, pCountry, pState, pZip, pWalletName, pPayType,
		pAcctNo, pExpRoute, pDNNLogin, pDNNRole, COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateWallet(IN pID INT, IN pCustomerID INT, IN pBillingName VARCHAR(200), IN pAddress1 VARCHAR(200), IN pCity VARCHAR(100),
	IN pCountry VARCHAR(100), IN pState VARCHAR(100), IN pZip VARCHAR(20), IN pWalletName VARCHAR(100),
	IN pPayType VARCHAR(50), IN pAcctNo VARCHAR(256), IN pExpRoute VARCHAR(256), IN pDNNLogin VARCHAR(100),
	IN pDNNRole VARCHAR(100))
BEGIN
	UPDATE Valvilio_RegWallet SET CustomerID = COALESCE(pCustomerID, 0), BillingName = pBillingName, Address1 = pAddress1, City = pCity,
		Country = pCountry, State = pState, Zip = pZip, WalletName = pWalletName, PayType = pPayType, AcctNo = pAcctNo,
		ExpRoute = pExpRoute, DNNLogin = pDNNLogin, DNNRole = pDNNRole
	WHERE ID = pID;
END$$


DELIMITER ;
