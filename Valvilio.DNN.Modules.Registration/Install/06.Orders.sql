-- Registration (007): stored procedures of coupons, support tickets, uploaded files, the Authorize.Net silent post log,
-- deposit and withdrawal transactions, membership cards (serial numbers), new members and clubs.
-- Values come by position, in the order SqlDataProvider passes them. Loaded at every start.

DELIMITER $$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetCoupons(IN pCouponID INT)
BEGIN
	SELECT * FROM Valvilio_RegCoupons WHERE CouponID = pCouponID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetCouponsByCode(IN pCouponCode VARCHAR(50))
BEGIN
	SELECT * FROM Valvilio_RegCoupons WHERE CouponCode = pCouponCode ORDER BY CouponID DESC LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListCoupons()
BEGIN
	SELECT * FROM Valvilio_RegCoupons ORDER BY CouponCode;
END$$

-- Coupons whose code or name holds pFilter ("ALL" or empty: every one), one page.
CREATE OR REPLACE PROCEDURE Valvilio_RegCouponsByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100), IN pSortOrder VARCHAR(10),
	IN pFilter VARCHAR(200))
BEGIN
	DROP TEMPORARY TABLE IF EXISTS tmpPage;
	CREATE TEMPORARY TABLE tmpPage AS
		SELECT * FROM Valvilio_RegCoupons
		WHERE COALESCE(pFilter, '') IN ('', 'ALL') OR CONCAT_WS(' ', CouponCode, CouponName) LIKE CONCAT('%', pFilter, '%');
	CALL Valvilio_RegPage(pPageNum, pPageSize, pSortField, pSortOrder, 'CouponID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteCoupons(IN pCouponID INT)
BEGIN
	DELETE FROM Valvilio_RegCoupons WHERE CouponID = pCouponID;
END$$

-- How many successful payments of the portal used the coupon.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetCouponUsage(IN pCouponCode VARCHAR(50), IN pPortalID INT)
BEGIN
	SELECT COUNT(*) FROM Valvilio_RegPaymentHistory WHERE Coupon = pCouponCode AND PortalID = pPortalID AND Success = 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteTicket(IN pID INT)
BEGIN
	DELETE FROM Valvilio_RegTicket WHERE ID = pID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetTicketByID(IN pID INT)
BEGIN
	SELECT * FROM Valvilio_RegTicket WHERE ID = pID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListTicketsByPayment(IN pPayHistID INT, IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_RegTicket WHERE PayHistID = pPayHistID AND PortalID = pPortalID ORDER BY ID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListTicketsByInvoice(IN pInvoiceNo VARCHAR(50), IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_RegTicket WHERE InvoiceNo = pInvoiceNo AND PortalID = pPortalID ORDER BY ID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListFileUpload(IN pPayHistID INT)
BEGIN
	SELECT * FROM Valvilio_RegFileUploads WHERE PayHistID = pPayHistID ORDER BY ID;
END$$

-- Transactions (deposits and withdrawals), one row per line, with the customer, type, product and category that the
-- transaction grids show and filter on.
CREATE OR REPLACE VIEW Valvilio_RegTransactionLines AS
	SELECT h.TranHeaderID, d.TranDetailID, h.TransDate, h.CustomerID, c.FirstName, c.LastName, c.CompanyName, c.DNNLogin,
		h.TranTypeID, t.TranType, d.CategoryID, cat.CategoryName, d.ProductID,
		COALESCE(NULLIF(d.OtherProductName, ''), p.ProductName) AS ProductName, d.OtherProductName, d.Quantity, d.Amount,
		d.Quantity * d.Amount AS ExtendedPrice, h.Status, h.Notes, d.Notes AS DetailNotes, h.PortalID
	FROM Valvilio_RegTranHeader h JOIN Valvilio_RegTranDetail d ON d.TranHeaderID = h.TranHeaderID
	LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = h.CustomerID
	LEFT JOIN Valvilio_RegTranType t ON t.TranTypeID = h.TranTypeID
	LEFT JOIN Valvilio_RegProducts p ON p.ProductID = d.ProductID
	LEFT JOIN Valvilio_RegCategory cat ON cat.CategoryID = d.CategoryID$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListTransactions(IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegTransactionLines WHERE PortalID = pPortalId ORDER BY TransDate DESC, TranDetailID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListTransactionsByTHID(IN pTranHeaderID INT)
BEGIN
	SELECT * FROM Valvilio_RegTransactionLines WHERE TranHeaderID = pTranHeaderID ORDER BY TranDetailID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListTransactionsByLogin(IN pDNNLogin VARCHAR(100))
BEGIN
	SELECT * FROM Valvilio_RegTransactionLines WHERE DNNLogin = pDNNLogin ORDER BY TransDate DESC, TranDetailID;
END$$

-- A login's inventory: one row per transaction (TranHeaderID, TransDate), then one column per category named as the
-- category, holding the transaction's value in it (quantity x amount; withdrawals, type 2, count negative).
CREATE OR REPLACE PROCEDURE Valvilio_RegPivotTransactionsByLogin(IN pDNNLogin VARCHAR(100))
BEGIN
	SET @pivotColumns = NULL;
	SELECT GROUP_CONCAT(DISTINCT CONCAT('SUM(CASE WHEN CategoryID = ', CategoryID, ' THEN ExtendedPrice * IF(TranTypeID = 2, -1, 1) END) AS `',
		REPLACE(COALESCE(CategoryName, CONCAT('Category ', CategoryID)), '`', ''), '`') ORDER BY CategoryName SEPARATOR ', ') INTO @pivotColumns
	FROM Valvilio_RegTransactionLines WHERE DNNLogin = pDNNLogin;
	SET @pivotSql = CONCAT('SELECT TranHeaderID, MAX(TransDate) AS TransDate', COALESCE(CONCAT(', ', @pivotColumns), ''),
		' FROM Valvilio_RegTransactionLines WHERE DNNLogin = ? GROUP BY TranHeaderID ORDER BY TranHeaderID DESC');
	SET @pivotLogin = pDNNLogin;
	PREPARE pivotStatement FROM @pivotSql;
	EXECUTE pivotStatement USING @pivotLogin;
	DEALLOCATE PREPARE pivotStatement;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetTranDetail(IN pTranDetailID INT)
BEGIN
	SELECT * FROM Valvilio_RegTranDetail WHERE TranDetailID = pTranDetailID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteTranDetail(IN pTranDetailID INT)
BEGIN
	DELETE FROM Valvilio_RegTranDetail WHERE TranDetailID = pTranDetailID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetTranHeader(IN pTranHeaderID INT)
BEGIN
	SELECT * FROM Valvilio_RegTranHeader WHERE TranHeaderID = pTranHeaderID;
END$$

-- A transaction goes with its lines.
CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteTranHeader(IN pTranHeaderID INT)
BEGIN
	DELETE FROM Valvilio_RegTranDetail WHERE TranHeaderID = pTranHeaderID;
	DELETE FROM Valvilio_RegTranHeader WHERE TranHeaderID = pTranHeaderID;
END$$

-- The value (quantity x amount) of a portal's transactions per category, withdrawals (type 2) negative.
CREATE OR REPLACE PROCEDURE Valvilio_RegTranTotalAmountByCat(IN pPortalId INT)
BEGIN
	SELECT CategoryID, CategoryName, SUM(ExtendedPrice * IF(TranTypeID = 2, -1, 1)) AS TotalAmount
	FROM Valvilio_RegTransactionLines WHERE PortalID = pPortalId GROUP BY CategoryID, CategoryName ORDER BY CategoryName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListTranType(IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegTranType WHERE PortalID = pPortalId ORDER BY TranTypeID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetTranTypeByName(IN pTranType VARCHAR(100), IN pPortalID INT)
BEGIN
	SELECT * FROM Valvilio_RegTranType WHERE TranType = pTranType AND PortalID = pPortalID;
END$$

-- New members: customers of a portal who signed up between the two dates (of one customer when pCustomerID > 0), by
-- search text, one page, with whether they are approved.
CREATE OR REPLACE PROCEDURE Valvilio_RegListNewMemberByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100),
	IN pSortOrder VARCHAR(10), IN pSearchText VARCHAR(200), IN pCustomerID INT, IN pFromDate DATETIME, IN pToDate DATETIME,
	IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	DROP TEMPORARY TABLE IF EXISTS tmpPage;
	CREATE TEMPORARY TABLE tmpPage AS
		SELECT c.*, CONCAT_WS(' ', c.FirstName, c.LastName) AS CustomerName FROM Valvilio_RegCustomer c
		WHERE c.PortalID = pPortalId AND (COALESCE(pCustomerID, 0) <= 0 OR c.CustomerID = pCustomerID)
			AND DATE(c.DateCreated) BETWEEN DATE(COALESCE(pFromDate, '1900-01-01')) AND DATE(COALESCE(pToDate, NOW()))
			AND Valvilio_RegCustomerMatches(pSearchText, c.FirstName, c.LastName, c.CompanyName, c.Email, c.DNNLogin);
	CALL Valvilio_RegPage(pPageNum, pPageSize, pSortField, pSortOrder, 'CustomerID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetNewMemberCountByFilter(IN pSearchText VARCHAR(200), IN pCustomerID INT, IN pFromDate DATETIME,
	IN pToDate DATETIME, IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	SELECT COUNT(*) FROM Valvilio_RegCustomer c
	WHERE c.PortalID = pPortalId AND (COALESCE(pCustomerID, 0) <= 0 OR c.CustomerID = pCustomerID)
		AND DATE(c.DateCreated) BETWEEN DATE(COALESCE(pFromDate, '1900-01-01')) AND DATE(COALESCE(pToDate, NOW()))
		AND Valvilio_RegCustomerMatches(pSearchText, c.FirstName, c.LastName, c.CompanyName, c.Email, c.DNNLogin);
END$$

-- The members of a portal still waiting for approval.
CREATE OR REPLACE PROCEDURE Valvilio_RegListNewMembers(IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegCustomer WHERE PortalID = pPortalId AND Approved = 0 ORDER BY DateCreated DESC, CustomerID DESC;
END$$

-- Membership cards with their holders.
CREATE OR REPLACE VIEW Valvilio_RegSerialNumberHolders AS
	SELECT s.*, c.FirstName, c.LastName, c.Email, c.DNNLogin, c.PortalID
	FROM Valvilio_RegSerialNumber s LEFT JOIN Valvilio_RegCustomer c ON c.CustomerID = s.CustomerID$$

-- The cards handed to new members, assigned between the two dates, by search text, one page.
CREATE OR REPLACE PROCEDURE Valvilio_RegListNewMemberSNByFilter(IN pPageNum INT, IN pPageSize INT, IN pSortField VARCHAR(100),
	IN pSortOrder VARCHAR(10), IN pSearchText VARCHAR(200), IN pCustomerID INT, IN pFromDate DATETIME, IN pToDate DATETIME,
	IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	DROP TEMPORARY TABLE IF EXISTS tmpPage;
	CREATE TEMPORARY TABLE tmpPage AS
		SELECT * FROM Valvilio_RegSerialNumberHolders
		WHERE PortalID = pPortalId AND NewMember = 1 AND (COALESCE(pCustomerID, 0) <= 0 OR CustomerID = pCustomerID)
			AND DATE(COALESCE(DateAssigned, OccurDate)) BETWEEN DATE(COALESCE(pFromDate, '1900-01-01')) AND DATE(COALESCE(pToDate, NOW()))
			AND (COALESCE(pSearchText, '') = '' OR CONCAT_WS(' ', SerialNumber, FirstName, LastName, Email, DNNLogin) LIKE CONCAT('%', pSearchText, '%'));
	CALL Valvilio_RegPage(pPageNum, pPageSize, pSortField, pSortOrder, 'SerialNumberID');
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetNewMemberSNCountByFilter(IN pSearchText VARCHAR(200), IN pCustomerID INT, IN pFromDate DATETIME,
	IN pToDate DATETIME, IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	SELECT COUNT(*) FROM Valvilio_RegSerialNumberHolders
	WHERE PortalID = pPortalId AND NewMember = 1 AND (COALESCE(pCustomerID, 0) <= 0 OR CustomerID = pCustomerID)
		AND DATE(COALESCE(DateAssigned, OccurDate)) BETWEEN DATE(COALESCE(pFromDate, '1900-01-01')) AND DATE(COALESCE(pToDate, NOW()))
		AND (COALESCE(pSearchText, '') = '' OR CONCAT_WS(' ', SerialNumber, FirstName, LastName, Email, DNNLogin) LIKE CONCAT('%', pSearchText, '%'));
END$$

-- The cards of a portal's members that are due for a recharge: their next date has come and they have not expired.
CREATE OR REPLACE PROCEDURE Valvilio_RegListSerialNumbersToReset(IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegSerialNumberHolders
	WHERE PortalID = pPortalId AND CustomerID > 0 AND OccurDate <= NOW() AND ExpirationDate >= CURDATE()
	ORDER BY SerialNumberID;
END$$

-- One card to recharge now, as an administrator asks.
CREATE OR REPLACE PROCEDURE Valvilio_RegListSerialNumbersToResetAdmin(IN pSerialNumberID INT)
BEGIN
	SELECT * FROM Valvilio_RegSerialNumberHolders WHERE SerialNumberID = pSerialNumberID AND ExpirationDate IS NOT NULL;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListNewMembersSN(IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegSerialNumberHolders WHERE PortalID = pPortalId AND NewMember = 1 ORDER BY SerialNumberID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListCustomerSN(IN pCustomerID INT)
BEGIN
	SELECT * FROM Valvilio_RegSerialNumberHolders WHERE CustomerID = pCustomerID ORDER BY SerialNumberID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetCustomerSerialNumber(IN pDNNLogin VARCHAR(100))
BEGIN
	SELECT * FROM Valvilio_RegSerialNumberHolders WHERE DNNLogin = pDNNLogin ORDER BY SerialNumberID;
END$$

-- The next approved card that no one holds yet.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetSerialNumber()
BEGIN
	SELECT * FROM Valvilio_RegSerialNumber WHERE CustomerID = 0 AND Status = 'Approved' ORDER BY SerialNumberID LIMIT 1;
END$$

-- The next card added and not approved yet.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetOpenSerialNumber()
BEGIN
	SELECT * FROM Valvilio_RegSerialNumber WHERE CustomerID = 0 AND Status = 'Open' ORDER BY SerialNumberID LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddSerialNumber(IN pSerialNumber VARCHAR(100))
BEGIN
	INSERT INTO Valvilio_RegSerialNumber (SerialNumber, Status) VALUES (pSerialNumber, 'Open');
	SELECT LAST_INSERT_ID();
END$$

-- A card as its holder has it; the date it was handed over is kept from the first time it had a holder.
CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateSerialNumber(IN pSerialNumberID INT, IN pSerialNumber VARCHAR(100), IN pStatus VARCHAR(50),
	IN pCustomerID INT, IN pOccurDate DATETIME, IN pNewMember BOOLEAN, IN pVisits INT, IN pExpirationDate DATETIME)
BEGIN
	UPDATE Valvilio_RegSerialNumber SET SerialNumber = COALESCE(pSerialNumber, SerialNumber), Status = pStatus,
		DateAssigned = IF(COALESCE(pCustomerID, 0) > 0, COALESCE(DateAssigned, NOW()), NULL), CustomerID = COALESCE(pCustomerID, 0),
		OccurDate = pOccurDate, NewMember = COALESCE(pNewMember, 0), Visits = COALESCE(pVisits, 0), ExpirationDate = pExpirationDate
	WHERE SerialNumberID = pSerialNumberID;
END$$

-- After a recharge: the card's next date, and it is no longer a new member's.
CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateSerialNumberMonthEnd(IN pSerialNumberID INT, IN pOccurDate DATETIME, IN pNewMember BOOLEAN)
BEGIN
	UPDATE Valvilio_RegSerialNumber SET OccurDate = pOccurDate, NewMember = COALESCE(pNewMember, 0) WHERE SerialNumberID = pSerialNumberID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteSerialNumber(IN pSerialNumberID INT)
BEGIN
	DELETE FROM Valvilio_RegSerialNumber WHERE SerialNumberID = pSerialNumberID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegApproveSerialNumber(IN pSerialNumberID INT)
BEGIN
	UPDATE Valvilio_RegSerialNumber SET Status = 'Approved' WHERE SerialNumberID = pSerialNumberID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetClubByClubCode(IN pClubCode VARCHAR(50))
BEGIN
	SELECT * FROM Valvilio_RegClub WHERE ClubCode = pClubCode ORDER BY ClubID DESC LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddCoupons(IN pCouponCode VARCHAR(50), IN pCouponName VARCHAR(200), IN pCouponAmount DOUBLE,
	IN pCreatedByUser VARCHAR(100), IN pCreatedDate DATETIME, IN pDiscountPercent DOUBLE,
	IN pDiscountFirstPaymentOnly BOOLEAN, IN pValidFrom DATETIME, IN pValidTo DATETIME, IN pMaxUsage INT)
BEGIN
	INSERT INTO Valvilio_RegCoupons (CouponCode, CouponName, CouponAmount, CreatedByUser, CreatedDate, DiscountPercent, DiscountFirstPaymentOnly,
		ValidFrom, ValidTo, MaxUsage)
	VALUES (pCouponCode, pCouponName, COALESCE(pCouponAmount, 0), pCreatedByUser, COALESCE(pCreatedDate, NOW()),
		COALESCE(pDiscountPercent, 0), COALESCE(pDiscountFirstPaymentOnly, 0), pValidFrom, pValidTo,
		COALESCE(pMaxUsage, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateCoupons(IN pCouponID INT, IN pCouponCode VARCHAR(50), IN pCouponName VARCHAR(200), IN pCouponAmount DOUBLE,
	IN pCreatedByUser VARCHAR(100), IN pCreatedDate DATETIME, IN pDiscountPercent DOUBLE,
	IN pDiscountFirstPaymentOnly BOOLEAN, IN pValidFrom DATETIME, IN pValidTo DATETIME, IN pMaxUsage INT)
BEGIN
	UPDATE Valvilio_RegCoupons SET CouponCode = pCouponCode, CouponName = pCouponName, CouponAmount = COALESCE(pCouponAmount, 0),
		CreatedByUser = pCreatedByUser, CreatedDate = COALESCE(pCreatedDate, NOW()),
		DiscountPercent = COALESCE(pDiscountPercent, 0),
		DiscountFirstPaymentOnly = COALESCE(pDiscountFirstPaymentOnly, 0), ValidFrom = pValidFrom, ValidTo = pValidTo,
		MaxUsage = COALESCE(pMaxUsage, 0)
	WHERE CouponID = pCouponID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddTicket(IN pInvoiceNo VARCHAR(50), IN pPayHistID INT, IN pOrderID INT, IN pTicketNumber BIGINT,
	IN pDateCreated DATETIME, IN pCreatedBy INT, IN pDateUpdated DATETIME, IN pUpdatedBy INT, IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegTicket (InvoiceNo, PayHistID, OrderID, TicketNumber, DateCreated, CreatedBy, DateUpdated, UpdatedBy, PortalID)
	VALUES (pInvoiceNo, COALESCE(pPayHistID, 0), COALESCE(pOrderID, 0), COALESCE(pTicketNumber, 0),
		COALESCE(pDateCreated, NOW()), COALESCE(pCreatedBy, -1), pDateUpdated, COALESCE(pUpdatedBy, -1),
		COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateTicket(IN pID INT, IN pInvoiceNo VARCHAR(50), IN pPayHistID INT, IN pOrderID INT, IN pTicketNumber BIGINT,
	IN pDateUpdated DATETIME, IN pUpdatedBy INT)
BEGIN
	UPDATE Valvilio_RegTicket SET InvoiceNo = pInvoiceNo, PayHistID = COALESCE(pPayHistID, 0), OrderID = COALESCE(pOrderID, 0),
		TicketNumber = COALESCE(pTicketNumber, 0), DateUpdated = pDateUpdated, UpdatedBy = COALESCE(pUpdatedBy, -1)
	WHERE ID = pID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddFileUpload(IN pPayHistID INT, IN pFileName VARCHAR(500), IN pUserName VARCHAR(100), IN pCreateDate DATETIME)
BEGIN
	INSERT INTO Valvilio_RegFileUploads (PayHistID, FileName, UserName, CreateDate)
	VALUES (pPayHistID, pFileName, pUserName, COALESCE(pCreateDate, NOW()));
	SELECT LAST_INSERT_ID();
END$$

-- A silent post of Authorize.Net as it came (Recurring); returns the new SilentPostID.
CREATE OR REPLACE PROCEDURE Valvilio_RegAddAuthorizeNetLog(IN px_response_code INT, IN px_response_subcode VARCHAR(50), IN px_response_reason_code INT,
	IN px_response_reason_text VARCHAR(500), IN px_auth_code VARCHAR(50), IN px_avs_code VARCHAR(50),
	IN px_trans_id VARCHAR(100), IN px_invoice_num VARCHAR(50), IN px_description VARCHAR(500),
	IN px_amount DECIMAL(19,4), IN px_method VARCHAR(50), IN px_type VARCHAR(50), IN px_cust_id VARCHAR(50),
	IN px_first_name VARCHAR(100), IN px_last_name VARCHAR(100), IN px_company VARCHAR(200),
	IN px_address VARCHAR(200), IN px_city VARCHAR(100), IN px_state VARCHAR(100), IN px_zip VARCHAR(20),
	IN px_country VARCHAR(100), IN px_phone VARCHAR(50), IN px_fax VARCHAR(50), IN px_email VARCHAR(256),
	IN px_ship_to_first_name VARCHAR(100), IN px_ship_to_last_name VARCHAR(100),
	IN px_ship_to_company VARCHAR(200), IN px_ship_to_address VARCHAR(200), IN px_ship_to_city VARCHAR(100),
	IN px_ship_to_state VARCHAR(100), IN px_ship_to_zip VARCHAR(20), IN px_ship_to_country VARCHAR(100),
	IN px_tax DECIMAL(19,4), IN px_duty DECIMAL(19,4), IN px_freight DECIMAL(19,4), IN px_tax_exempt VARCHAR(20),
	IN px_po_num VARCHAR(50), IN px_MD5_Hash VARCHAR(100), IN px_cvv2_resp_code VARCHAR(20),
	IN px_cavv_response VARCHAR(20))
BEGIN
	INSERT INTO Valvilio_RegAuthorizeNetLog (x_response_code, x_response_subcode, x_response_reason_code, x_response_reason_text, x_auth_code, x_avs_code,
		x_trans_id, x_invoice_num, x_description, x_amount, x_method, x_type, x_cust_id, x_first_name, x_last_name,
		x_company, x_address, x_city, x_state, x_zip, x_country, x_phone, x_fax, x_email, x_ship_to_first_name,
		x_ship_to_last_name, x_ship_to_company, x_ship_to_address, x_ship_to_city, x_ship_to_state, x_ship_to_zip,
		x_ship_to_country, x_tax, x_duty, x_freight, x_tax_exempt, x_po_num, x_MD5_Hash, x_cvv2_resp_code,
		x_cavv_response)
	VALUES (COALESCE(px_response_code, 0), px_response_subcode, COALESCE(px_response_reason_code, 0),
		px_response_reason_text, px_auth_code, px_avs_code, px_trans_id, px_invoice_num, px_description,
		COALESCE(px_amount, 0), px_method, px_type, px_cust_id, px_first_name, px_last_name, px_company, px_address,
		px_city, px_state, px_zip, px_country, px_phone, px_fax, px_email, px_ship_to_first_name, px_ship_to_last_name,
		px_ship_to_company, px_ship_to_address, px_ship_to_city, px_ship_to_state, px_ship_to_zip, px_ship_to_country,
		COALESCE(px_tax, 0), COALESCE(px_duty, 0), COALESCE(px_freight, 0), px_tax_exempt, px_po_num, px_MD5_Hash,
		px_cvv2_resp_code, px_cavv_response);
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddTranHeader(IN pCustomerID INT, IN pTranTypeID INT, IN pTransDate DATETIME, IN pStatus INT, IN pNotes TEXT,
	IN pIPAddress VARCHAR(50), IN pModifiedBy VARCHAR(100), IN pDateModified DATETIME, IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegTranHeader (CustomerID, TranTypeID, TransDate, Status, Notes, IPAddress, ModifiedBy, DateModified, PortalID)
	VALUES (COALESCE(pCustomerID, 0), COALESCE(pTranTypeID, 0), COALESCE(pTransDate, NOW()), COALESCE(pStatus, 0), pNotes,
		pIPAddress, pModifiedBy, pDateModified, COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateTranHeader(IN pTranHeaderID INT, IN pCustomerID INT, IN pTranTypeID INT, IN pTransDate DATETIME, IN pStatus INT,
	IN pNotes TEXT, IN pIPAddress VARCHAR(50), IN pModifiedBy VARCHAR(100), IN pDateModified DATETIME,
	IN pPortalID INT)
BEGIN
	UPDATE Valvilio_RegTranHeader SET CustomerID = COALESCE(pCustomerID, 0), TranTypeID = COALESCE(pTranTypeID, 0),
		TransDate = COALESCE(pTransDate, NOW()), Status = COALESCE(pStatus, 0), Notes = pNotes, IPAddress = pIPAddress,
		ModifiedBy = pModifiedBy, DateModified = pDateModified, PortalID = COALESCE(pPortalID, 0)
	WHERE TranHeaderID = pTranHeaderID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddTranDetail(IN pTranHeaderID INT, IN pProductID INT, IN pCategoryID INT, IN pAmount DECIMAL(19,4), IN pQuantity INT,
	IN pStatus INT, IN pOtherProductName VARCHAR(200), IN pNotes TEXT, IN pUDCheckbox1 BOOLEAN,
	IN pUDTextbox1 VARCHAR(500), IN pIPAddress VARCHAR(50), IN pModifiedBy VARCHAR(100), IN pDateModified DATETIME,
	IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegTranDetail (TranHeaderID, ProductID, CategoryID, Amount, Quantity, Status, OtherProductName, Notes, UDCheckbox1,
		UDTextbox1, IPAddress, ModifiedBy, DateModified, PortalID)
	VALUES (pTranHeaderID, COALESCE(pProductID, 0), COALESCE(pCategoryID, 0), COALESCE(pAmount, 0), COALESCE(pQuantity, 0),
		COALESCE(pStatus, 0), pOtherProductName, pNotes, COALESCE(pUDCheckbox1, 0), pUDTextbox1, pIPAddress,
		pModifiedBy, pDateModified, COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateTranDetail(IN pTranDetailID INT, IN pTranHeaderID INT, IN pProductID INT, IN pCategoryID INT, IN pAmount DECIMAL(19,4),
	IN pQuantity INT, IN pStatus INT, IN pOtherProductName VARCHAR(200), IN pNotes TEXT, IN pUDCheckbox1 BOOLEAN,
	IN pUDTextbox1 VARCHAR(500), IN pIPAddress VARCHAR(50), IN pModifiedBy VARCHAR(100), IN pDateModified DATETIME,
	IN pPortalID INT)
BEGIN
	UPDATE Valvilio_RegTranDetail SET TranHeaderID = pTranHeaderID, ProductID = COALESCE(pProductID, 0), CategoryID = COALESCE(pCategoryID, 0),
		Amount = COALESCE(pAmount, 0), Quantity = COALESCE(pQuantity, 0), Status = COALESCE(pStatus, 0),
		OtherProductName = pOtherProductName, Notes = pNotes, UDCheckbox1 = COALESCE(pUDCheckbox1, 0),
		UDTextbox1 = pUDTextbox1, IPAddress = pIPAddress, ModifiedBy = pModifiedBy, DateModified = pDateModified,
		PortalID = COALESCE(pPortalID, 0)
	WHERE TranDetailID = pTranDetailID;
END$$


DELIMITER ;
