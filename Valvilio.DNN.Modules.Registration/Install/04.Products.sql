-- Registration (007): stored procedures of products, their role discounts and hidden roles, and categories.
-- Values come by position, in the order SqlDataProvider passes them. Loaded at every start.

DELIMITER $$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetProducts(IN pProductID INT)
BEGIN
	SELECT p.*, c.CategoryName FROM Valvilio_RegProducts p LEFT JOIN Valvilio_RegCategory c ON c.CategoryID = p.CategoryID
	WHERE p.ProductID = pProductID;
END$$

-- The products of a module. pAll 1: every one (the product manager); else those on sale now (StartDate..EndDate; the
-- screens save an empty date as 1900-01-01) and not hidden from a role that user pMyUserID holds, less the ones that
-- user already bought unless pShowProductOrdered. Ordered counts the successful payments of each product.
CREATE OR REPLACE PROCEDURE Valvilio_RegListProducts(IN pPortalId INT, IN pTabModuleId INT, IN pAll INT, IN pMyUserID INT,
	IN pShowProductOrdered BOOLEAN)
BEGIN
	SELECT p.*, c.CategoryName,
		(SELECT COUNT(*) FROM Valvilio_RegPaymentHistory ph WHERE ph.ProductID = p.ProductID AND ph.Success = 1) AS Ordered
	FROM Valvilio_RegProducts p LEFT JOIN Valvilio_RegCategory c ON c.CategoryID = p.CategoryID
	WHERE p.PortalID = pPortalId AND (p.TabModuleId = pTabModuleId OR COALESCE(pTabModuleId, -1) <= 0)
		AND (pAll = 1 OR (
			(p.StartDate IS NULL OR p.StartDate <= NOW()) AND (p.EndDate IS NULL OR p.EndDate < '1901-01-01' OR p.EndDate >= NOW())
			AND NOT EXISTS (SELECT 1 FROM Valvilio_RegProductHideRole h JOIN UserRoles ur ON ur.RoleID = h.RoleID
				WHERE h.ProductID = p.ProductID AND ur.UserID = pMyUserID)
			AND (pShowProductOrdered OR NOT EXISTS (SELECT 1 FROM Valvilio_RegPaymentHistory ph
				JOIN Valvilio_RegCustomer cu ON cu.CustomerID = ph.CustomerID JOIN Users u ON u.Username = cu.DNNLogin
				WHERE ph.ProductID = p.ProductID AND ph.Success = 1 AND u.UserID = pMyUserID))))
	ORDER BY COALESCE(c.SortOrder, 0), p.CategoryID, p.SortOrder, p.ProductName;
END$$

-- The recurring products of a module that a subscription can be changed to: ProductID and "name - price".
CREATE OR REPLACE PROCEDURE Valvilio_RegListProductsDropdown(IN pPortalId INT, IN pTabModuleId INT)
BEGIN
	SELECT ProductID, CONCAT(ProductName, ' - ', FORMAT(IF(EnableRecurAmount, RecurAmount, Price), 2)) AS ProductNameAndPrice, ProductName, Price
	FROM Valvilio_RegProducts
	WHERE PortalID = pPortalId AND (TabModuleId = pTabModuleId OR COALESCE(pTabModuleId, -1) <= 0) AND Recurring = 1
	ORDER BY SortOrder, ProductName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListProductsByPortal(IN pPortalId INT)
BEGIN
	SELECT p.*, c.CategoryName FROM Valvilio_RegProducts p LEFT JOIN Valvilio_RegCategory c ON c.CategoryID = p.CategoryID
	WHERE p.PortalID = pPortalId ORDER BY p.ProductName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListProductsByCategoryID(IN pCategoryID INT)
BEGIN
	SELECT p.*, c.CategoryName FROM Valvilio_RegProducts p LEFT JOIN Valvilio_RegCategory c ON c.CategoryID = p.CategoryID
	WHERE p.CategoryID = pCategoryID ORDER BY p.SortOrder, p.ProductName;
END$$

-- A product goes with its discounts and hidden roles.
CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteProducts(IN pProductID INT)
BEGIN
	DELETE FROM Valvilio_RegProductDiscount WHERE ProductID = pProductID;
	DELETE FROM Valvilio_RegProductHideRole WHERE ProductID = pProductID;
	DELETE FROM Valvilio_RegProducts WHERE ProductID = pProductID;
END$$

-- Stock after a purchase of pQtyPurchased units.
CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateProductQtyOnHand(IN pProductID INT, IN pQtyPurchased INT)
BEGIN
	UPDATE Valvilio_RegProducts SET QuantityOnHand = QuantityOnHand - COALESCE(pQtyPurchased, 0) WHERE ProductID = pProductID;
END$$

-- The price of one unit now: the sale price within its sale dates (1900-01-01: none), else the price.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetUnitCost(IN pProductID INT)
BEGIN
	SELECT IF(SalePrice > 0 AND (SaleStartDate IS NULL OR SaleStartDate <= NOW()) AND (SaleEndDate IS NULL OR SaleEndDate < '1901-01-01' OR SaleEndDate >= NOW()),
		SalePrice, Price)
	FROM Valvilio_RegProducts WHERE ProductID = pProductID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetProductDiscount(IN pProductID INT, IN pRoleID INT)
BEGIN
	SELECT d.*, r.RoleName FROM Valvilio_RegProductDiscount d LEFT JOIN Roles r ON r.RoleID = d.RoleID
	WHERE d.ProductID = pProductID AND d.RoleID = pRoleID ORDER BY d.DiscountID LIMIT 1;
END$$

-- The discount of a user: the one given to the user by name, else the best one of a role the user holds.
CREATE OR REPLACE PROCEDURE Valvilio_RegGetProductDiscountByUser(IN pProductID INT, IN pMyUserName VARCHAR(100))
BEGIN
	SELECT d.*, r.RoleName FROM Valvilio_RegProductDiscount d LEFT JOIN Roles r ON r.RoleID = d.RoleID
	WHERE d.ProductID = pProductID AND (d.UserName = pMyUserName OR d.RoleID IN (SELECT ur.RoleID FROM UserRoles ur
		JOIN Users u ON u.UserID = ur.UserID WHERE u.Username = pMyUserName))
	ORDER BY d.UserName = pMyUserName DESC, d.DiscountPercent DESC, d.DiscountAmount DESC LIMIT 1;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListProductDiscount(IN pProductID INT)
BEGIN
	SELECT d.*, r.RoleName FROM Valvilio_RegProductDiscount d LEFT JOIN Roles r ON r.RoleID = d.RoleID
	WHERE d.ProductID = pProductID ORDER BY d.DiscountID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteProductDiscount(IN pDiscountID INT)
BEGIN
	DELETE FROM Valvilio_RegProductDiscount WHERE DiscountID = pDiscountID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListProductHideRoles(IN pProductID INT)
BEGIN
	SELECT h.ProductID, h.RoleID, r.RoleName FROM Valvilio_RegProductHideRole h LEFT JOIN Roles r ON r.RoleID = h.RoleID
	WHERE h.ProductID = pProductID ORDER BY h.RoleID;
END$$

-- Clears the roles a product is hidden from (the product manager adds the checked ones again).
CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteProductHideRole(IN pProductID INT)
BEGIN
	DELETE FROM Valvilio_RegProductHideRole WHERE ProductID = pProductID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddProductHideRole(IN pProductID INT, IN pRoleID INT)
BEGIN
	INSERT IGNORE INTO Valvilio_RegProductHideRole (ProductID, RoleID) VALUES (pProductID, pRoleID);
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegGetCategory(IN pCategoryID INT)
BEGIN
	SELECT * FROM Valvilio_RegCategory WHERE CategoryID = pCategoryID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListCategory(IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegCategory WHERE PortalID = pPortalId AND (TabModuleId = pTabModuleId OR COALESCE(pTabModuleId, -1) <= 0)
	ORDER BY SortOrder, CategoryName;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegListCategoryByPortal(IN pPortalId INT)
BEGIN
	SELECT * FROM Valvilio_RegCategory WHERE PortalID = pPortalId ORDER BY SortOrder, CategoryName;
END$$

-- Categories as a tree: each top category followed by its sub-categories, with the parent's name.
CREATE OR REPLACE PROCEDURE Valvilio_RegListCatSubCat(IN pTabModuleId INT, IN pPortalId INT)
BEGIN
	SELECT c.*, p.CategoryName AS ParentCategoryName FROM Valvilio_RegCategory c
	LEFT JOIN Valvilio_RegCategory p ON p.CategoryID = c.ParentID
	WHERE c.PortalID = pPortalId AND (c.TabModuleId = pTabModuleId OR COALESCE(pTabModuleId, -1) <= 0)
	ORDER BY COALESCE(p.SortOrder, c.SortOrder), COALESCE(p.CategoryID, c.CategoryID), c.ParentID <> 0, c.SortOrder, c.CategoryName;
END$$

-- Deleting a category makes its sub-categories top ones and leaves its products without a category.
CREATE OR REPLACE PROCEDURE Valvilio_RegDeleteCategory(IN pCategoryID INT)
BEGIN
	UPDATE Valvilio_RegCategory SET ParentID = 0 WHERE ParentID = pCategoryID;
	UPDATE Valvilio_RegProducts SET CategoryID = 0 WHERE CategoryID = pCategoryID;
	DELETE FROM Valvilio_RegCategory WHERE CategoryID = pCategoryID;
END$$

-- A product; the new ProductID is the one value returned.
CREATE OR REPLACE PROCEDURE Valvilio_RegAddProducts(IN pCategoryID INT, IN pSortOrder INT, IN pPrice DECIMAL(19,4), IN pPriceUnits VARCHAR(50),
	IN pSalePrice DECIMAL(19,4), IN pSaleLabel VARCHAR(100), IN pSaleStartDate DATETIME, IN pSaleEndDate DATETIME,
	IN pMemberPrice DECIMAL(19,4), IN pProductName VARCHAR(200), IN pProductSKU VARCHAR(50), IN pDescription TEXT,
	IN pStartDate DATETIME, IN pEndDate DATETIME, IN pQuantityOnHand INT, IN pExcludeCoupon BOOLEAN,
	IN pUserEnteredAmount BOOLEAN, IN pShowQuantity BOOLEAN, IN pTaxExempt BOOLEAN, IN pRequireLogin BOOLEAN,
	IN pRecurring BOOLEAN, IN pSubscriptionInterval VARCHAR(50), IN pRecurringOccurances INT,
	IN pRecurringStartDate VARCHAR(50), IN pRecurStartDateSetup VARCHAR(50), IN pRecurStartYear VARCHAR(50),
	IN pRecurCostUpFront BOOLEAN, IN pEnableRecurAmount BOOLEAN, IN pRecurAmount DECIMAL(19,4),
	IN pRecurDepositAmount DECIMAL(19,4), IN pRecurMsg TEXT, IN pEnableTrial BOOLEAN,
	IN pTrialInterval VARCHAR(50), IN pTrialOccurences VARCHAR(20), IN pTrialAmount DECIMAL(19,4),
	IN pTrialCostUpFront BOOLEAN, IN pAddDNNRole VARCHAR(500), IN pRoleExpireDays VARCHAR(20),
	IN pRoleEffectiveDays VARCHAR(20), IN pRemoveDNNRole VARCHAR(500), IN pConditionalDNNRole TEXT,
	IN pCreatedByUser VARCHAR(100), IN pCreatedDate DATETIME, IN pTabModuleId INT, IN pPortalID INT,
	IN pThumbImage VARCHAR(500), IN pPayInFullNow BOOLEAN, IN pManufacturer VARCHAR(100), IN pCreateTicket BOOLEAN,
	IN pTicketType VARCHAR(50), IN pTicketPriority VARCHAR(50), IN pTicketStatus VARCHAR(50),
	IN pTicketCategory VARCHAR(100), IN pTicketSubject VARCHAR(500), IN pTicketComment TEXT,
	IN pTicketTags VARCHAR(500), IN pTicketAddOrgTags VARCHAR(500), IN pTicketRemoveOrgTags VARCHAR(500))
BEGIN
	INSERT INTO Valvilio_RegProducts (CategoryID, SortOrder, Price, PriceUnits, SalePrice, SaleLabel, SaleStartDate, SaleEndDate, MemberPrice,
		ProductName, ProductSKU, Description, StartDate, EndDate, QuantityOnHand, ExcludeCoupon, UserEnteredAmount,
		ShowQuantity, TaxExempt, RequireLogin, Recurring, SubscriptionInterval, RecurringOccurances,
		RecurringStartDate, RecurStartDateSetup, RecurStartYear, RecurCostUpFront, EnableRecurAmount, RecurAmount,
		RecurDepositAmount, RecurMsg, EnableTrial, TrialInterval, TrialOccurences, TrialAmount, TrialCostUpFront,
		AddDNNRole, RoleExpireDays, RoleEffectiveDays, RemoveDNNRole, ConditionalDNNRole, CreatedByUser, CreatedDate,
		TabModuleId, PortalID, ThumbImage, PayInFullNow, Manufacturer, CreateTicket, TicketType, TicketPriority,
		TicketStatus, TicketCategory, TicketSubject, TicketComment, TicketTags, TicketAddOrgTags, TicketRemoveOrgTags)
	VALUES (COALESCE(pCategoryID, 0), COALESCE(pSortOrder, 0), COALESCE(pPrice, 0), pPriceUnits, COALESCE(pSalePrice, 0),
		pSaleLabel, pSaleStartDate, pSaleEndDate, COALESCE(pMemberPrice, 0), pProductName, pProductSKU, pDescription,
		pStartDate, pEndDate, COALESCE(pQuantityOnHand, 0), COALESCE(pExcludeCoupon, 0), COALESCE(pUserEnteredAmount,
		0), COALESCE(pShowQuantity, 0), COALESCE(pTaxExempt, 0), COALESCE(pRequireLogin, 0), COALESCE(pRecurring, 0),
		pSubscriptionInterval, COALESCE(pRecurringOccurances, 0), pRecurringStartDate, pRecurStartDateSetup,
		pRecurStartYear, COALESCE(pRecurCostUpFront, 0), COALESCE(pEnableRecurAmount, 0), COALESCE(pRecurAmount, 0),
		COALESCE(pRecurDepositAmount, 0), pRecurMsg, COALESCE(pEnableTrial, 0), pTrialInterval, pTrialOccurences,
		COALESCE(pTrialAmount, 0), COALESCE(pTrialCostUpFront, 0), pAddDNNRole, pRoleExpireDays, pRoleEffectiveDays,
		pRemoveDNNRole, pConditionalDNNRole, pCreatedByUser, COALESCE(pCreatedDate, NOW()), COALESCE(pTabModuleId, -1),
		COALESCE(pPortalID, 0), pThumbImage, COALESCE(pPayInFullNow, 0), pManufacturer, COALESCE(pCreateTicket, 0),
		pTicketType, pTicketPriority, pTicketStatus, pTicketCategory, pTicketSubject, pTicketComment, pTicketTags,
		pTicketAddOrgTags, pTicketRemoveOrgTags);
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateProducts(IN pProductID INT, IN pCategoryID INT, IN pSortOrder INT, IN pPrice DECIMAL(19,4), IN pPriceUnits VARCHAR(50),
	IN pSalePrice DECIMAL(19,4), IN pSaleLabel VARCHAR(100), IN pSaleStartDate DATETIME, IN pSaleEndDate DATETIME,
	IN pMemberPrice DECIMAL(19,4), IN pProductName VARCHAR(200), IN pProductSKU VARCHAR(50), IN pDescription TEXT,
	IN pStartDate DATETIME, IN pEndDate DATETIME, IN pQuantityOnHand INT, IN pExcludeCoupon BOOLEAN,
	IN pUserEnteredAmount BOOLEAN, IN pShowQuantity BOOLEAN, IN pTaxExempt BOOLEAN, IN pRequireLogin BOOLEAN,
	IN pRecurring BOOLEAN, IN pSubscriptionInterval VARCHAR(50), IN pRecurringOccurances INT,
	IN pRecurringStartDate VARCHAR(50), IN pRecurStartDateSetup VARCHAR(50), IN pRecurStartYear VARCHAR(50),
	IN pRecurCostUpFront BOOLEAN, IN pEnableRecurAmount BOOLEAN, IN pRecurAmount DECIMAL(19,4),
	IN pRecurDepositAmount DECIMAL(19,4), IN pRecurMsg TEXT, IN pEnableTrial BOOLEAN,
	IN pTrialInterval VARCHAR(50), IN pTrialOccurences VARCHAR(20), IN pTrialAmount DECIMAL(19,4),
	IN pTrialCostUpFront BOOLEAN, IN pAddDNNRole VARCHAR(500), IN pRoleExpireDays VARCHAR(20),
	IN pRoleEffectiveDays VARCHAR(20), IN pRemoveDNNRole VARCHAR(500), IN pConditionalDNNRole TEXT,
	IN pCreatedByUser VARCHAR(100), IN pCreatedDate DATETIME, IN pTabModuleId INT, IN pPortalID INT,
	IN pThumbImage VARCHAR(500), IN pPayInFullNow BOOLEAN, IN pManufacturer VARCHAR(100), IN pCreateTicket BOOLEAN,
	IN pTicketType VARCHAR(50), IN pTicketPriority VARCHAR(50), IN pTicketStatus VARCHAR(50),
	IN pTicketCategory VARCHAR(100), IN pTicketSubject VARCHAR(500), IN pTicketComment TEXT,
	IN pTicketTags VARCHAR(500), IN pTicketAddOrgTags VARCHAR(500), IN pTicketRemoveOrgTags VARCHAR(500))
BEGIN
	UPDATE Valvilio_RegProducts SET CategoryID = COALESCE(pCategoryID, 0), SortOrder = COALESCE(pSortOrder, 0), Price = COALESCE(pPrice, 0),
		PriceUnits = pPriceUnits, SalePrice = COALESCE(pSalePrice, 0), SaleLabel = pSaleLabel,
		SaleStartDate = pSaleStartDate, SaleEndDate = pSaleEndDate, MemberPrice = COALESCE(pMemberPrice, 0),
		ProductName = pProductName, ProductSKU = pProductSKU, Description = pDescription, StartDate = pStartDate,
		EndDate = pEndDate, QuantityOnHand = COALESCE(pQuantityOnHand, 0), ExcludeCoupon = COALESCE(pExcludeCoupon, 0),
		UserEnteredAmount = COALESCE(pUserEnteredAmount, 0), ShowQuantity = COALESCE(pShowQuantity, 0),
		TaxExempt = COALESCE(pTaxExempt, 0), RequireLogin = COALESCE(pRequireLogin, 0),
		Recurring = COALESCE(pRecurring, 0), SubscriptionInterval = pSubscriptionInterval,
		RecurringOccurances = COALESCE(pRecurringOccurances, 0), RecurringStartDate = pRecurringStartDate,
		RecurStartDateSetup = pRecurStartDateSetup, RecurStartYear = pRecurStartYear,
		RecurCostUpFront = COALESCE(pRecurCostUpFront, 0), EnableRecurAmount = COALESCE(pEnableRecurAmount, 0),
		RecurAmount = COALESCE(pRecurAmount, 0), RecurDepositAmount = COALESCE(pRecurDepositAmount, 0),
		RecurMsg = pRecurMsg, EnableTrial = COALESCE(pEnableTrial, 0), TrialInterval = pTrialInterval,
		TrialOccurences = pTrialOccurences, TrialAmount = COALESCE(pTrialAmount, 0),
		TrialCostUpFront = COALESCE(pTrialCostUpFront, 0), AddDNNRole = pAddDNNRole, RoleExpireDays = pRoleExpireDays,
		RoleEffectiveDays = pRoleEffectiveDays, RemoveDNNRole = pRemoveDNNRole,
		ConditionalDNNRole = pConditionalDNNRole, CreatedByUser = pCreatedByUser, CreatedDate = COALESCE(pCreatedDate,
		NOW()), TabModuleId = COALESCE(pTabModuleId, -1), PortalID = COALESCE(pPortalID, 0), ThumbImage = pThumbImage,
		PayInFullNow = COALESCE(pPayInFullNow, 0), Manufacturer = pManufacturer, CreateTicket = COALESCE(pCreateTicket,
		0), TicketType = pTicketType, TicketPriority = pTicketPriority, TicketStatus = pTicketStatus,
		TicketCategory = pTicketCategory, TicketSubject = pTicketSubject, TicketComment = pTicketComment,
		TicketTags = pTicketTags, TicketAddOrgTags = pTicketAddOrgTags, TicketRemoveOrgTags = pTicketRemoveOrgTags
	WHERE ProductID = pProductID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddProductDiscount(IN pProductID INT, IN pRoleID INT, IN pUserName VARCHAR(100), IN pDiscountPercent DECIMAL(19,4),
	IN pDiscountAmount DECIMAL(19,4), IN pDiscountName VARCHAR(200))
BEGIN
	INSERT INTO Valvilio_RegProductDiscount (ProductID, RoleID, UserName, DiscountPercent, DiscountAmount, DiscountName)
	VALUES (pProductID, COALESCE(pRoleID, -1), pUserName, COALESCE(pDiscountPercent, 0), COALESCE(pDiscountAmount, 0),
		pDiscountName);
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateProductDiscount(IN pDiscountID INT, IN pRoleID INT, IN pUserName VARCHAR(100), IN pDiscountPercent DECIMAL(19,4),
	IN pDiscountAmount DECIMAL(19,4), IN pDiscountName VARCHAR(200))
BEGIN
	UPDATE Valvilio_RegProductDiscount SET RoleID = COALESCE(pRoleID, -1), UserName = pUserName, DiscountPercent = COALESCE(pDiscountPercent, 0),
		DiscountAmount = COALESCE(pDiscountAmount, 0), DiscountName = pDiscountName
	WHERE DiscountID = pDiscountID;
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegAddCategory(IN pParentID INT, IN pCategoryName VARCHAR(200), IN pCatDescription TEXT, IN pStartDate DATETIME,
	IN pEndDate DATETIME, IN pTabModuleId INT, IN pSortOrder INT, IN pPortalID INT)
BEGIN
	INSERT INTO Valvilio_RegCategory (ParentID, CategoryName, CatDescription, StartDate, EndDate, TabModuleId, SortOrder, PortalID)
	VALUES (COALESCE(pParentID, 0), pCategoryName, pCatDescription, pStartDate, pEndDate, COALESCE(pTabModuleId, -1),
		COALESCE(pSortOrder, 0), COALESCE(pPortalID, 0));
	SELECT LAST_INSERT_ID();
END$$

CREATE OR REPLACE PROCEDURE Valvilio_RegUpdateCategory(IN pCategoryID INT, IN pParentID INT, IN pCategoryName VARCHAR(200), IN pCatDescription TEXT,
	IN pStartDate DATETIME, IN pEndDate DATETIME, IN pTabModuleId INT, IN pSortOrder INT, IN pPortalID INT)
BEGIN
	UPDATE Valvilio_RegCategory SET ParentID = COALESCE(pParentID, 0), CategoryName = pCategoryName, CatDescription = pCatDescription,
		StartDate = pStartDate, EndDate = pEndDate, TabModuleId = COALESCE(pTabModuleId, -1),
		SortOrder = COALESCE(pSortOrder, 0), PortalID = COALESCE(pPortalID, 0)
	WHERE CategoryID = pCategoryID;
END$$


DELIMITER ;
