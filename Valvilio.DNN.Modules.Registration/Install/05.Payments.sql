-- Registration (007): stored procedures of payment history, subscriptions and scheduled payments, and the one shared
-- with Billing Manager (001): RegListPayHistByFilter. Values come by position, in the order the data providers pass
-- them. Loaded at every start.

DELIMITER $$

-- Whether a gateway status reads as a successful payment ("APPROVED", "Approved", "Paid", "Success", "True").
CREATE OR REPLACE FUNCTION Valvilio_RegIsApproved(pStatus VARCHAR(100)) RETURNS BOOLEAN DETERMINISTIC
	RETURN UPPER(TRIM(COALESCE(pStatus, ''))) IN ('APPROVED', 'PAID', 'SUCCESS', 'TRUE', 'SUBSCRIPTION CREATED')$$

-- Whether a payment matches a list's filters: customer (0: any), pay status (-1, empty or "All": any; 1 succeeded,
-- 0 failed), pay date within the two dates, search text in the customer's name, e-mail or login, the product,
-- transaction id, invoice number or status.
CREATE OR REPLACE FUNCTION Valvilio_RegPayHistMatches(pPayHistID INT, pSearchText VARCHAR(200), pCustomerID INT, pPayStatus VARCHAR(10),
	pFromDate DATETIME, pToDate DATETIME) RETURNS BOOLEAN READS SQL DATA
	RETURN EXISTS (SELECT 1 FROM Valvilio_RegPaymentHistory ph LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID
		WHERE ph.PayHistID = pPayHistID
			AND (COALESCE(pCustomerID, 0) <= 0 OR ph.CustomerID = pCustomerID)
			AND (COALESCE(pPayStatus, '') IN ('', '-1', 'All') OR ph.Success = (pPayStatus = '1'))
			AND DATE(ph.PayDate) BETWEEN DATE(COALESCE(pFromDate, '1900-01-01')) AND DATE(COALESCE(pToDate, NOW()))
			AND (COALESCE(pSearchText, '') = '' OR CONCAT_WS(' ', c.FirstName, c.LastName, c.Email, c.DNNLogin, ph.ProductName,
				ph.TransID, ph.InvoiceNo, ph.Status, ph.PayHistID) LIKE CONCAT('%', pSearchText, '%')))$$

-- Payments of a portal by the filters above, one page, each with its OrderID (= PayHistID) and customer (007
-- ManageSubscription1, 001 ManagePayhist).
CREATE OR REPLACE PROCEDURE Valvilio_RegListPayHistByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100),
	IN pSortOrder VARCHAR(10), IN pSearchText VARCHAR(200), IN pCustomerID INT, IN pPayStatus INT, IN pFromDate DATETIME,
	IN pToDate DATETIME, IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	DROP TEMPORARY TABLE IF EXISTS tmpPage;
	CREATE TEMPORARY TABLE tmpPage AS
		SELECT ph.*, ph.PayHistID AS OrderID, c.FirstName, c.LastName, c.CompanyName, c.Email, c.DNNLogin
		FROM Valvilio_RegPaymentHistory ph LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID
		WHERE ph.PortalID = pPortalId AND Valvilio_RegPayHistMatches(ph.PayHistID, pSearchText, pCustomerID, pPayStatus, pFromDate, pToDate);
	CALL Valvilio_RegPage(pPageNum, pPageSize, pSortField, pSortOrder, 'PayHistID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetPayHistCountByFilter(IN pSearchText VARCHAR(200), IN pCustomerID INT, IN pPayStatus VARCHAR(10),
	IN pFromDate DATETIME, IN pToDate DATETIME, IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	SELECT COUNT(*) FROM Valvilio_RegPaymentHistory ph
	WHERE ph.PortalID = pPortalId AND Valvilio_RegPayHistMatches(ph.PayHistID, pSearchText, pCustomerID, pPayStatus, pFromDate, pToDate);
END$$

-- The payments of one gateway transaction or subscription id, latest first.
CREATE OR REPLACE PROCEDURE Valvilio_RegListPayHistByTransID(IN pTransID VARCHAR(100))
BEGIN
	SELECT ph.*, ph.PayHistID AS OrderID, c.FirstName, c.LastName FROM Valvilio_RegPaymentHistory ph
	LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID
	WHERE ph.TransID = pTransID ORDER BY ph.PayDate DESC, ph.PayHistID DESC;
END$$

-- The payments of an invoice number, those of one login when it is given.
CREATE OR REPLACE PROCEDURE Valvilio_RegListPayHistByInvoiceNo(IN pInvoiceNo VARCHAR(50), IN pDNNLogin VARCHAR(100))
BEGIN
	SELECT ph.*, ph.PayHistID AS OrderID, c.FirstName, c.LastName, c.DNNLogin FROM Valvilio_RegPaymentHistory ph
	LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID
	WHERE ph.InvoiceNo = pInvoiceNo AND (COALESCE(pDNNLogin, '') = '' OR c.DNNLogin = pDNNLogin)
	ORDER BY ph.PayDate, ph.PayHistID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetPaymentHistory(IN pPayHistID INT)
BEGIN
	SELECT ph.*, c.FirstName, c.LastName FROM Valvilio_RegPaymentHistory ph LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID
	WHERE ph.PayHistID = pPayHistID;
END$$

-- The first payment of a (Billing Manager) invoice, by the invoice's number.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetFirstPayHistByInvoiceID(IN pInvoiceID INT)
BEGIN
	SELECT ph.*, c.FirstName, c.LastName FROM Valvilio_RegPaymentHistory ph LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID
	WHERE ph.InvoiceNo = (SELECT InvoiceNo FROM Valvilio_BillMgrInvoice WHERE InvoiceID = pInvoiceID)
	ORDER BY ph.PayHistID LIMIT 1;
END$$

-- The subscription started by a payment of that invoice.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetSubscriptionByInvoiceID(IN pInvoiceID INT)
BEGIN
	SELECT s.* FROM Valvilio_RegSubscription s JOIN Valvilio_RegPaymentHistory ph ON ph.PayHistID = s.PayHistID
	WHERE ph.InvoiceNo = (SELECT InvoiceNo FROM Valvilio_BillMgrInvoice WHERE InvoiceID = pInvoiceID)
	ORDER BY s.SubscriptionID DESC LIMIT 1;
END$$

-- The scheduled payments due today, with what is left to pay on each invoice (its total less its successful payments).
CREATE OR REPLACE PROCEDURE Valvilio_RegListTodayScheduledPayments()
BEGIN
	SELECT sp.*, COALESCE(i.GrandTotal - (SELECT COALESCE(SUM(ph.Amount), 0) FROM Valvilio_RegPaymentHistory ph
		WHERE ph.InvoiceNo = COALESCE(i.InvoiceNo, sp.InvoiceNo) AND ph.Success = 1), sp.PaymentAmount) AS InvoiceBalance
	FROM Valvilio_RegScheduledPayment sp LEFT JOIN Valvilio_BillMgrInvoice i ON i.InvoiceID = sp.InvoiceID
	WHERE DATE(sp.PaymentDate) = CURDATE() ORDER BY sp.ScheduledPaymentID;
END$$

-- The latest payments of a login (My Account).
CREATE OR REPLACE PROCEDURE Valvilio_RegListCustPaymentsByLogin(IN pDNNLogin VARCHAR(100))
BEGIN
	SELECT ph.*, ph.PayHistID AS OrderID, c.FirstName, c.LastName FROM Valvilio_RegPaymentHistory ph
	JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID
	WHERE c.DNNLogin = pDNNLogin ORDER BY ph.PayDate DESC, ph.PayHistID DESC;
END$$

-- A payment goes with its attributes, uploaded files and tickets.
CREATE OR REPLACE PROCEDURE Valvilio_RegDeletePayHist(IN pPayHistID INT)
BEGIN
	DELETE FROM Valvilio_RegCustomerAttribute WHERE PayHistID = pPayHistID;
	DELETE FROM Valvilio_RegFileUploads WHERE PayHistID = pPayHistID;
	DELETE FROM Valvilio_RegTicket WHERE PayHistID = pPayHistID;
	DELETE FROM Valvilio_RegPaymentHistory WHERE PayHistID = pPayHistID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeletePayHistByInvoiceNo(IN pInvoiceNo VARCHAR(50))
BEGIN
	DELETE FROM Valvilio_RegPaymentHistory WHERE InvoiceNo = pInvoiceNo;
END$$

-- Custom fields as columns: one row per payment that has attributes, with the payment and one column per attribute
-- name of the portal (the payments export).
CREATE OR REPLACE PROCEDURE Valvilio_RegPivotCustomFields(IN pPortalId INT)
BEGIN
	SET @pivotColumns = NULL;
	SELECT GROUP_CONCAT(DISTINCT CONCAT('MAX(CASE WHEN a.Name = ', QUOTE(a.Name), ' THEN a.Value END) AS `', REPLACE(a.Name, '`', ''), '`')
		ORDER BY a.Name SEPARATOR ', ') INTO @pivotColumns
	FROM Valvilio_RegCustomerAttribute a JOIN Valvilio_RegPaymentHistory ph ON ph.PayHistID = a.PayHistID
	WHERE ph.PortalID = pPortalId AND COALESCE(a.Name, '') <> '';
	IF @pivotColumns IS NULL THEN
		SELECT PayHistID AS OrderID FROM Valvilio_RegPaymentHistory WHERE 1 = 0;
	ELSE
		SET @pivotSql = CONCAT('SELECT ph.PayHistID AS OrderID, ph.PayDate, c.FirstName, c.LastName, c.Email, ph.ProductName, ph.Amount, ',
			'ph.Status, ', @pivotColumns, ' FROM Valvilio_RegPaymentHistory ph JOIN Valvilio_RegCustomerAttribute a ON a.PayHistID = ph.PayHistID ',
			'LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = ph.CustomerID WHERE ph.PortalID = ? ',
			'GROUP BY ph.PayHistID, ph.PayDate, c.FirstName, c.LastName, c.Email, ph.ProductName, ph.Amount, ph.Status ORDER BY ph.PayHistID');
		SET @pivotPortal = pPortalId;
		PREPARE pivotStatement FROM @pivotSql;
		EXECUTE pivotStatement USING @pivotPortal;
		DEALLOCATE PREPARE pivotStatement;
	END IF;
END$$

-- Sales per day between the two dates (successful payments); the dashboard's chart reads OrderDate as text and TotalSales.
CREATE OR REPLACE PROCEDURE Valvilio_RegDailySalesReport(IN pPortalId INT, IN pFromDate DATETIME, IN pToDate DATETIME)
BEGIN
	SELECT DATE_FORMAT(DATE(PayDate), '%m/%d/%Y') AS OrderDate, COUNT(*) AS Orders, SUM(Quantity) AS Quantity, SUM(Amount) AS TotalSales
	FROM Valvilio_RegPaymentHistory
	WHERE PortalID = pPortalId AND Success = 1 AND DATE(PayDate) BETWEEN DATE(pFromDate) AND DATE(pToDate)
	GROUP BY DATE(PayDate) ORDER BY DATE(PayDate);
END$$

-- Sales per product between the two dates, best first (the dashboard's chart reads ModelName and TotalSales).
CREATE OR REPLACE PROCEDURE Valvilio_RegTotalSalesByProduct(IN pPortalId INT, IN pFromDate DATETIME, IN pToDate DATETIME)
BEGIN
	SELECT ProductName AS ModelName, SUM(Quantity) AS Quantity, SUM(Amount) AS TotalSales
	FROM Valvilio_RegPaymentHistory
	WHERE PortalID = pPortalId AND Success = 1 AND DATE(PayDate) BETWEEN DATE(pFromDate) AND DATE(pToDate)
	GROUP BY ProductName ORDER BY TotalSales DESC, ModelName;
END$$

-- Subscriptions as the lists show them: a subscription not cancelled has SQL Server's minimum date 1753-01-01 as its
-- CancelDate (the screens blank that date, take any date before 1999 for "not cancelled" and convert it without a null check).
CREATE OR REPLACE VIEW Valvilio_RegSubscriptionRows AS
	SELECT SubscriptionID, CustomerID, PayHistID, ProductName, CreateDate, COALESCE(CancelDate, CAST('1753-01-01' AS DATETIME)) AS CancelDate,
		SubStartDate, SubEndDate, TransID, GwCustID, DNNLogin, FirstName, LastName, Address1, Address2, City, State, Country, Zip, PortalID,
		CancelDate IS NOT NULL AS Cancelled
	FROM Valvilio_RegSubscription$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetSubscription(IN pSubscriptionID INT)
BEGIN
	SELECT * FROM Valvilio_RegSubscription WHERE SubscriptionID = pSubscriptionID;
END$$

-- The gateway subscription id (TransID) of a login's latest subscription that is not cancelled.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetCustomerSubscriptionID(IN pDNNLogin VARCHAR(100))
BEGIN
	SELECT TransID FROM Valvilio_RegSubscription WHERE DNNLogin = pDNNLogin AND CancelDate IS NULL
	ORDER BY SubscriptionID DESC LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetSubsciptionByPHID(IN pPayHistID INT)
BEGIN
	SELECT * FROM Valvilio_RegSubscriptionRows WHERE PayHistID = pPayHistID ORDER BY SubscriptionID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetSubscriptionByPayHistID(IN pPayHistID INT)
BEGIN
	SELECT * FROM Valvilio_RegSubscription WHERE PayHistID = pPayHistID ORDER BY SubscriptionID DESC LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListSubscription()
BEGIN
	SELECT * FROM Valvilio_RegSubscription ORDER BY SubscriptionID;
END$$

-- The subscriptions still running (not cancelled, not ended), with their customer and first payment.
CREATE OR REPLACE PROCEDURE Valvilio_RegListManageSub()
BEGIN
	SELECT s.*, c.Email, c.CompanyName, ph.Amount, ph.PayDate FROM Valvilio_RegSubscriptionRows s
	LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = s.CustomerID
	LEFT JOIN Valvilio_RegPaymentHistory ph ON ph.PayHistID = s.PayHistID
	WHERE NOT s.Cancelled AND (s.SubEndDate IS NULL OR s.SubEndDate < '1901-01-01' OR s.SubEndDate >= NOW())
	ORDER BY s.SubscriptionID DESC;
END$$

-- Whether a subscription matches a list's filter ("ALL" or empty: every one; else more search text) and search text.
CREATE OR REPLACE FUNCTION Valvilio_RegSubscriptionMatches(pSearch VARCHAR(200), pFirstName VARCHAR(100), pLastName VARCHAR(100),
	pDNNLogin VARCHAR(100), pProductName VARCHAR(500), pTransID VARCHAR(100)) RETURNS BOOLEAN DETERMINISTIC
	RETURN COALESCE(pSearch, '') IN ('', 'ALL')
		OR CONCAT_WS(' ', pFirstName, pLastName, pDNNLogin, pProductName, pTransID) LIKE CONCAT('%', pSearch, '%')$$

-- The subscribers (subscriptions still running) by filter and search text, one page.
CREATE OR REPLACE PROCEDURE Valvilio_RegListSubscribersByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100),
	IN pSortOrder VARCHAR(10), IN pFilter VARCHAR(200), IN pSearchText VARCHAR(200))
BEGIN
	DROP TEMPORARY TABLE IF EXISTS tmpPage;
	CREATE TEMPORARY TABLE tmpPage AS
		SELECT s.*, c.Email FROM Valvilio_RegSubscriptionRows s LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = s.CustomerID
		WHERE NOT s.Cancelled AND (s.SubEndDate IS NULL OR s.SubEndDate < '1901-01-01' OR s.SubEndDate >= NOW())
			AND Valvilio_RegSubscriptionMatches(pFilter, s.FirstName, s.LastName, s.DNNLogin, s.ProductName, s.TransID)
			AND Valvilio_RegSubscriptionMatches(pSearchText, s.FirstName, s.LastName, s.DNNLogin, s.ProductName, s.TransID);
	CALL Valvilio_RegPage(pPageNum, pPageSize, pSortField, pSortOrder, 'SubscriptionID');
END$$

-- Every subscription of a portal (of one customer when pCustomerID > 0), cancelled ones too, one page, with the
-- amount, date, product and pay type of the payment that started it (007 ViewSubscriptionHistory, 008 My Account).
CREATE OR REPLACE PROCEDURE Valvilio_RegListSubscriptionHistoryByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100),
	IN pSortOrder VARCHAR(10), IN pFilter VARCHAR(200), IN pSearchText VARCHAR(200), IN pCustomerID INT, IN pTabModuleId INT,
	IN pPortalId INT)
BEGIN
	DROP TEMPORARY TABLE IF EXISTS tmpPage;
	CREATE TEMPORARY TABLE tmpPage AS
		SELECT s.*, c.Email, ph.Amount, ph.PayDate, ph.ProductID, ph.PayType FROM Valvilio_RegSubscriptionRows s
		LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = s.CustomerID
		LEFT JOIN Valvilio_RegPaymentHistory ph ON ph.PayHistID = s.PayHistID
		WHERE s.PortalID = pPortalId AND (COALESCE(pCustomerID, 0) <= 0 OR s.CustomerID = pCustomerID)
			AND Valvilio_RegSubscriptionMatches(pFilter, s.FirstName, s.LastName, s.DNNLogin, s.ProductName, s.TransID)
			AND Valvilio_RegSubscriptionMatches(pSearchText, s.FirstName, s.LastName, s.DNNLogin, s.ProductName, s.TransID);
	CALL Valvilio_RegPage(pPageNum, pPageSize, pSortField, pSortOrder, 'SubscriptionID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListSubscriptionsByUserName(IN pDNNLogin VARCHAR(100))
BEGIN
	SELECT s.*, ph.Amount, ph.PayDate, ph.ProductID, ph.PayType FROM Valvilio_RegSubscriptionRows s
	LEFT JOIN Valvilio_RegPaymentHistory ph ON ph.PayHistID = s.PayHistID
	WHERE s.DNNLogin = pDNNLogin ORDER BY s.SubscriptionID DESC;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateSubEndDate(IN pSubscriptionID INT, IN pSubEndDate DATETIME)
BEGIN
	UPDATE Valvilio_RegSubscription SET SubEndDate = pSubEndDate WHERE SubscriptionID = pSubscriptionID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteSubscription(IN pSubscriptionID INT)
BEGIN
	DELETE FROM Valvilio_RegSubscription WHERE SubscriptionID = pSubscriptionID;
END$$

-- Renews subscription pSubscriptionTypeId of a customer: running again (not cancelled) until pNewDate (none: open).
CREATE OR REPLACE PROCEDURE Registration_RenewSubscription(IN pCustomerId INT, IN pSubscriptionTypeId INT, IN pNewDate DATETIME)
BEGIN
	UPDATE Valvilio_RegSubscription SET CancelDate = NULL, SubEndDate = pNewDate
	WHERE CustomerID = pCustomerId AND SubscriptionID = pSubscriptionTypeId;
END$$

-- Undoes what a failed sign-up left of a customer: its payments that did not succeed and the subscriptions they
-- started; pType 1 also the customer when no successful payment of it is left. Returns the number of rows removed.
CREATE OR REPLACE PROCEDURE Registration_Rollback(IN pCustomerId INT, IN pType INT)
BEGIN
	DECLARE vRemoved INT DEFAULT 0;
	DELETE s FROM Valvilio_RegSubscription s JOIN Valvilio_RegPaymentHistory ph ON ph.PayHistID = s.PayHistID
	WHERE ph.CustomerID = pCustomerId AND ph.Success = 0;
	SET vRemoved = ROW_COUNT();
	DELETE FROM Valvilio_RegPaymentHistory WHERE CustomerID = pCustomerId AND Success = 0;
	SET vRemoved = vRemoved + ROW_COUNT();
	IF pType = 1 AND NOT EXISTS (SELECT 1 FROM Valvilio_RegPaymentHistory WHERE CustomerID = pCustomerId) THEN
		DELETE FROM Valvilio_RegCustomer WHERE CustomerID = pCustomerId;
		SET vRemoved = vRemoved + ROW_COUNT();
	END IF;
	SELECT vRemoved;
END$$

-- A payment of the checkout, now; Success follows its status, the portal its customer. Returns the new PayHistID.
CREATE OR REPLACE PROCEDURE Valvilio_RegAddPaymentHistory(IN pCustomerID INT, IN pProductName VARCHAR(500), IN pPayType VARCHAR(50), IN pAmount DECIMAL(19,4),
	IN pQuantity INT, IN pAcctNo VARCHAR(256), IN pExpRoute VARCHAR(256), IN pTransID VARCHAR(100),
	IN pBillingAddress VARCHAR(200), IN pBillingZip VARCHAR(20), IN pNotes TEXT, IN pStatus VARCHAR(100),
	IN pAuthCode VARCHAR(100), IN pInvoiceNo VARCHAR(50), IN pCoupon VARCHAR(100))
BEGIN
	INSERT INTO Valvilio_RegPaymentHistory (CustomerID, ProductName, PayType, Amount, Quantity, AcctNo, ExpRoute, TransID, BillingAddress, BillingZip,
		Notes, Status, AuthCode, InvoiceNo, Coupon, Success, PortalID)
	VALUES (COALESCE(pCustomerID, 0), pProductName, pPayType, COALESCE(pAmount, 0), COALESCE(pQuantity, 1), pAcctNo,
		pExpRoute, pTransID, pBillingAddress, pBillingZip, pNotes, pStatus, pAuthCode, pInvoiceNo, pCoupon,
		Valvilio_RegIsApproved(pStatus),
		(SELECT COALESCE(MAX(PortalID), 0) FROM Valvilio_RegCustomer WHERE CustomerID = pCustomerID));
	SELECT LAST_INSERT_ID();
END$$

-- A payment read from an import file.
CREATE OR REPLACE PROCEDURE Valvilio_RegAddPaymentHistoryImport(IN pCustomerID INT, IN pProductName VARCHAR(500), IN pPayType VARCHAR(50), IN pAmount DECIMAL(19,4),
	IN pQuantity INT, IN pAcctNo VARCHAR(256), IN pExpRoute VARCHAR(256), IN pTransID VARCHAR(100),
	IN pBillingName VARCHAR(200), IN pBillingAddress VARCHAR(200), IN pBillingCity VARCHAR(100),
	IN pBillingState VARCHAR(100), IN pBillingCountry VARCHAR(100), IN pBillingZip VARCHAR(20), IN pNotes TEXT,
	IN pStatus VARCHAR(100), IN pAuthCode VARCHAR(100), IN pInvoiceNo VARCHAR(50), IN pCoupon VARCHAR(100),
	IN pProductID INT)
BEGIN
	INSERT INTO Valvilio_RegPaymentHistory (CustomerID, ProductName, PayType, Amount, Quantity, AcctNo, ExpRoute, TransID, BillingName, BillingAddress,
		BillingCity, BillingState, BillingCountry, BillingZip, Notes, Status, AuthCode, InvoiceNo, Coupon, ProductID,
		Success, PortalID)
	VALUES (COALESCE(pCustomerID, 0), pProductName, pPayType, COALESCE(pAmount, 0), COALESCE(pQuantity, 1), pAcctNo,
		pExpRoute, pTransID, pBillingName, pBillingAddress, pBillingCity, pBillingState, pBillingCountry, pBillingZip,
		pNotes, pStatus, pAuthCode, pInvoiceNo, pCoupon, COALESCE(pProductID, 0), Valvilio_RegIsApproved(pStatus),
		(SELECT COALESCE(MAX(PortalID), 0) FROM Valvilio_RegCustomer WHERE CustomerID = pCustomerID));
	SELECT LAST_INSERT_ID();
END$$

-- A payment entered by an administrator or a scheduled charge.
CREATE OR REPLACE PROCEDURE Valvilio_RegAddPayHistAdmin(IN pCustomerID INT, IN pProductID INT, IN pProductName VARCHAR(500), IN pPayType VARCHAR(50),
	IN pTransType VARCHAR(50), IN pPayDate DATETIME, IN pAmount DECIMAL(19,4), IN pQuantity INT,
	IN pAcctNo VARCHAR(256), IN pMaskAcctNo VARCHAR(50), IN pExpRoute VARCHAR(256), IN pTransID VARCHAR(100),
	IN pBillingName VARCHAR(200), IN pBillingAddress VARCHAR(200), IN pBillingCity VARCHAR(100),
	IN pBillingState VARCHAR(100), IN pBillingZip VARCHAR(20), IN pBillingCountry VARCHAR(100),
	IN pCoupon VARCHAR(100), IN pNotes TEXT, IN pStatus VARCHAR(100), IN pInvoiceNo VARCHAR(50),
	IN pAuthCode VARCHAR(100), IN pCreditCategoryID INT, IN pIsAutoDraft BOOLEAN, IN pCheckNumber VARCHAR(50),
	IN pWSStatus INT, IN pSuccess BOOLEAN, IN pPONumber VARCHAR(50), IN pClearDate DATETIME, IN pAdminNotes TEXT,
	IN pIPAddress VARCHAR(50), IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegPaymentHistory (CustomerID, ProductID, ProductName, PayType, TransType, PayDate, Amount, Quantity, AcctNo, MaskAcctNo,
		ExpRoute, TransID, BillingName, BillingAddress, BillingCity, BillingState, BillingZip, BillingCountry, Coupon,
		Notes, Status, InvoiceNo, AuthCode, CreditCategoryID, IsAutoDraft, CheckNumber, WSStatus, Success, PONumber,
		ClearDate, AdminNotes, IPAddress, PortalID)
	VALUES (COALESCE(pCustomerID, 0), COALESCE(pProductID, 0), pProductName, pPayType, pTransType,
		COALESCE(pPayDate, NOW()), COALESCE(pAmount, 0), COALESCE(pQuantity, 1), pAcctNo, pMaskAcctNo, pExpRoute,
		pTransID, pBillingName, pBillingAddress, pBillingCity, pBillingState, pBillingZip, pBillingCountry, pCoupon,
		pNotes, pStatus, pInvoiceNo, pAuthCode, COALESCE(pCreditCategoryID, 0), COALESCE(pIsAutoDraft, 0),
		pCheckNumber, COALESCE(pWSStatus, 0), COALESCE(pSuccess, 0), pPONumber, pClearDate, pAdminNotes, pIPAddress,
		COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdatePaymentHistory(IN pPayHistID INT, IN pCustomerID INT, IN pProductID INT, IN pProductName VARCHAR(500),
	IN pPayType VARCHAR(50), IN pAmount DECIMAL(19,4), IN pQuantity INT, IN pAcctNo VARCHAR(256),
	IN pExpRoute VARCHAR(256), IN pTransID VARCHAR(100), IN pSuccess BOOLEAN, IN pBillingAddress VARCHAR(200),
	IN pBillingZip VARCHAR(20), IN pBillingName VARCHAR(200), IN pBillingCity VARCHAR(100),
	IN pBillingCountry VARCHAR(100), IN pBillingState VARCHAR(100), IN pNotes TEXT, IN pStatus VARCHAR(100),
	IN pAuthCode VARCHAR(100), IN pInvoiceNo VARCHAR(50), IN pCoupon VARCHAR(100), IN pMaskAcctNo VARCHAR(50))
BEGIN
	UPDATE Valvilio_RegPaymentHistory SET CustomerID = COALESCE(pCustomerID, 0), ProductID = COALESCE(pProductID, 0), ProductName = pProductName,
		PayType = pPayType, Amount = COALESCE(pAmount, 0), Quantity = COALESCE(pQuantity, 1), AcctNo = pAcctNo,
		ExpRoute = pExpRoute, TransID = pTransID, Success = COALESCE(pSuccess, 0), BillingAddress = pBillingAddress,
		BillingZip = pBillingZip, BillingName = pBillingName, BillingCity = pBillingCity,
		BillingCountry = pBillingCountry, BillingState = pBillingState, Notes = pNotes, Status = pStatus,
		AuthCode = pAuthCode, InvoiceNo = pInvoiceNo, Coupon = pCoupon, MaskAcctNo = pMaskAcctNo
	WHERE PayHistID = pPayHistID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddSubscription(IN pCustomerID INT, IN pPayHistID INT, IN pProductName VARCHAR(500), IN pCreateDate DATETIME,
	IN pCancelDate DATETIME, IN pSubStartDate DATETIME, IN pSubEndDate DATETIME, IN pTransID VARCHAR(100),
	IN pGwCustID VARCHAR(100), IN pDNNLogin VARCHAR(100), IN pFirstName VARCHAR(100), IN pLastName VARCHAR(100),
	IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100), IN pState VARCHAR(100),
	IN pCountry VARCHAR(100), IN pZip VARCHAR(20), IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegSubscription (CustomerID, PayHistID, ProductName, CreateDate, CancelDate, SubStartDate, SubEndDate, TransID, GwCustID,
		DNNLogin, FirstName, LastName, Address1, Address2, City, State, Country, Zip, PortalID)
	VALUES (COALESCE(pCustomerID, 0), COALESCE(pPayHistID, 0), pProductName, COALESCE(pCreateDate, NOW()), pCancelDate,
		pSubStartDate, pSubEndDate, pTransID, pGwCustID, pDNNLogin, pFirstName, pLastName, pAddress1, pAddress2, pCity,
		pState, pCountry, pZip, COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateSubscription(IN pSubscriptionID INT, IN pCustomerID INT, IN pPayHistID INT, IN pProductName VARCHAR(500),
	IN pCreateDate DATETIME, IN pCancelDate DATETIME, IN pSubStartDate DATETIME, IN pSubEndDate DATETIME,
	IN pTransID VARCHAR(100), IN pGwCustID VARCHAR(100), IN pDNNLogin VARCHAR(100), IN pFirstName VARCHAR(100),
	IN pLastName VARCHAR(100), IN pAddress1 VARCHAR(200), IN pAddress2 VARCHAR(200), IN pCity VARCHAR(100),
	IN pState VARCHAR(100), IN pCountry VARCHAR(100), IN pZip VARCHAR(20), IN pPortalID INT)
BEGIN
	UPDATE Valvilio_RegSubscription SET CustomerID = COALESCE(pCustomerID, 0), PayHistID = COALESCE(pPayHistID, 0), ProductName = pProductName,
		CreateDate = COALESCE(pCreateDate, NOW()), CancelDate = pCancelDate, SubStartDate = pSubStartDate,
		SubEndDate = pSubEndDate, TransID = pTransID, GwCustID = pGwCustID, DNNLogin = pDNNLogin,
		FirstName = pFirstName, LastName = pLastName, Address1 = pAddress1, Address2 = pAddress2, City = pCity,
		State = pState, Country = pCountry, Zip = pZip, PortalID = COALESCE(pPortalID, 0)
	WHERE SubscriptionID = pSubscriptionID;
END$$


DELIMITER ;
