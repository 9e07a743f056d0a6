/*
 * Creates and cancels recurring-billing subscriptions through a payment gateway's XML API and
 * turns the replies into PaymentStatusInfo results for the DotNetNuke module. ProcessARB calls
 * CreateSubscription, which fills an ARBCreateSubscriptionRequest from the billing account,
 * customer and product. It then posts the request with PostRequest, picks a response type from the
 * reply's root element in ProcessXmlResponse and reads the result code in ProcessResponse.
 * CancelAuthNetSub runs the same post, parse and read chain with a cancel request. The static
 * _subscriptionId is the shared state: ProcessResponse writes it after a successful create and
 * ProcessARB reads it, while CancelAuthNetSub writes it before PopulateCancelSubscription reads
 * it. Failures at most steps go to the DNN event log as host alerts instead of being thrown.
 */
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Users;
using DotNetNuke.Framework;
using DotNetNuke.Services.Log.EventLog;
using Valvilio.DNN.Modules.Registration;
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Net;
using System.Xml.Serialization;
using System.Web.Script.Serialization;

public class RegARBManager
{
    /// <summary>
    /// Sent as the merchant authentication name on every request by PopulateMerchantAuthentication.
    /// </summary>
    private string _merchantId;
    /// <summary>
    /// Sent as the merchant authentication transaction key, next to _merchantId.
    /// </summary>
    private string _regKey;
    /// <summary>
    /// Static, so one value is shared by every RegARBManager instance. It holds the last
    /// subscription id written by ProcessResponse or CancelAuthNetSub and is not cleared between
    /// calls.
    /// </summary>
    private static string _subscriptionId;
    /// <summary>
    /// Picks the test endpoint in GetURL; the constructor always overwrites this default.
    /// </summary>
    private bool _testMode = true;


    #region "Constructor"
    /// <summary>
    /// Only stores the gateway settings used by every later request; no network call happens here.
    /// </summary>
    public RegARBManager(string merchantId, string regKey, bool testMode)
    {
        //    constructor  
        _merchantId = merchantId;
        _regKey = regKey;
        _testMode = testMode;
    }
    #endregion

    #region "Public Methods"
    /// <summary>
    /// Public entry point for creating a subscription. It returns CreateSubscription's status and
    /// adds the subscription id to AuthCode when the result is OK.
    /// </summary>
    public PaymentStatusInfo ProcessARB(RegBillingAccountInfo accountDetails, RegCustomerInfo customerDetails, RegProductsInfo product)
    {
        PaymentStatusInfo status = new PaymentStatusInfo();


        //  Create the subscription. 
        status = CreateSubscription(accountDetails, customerDetails,product);


        // Status is the result code's enum name, so a successful reply gives "Ok", which
        // upper-cases to "OK". The null check relies on the static id that ProcessResponse sets on
        // a create reply.
        if (status.Status.ToUpper() == "OK" && _subscriptionId!=null)
        {
            // For example, AuthCode "A1" with id "100" gives "Auth CodeA1 , Subscription Id 100",
            // because the format has no space after "Auth Code".
            status.AuthCode = String.Format("Auth Code{0} , Subscription Id {1}", status.AuthCode, _subscriptionId);
            return status;
        }

        //  Log Error to eventlog
        EventLogController _eventLog = new EventLogController();

        // Reached for any result other than OK. Notes carries the last gateway message text when a
        // reply was read.
        _eventLog.AddLog("In ProcessARB() ARB Error: ",status.Notes , EventLogController.EventLogType.HOST_ALERT );

        return status;
    }

    #endregion

    #region "Private Methods"

    /// <summary>
    /// Function to add new subscription with gateway.
    /// </summary>
    private PaymentStatusInfo CreateSubscription(RegBillingAccountInfo accountDetails, RegCustomerInfo customerDetails, RegProductsInfo product){

        // Returned as it is when posting or parsing fails, so the caller then gets a fresh
        // PaymentStatusInfo and no gateway result.
        PaymentStatusInfo status = new PaymentStatusInfo();
        try
        {
            bool ok = true;
            object response = null;
            XmlDocument xmldoc = null;

            ARBCreateSubscriptionRequest request = new ARBCreateSubscriptionRequest();

            //  populate request
            PopulateSubscription(request, accountDetails, customerDetails, product);

            // Each step runs only if the one before it succeeded: a failed post skips parsing, and
            // a failed parse skips ProcessResponse.
            ok = PostRequest(request, out xmldoc);
            if(ok)
            {
                ok = ProcessXmlResponse(xmldoc, out response);
            }
            if (ok)
            {
                // ProcessResponse also stores the new subscription id in the static field that
                // ProcessARB checks next.
                status = ProcessResponse(response);
            }
            if (!ok)
            {
                //  Log Error to eventlog
                EventLogController _eventLog = new EventLogController();

                // On this path ProcessResponse never ran, so the logged notes come from the new
                // status object and not from the gateway.
                _eventLog.AddLog("In CreateSubscription(): ", status.Notes, EventLogController.EventLogType.HOST_ALERT);
            }
            
        }
        catch (Exception e)
        {
            //  Log Error to eventlog
            EventLogController _eventLog = new EventLogController();

            // Exceptions from any step land here. Both message and stack trace are logged, and the
            // status built so far is returned.
            _eventLog.AddLog("ARB CreateSubscription Error: ", e.Message, EventLogController.EventLogType.HOST_ALERT);
            _eventLog.AddLog("ARB CreateSubscription Error: ", e.StackTrace, EventLogController.EventLogType.HOST_ALERT);
        }

        return status;
    }

    /// <summary>
    /// Fills request in place. Any exception is logged and swallowed, which leaves
    /// request.subscription unassigned because it is set only at the very end.
    /// </summary>
    private void PopulateSubscription(ARBCreateSubscriptionRequest request, RegBillingAccountInfo account, RegCustomerInfo customer, RegProductsInfo product){

        try
        {

            ARBSubscription Subscription = new ARBSubscription();

            ARBCreditCard creditCard = new ARBCreditCard();

            string[] oFullAddress;

            string lastname = "";


            decimal oDecimal;

            Subscription.name = product.ProductName;

            //  Payment Card Information
            creditCard.cardNumber = account.AccountNumber;

            creditCard.cardCode = account.CVV2;

            // ExpireDate is read as MMYY: "0927" gives month "09" and year "27", and the century
            // prefix below turns this into "2027-09". A string shorter than four characters makes
            // Substring throw into the catch.
            string expMonth = account.ExpireDate.Substring(0, 2);

            string expYear = account.ExpireDate.Substring(2, 2);

            expYear = "20" + expYear;

            creditCard.expirationDate = expYear + "-" + expMonth;

            Subscription.payment = new Payment();

            Subscription.payment.item = creditCard;

            Subscription.order = new orderType();

            // Uses 18 characters of a new GUID's text, starting at index 1, as the invoice number,
            // so each request gets a different one.
            Subscription.order.invoiceNumber = Guid.NewGuid().ToString().Substring(1, 18);

            //  Get Bill to information ...credit card holder name
            Subscription.billTo = new NameAndAddress();

            oFullAddress = new string[10];
            // Splitting on single spaces yields empty entries wherever spaces repeat; the loop
            // below skips those. The array allocated on the line above is replaced by the split
            // result.
            oFullAddress = account.NameOnAccount.Split(' ');

            Subscription.billTo.firstName = oFullAddress[0];

            lastname = "";

            // Joins the remaining non-empty words, each followed by a space: "First Middle Last"
            // gives lastName "Middle Last " with a trailing space.
            for (int k = 1; k < oFullAddress.Length; k++)
            {
                if (oFullAddress[k] != "")
                {
                    lastname = lastname + oFullAddress[k].ToString() + " ";
                }
            }

            // A one-word name such as "First" leaves lastname empty, so the same word is sent as
            // both first and last name.
            if (lastname == "")
            {
                Subscription.billTo.lastName = oFullAddress[0];
            }
            else
            {
                Subscription.billTo.lastName = lastname;
            }

            //  Get Bill to information ...credit card account address
            Subscription.billTo.address = account.CardHolderAddress;

            // City comes from the customer record, while the other address fields come from the
            // card holder data on the account.
            Subscription.billTo.city = customer.City;

            Subscription.billTo.state = account.CardHolderState;

            Subscription.billTo.country = account.CardHolderCountry;

            Subscription.billTo.zip = account.CardHolderZip;

            Subscription.customerSpecified = true;

            Subscription.customer = new ARBSubscription.ARBcustomer();

            Subscription.customer.id = customer.CustomerID.ToString();

            Subscription.customer.email = customer.Email;

            Subscription.customer.phoneNumber = customer.HomePhone;

            Subscription.paymentSchedule = new PaymentSchedule();

            Subscription.paymentSchedule.totalOccurrences = product.RecurringOccurances;

            Subscription.paymentSchedule.totalOccurrencesSpecified = true;

            oDecimal = 0;

            // Amount text wins only when it parses to a positive number: "19.95" is sent as 19.95,
            // while "0", "abc" or null fall back to product.Price.
            if (account.Amount != null)
            {
                Decimal.TryParse(account.Amount, out oDecimal);

                if (oDecimal > 0)
                {
                    Subscription.amount = oDecimal;
                }
                else
                {
                    Subscription.amount = product.Price;
                }
            }
            else
            {
                Subscription.amount = product.Price;
            }

            Subscription.amountSpecified = true;

            // An explicit ProcessDate overrides the product's start setup. It is parsed by
            // Convert.ToDateTime under the current culture and sent as yyyy-MM-dd; month 3 and day
            // 5, for example, become "03" and "05".
            if (!string.IsNullOrEmpty(account.ProcessDate))
            {

                DateTime processDate = Convert.ToDateTime(account.ProcessDate);

                var month = processDate.Month.ToString("d2");
                var day = processDate.Day.ToString("d2");
                var year = processDate.Year.ToString("d4");

                Subscription.paymentSchedule.startDate = year + "-" + month + "-" + day;

            }
            else
            {
                // Without a ProcessDate, RecurStartDateSetup picks the start; "StartNow" and any
                // unrecognised value both use today.
                if (product.RecurStartDateSetup == "StartNow")
                {
                    Subscription.paymentSchedule.startDate = DateTime.Now.ToString("yyyy-MM-dd");
                }
                else if (product.RecurStartDateSetup == "StartXDays")
                {
                    // RecurringStartDate is read here as a whole number of business days added to
                    // now by AddBusinessDays. Text that is not a number throws into the catch.
                    Subscription.paymentSchedule.startDate = Valvilio.Modules.Common.ValvilioSubscription.AddBusinessDays(DateTime.Now, Convert.ToInt32(product.RecurringStartDate)).ToString("yyyy-MM-dd");
                }
                else if (product.RecurStartDateSetup == "PreDefined")
                {
                    // Here RecurringStartDate is read as MM-dd text and prefixed with the current
                    // year.
                    Subscription.paymentSchedule.startDate = DateTime.Now.Year + "-" + product.RecurringStartDate;
                }
                else
                {
                    Subscription.paymentSchedule.startDate = DateTime.Now.ToString("yyyy-MM-dd");
                }

            }           
            //  Build Payment Schedule

            switch (product.SubscriptionInterval)
            {
                // Maps interval names to a length and a unit. A name that matches no case leaves
                // intervalSpecified unset, so no interval is flagged for serialization.
                case "Daily":
                    Subscription.paymentSchedule.interval.length = 1;
                    Subscription.paymentSchedule.interval.unit = SubscriptionUnitType.days;
                    Subscription.paymentSchedule.intervalSpecified = true;
                    break;
                case "Weekly":
                    // Weekly and two-weekly schedules are sent as 7 and 14 days, not as a week
                    // unit.
                    Subscription.paymentSchedule.interval.length = 7;
                    Subscription.paymentSchedule.interval.unit = SubscriptionUnitType.days;
                    Subscription.paymentSchedule.intervalSpecified = true;
                    break;
                case "2Weeks":
                    Subscription.paymentSchedule.interval.length = 14;
                    Subscription.paymentSchedule.interval.unit = SubscriptionUnitType.days;
                    Subscription.paymentSchedule.intervalSpecified = true;
                    break;
                case "Monthly":
                    Subscription.paymentSchedule.interval.length = 1;
                    Subscription.paymentSchedule.interval.unit = SubscriptionUnitType.months;
                    Subscription.paymentSchedule.intervalSpecified = true;
                    break;
                case "2Months":
                    Subscription.paymentSchedule.interval.length = 2;
                    Subscription.paymentSchedule.interval.unit = SubscriptionUnitType.months;
                    Subscription.paymentSchedule.intervalSpecified = true;
                    break;
                case "Quarterly":
                    Subscription.paymentSchedule.interval.unit = SubscriptionUnitType.months;
                    Subscription.paymentSchedule.interval.length = 3;
                    Subscription.paymentSchedule.intervalSpecified = true;
                    break;
                case "Semiannual":
                    Subscription.paymentSchedule.interval.length = 6;
                    Subscription.paymentSchedule.interval.unit = SubscriptionUnitType.months;
                    Subscription.paymentSchedule.intervalSpecified = true;
                    break;
                case "Yearly":
                    // Yearly is sent as 12 months.
                    Subscription.paymentSchedule.interval.length = 12;
                    Subscription.paymentSchedule.interval.unit = SubscriptionUnitType.months;
                    Subscription.paymentSchedule.intervalSpecified = true;
                    break;

            }
            //  Add Merchant Authentication object
            PopulateMerchantAuthentication(request);

            // Assigned only after every step above has succeeded. PopulateMerchantAuthentication
            // runs just before it, so an earlier exception skips both.
            request.subscription = Subscription;

        }
        catch (Exception e)
        {
            // Logs and swallows the error, so CreateSubscription still posts the request with
            // whatever was set before the failure.
            EventLogController _eventLog = new EventLogController();
            _eventLog.AddLog("ARB PopulateSubscription Error: ", e.Message, EventLogController.EventLogType.HOST_ALERT);
            _eventLog.AddLog("ARB PopulateSubscription Error: ", e.StackTrace, EventLogController.EventLogType.HOST_ALERT);
        }

    }
    
    /// <summary>
    /// Construct the trial end date based on the occurances and designated trial Interval
    /// </summary>
    /// <param name="trialInterval"></param>
    /// <param name="trialOccurances"></param>
    /// <returns></returns>
    public string CalcTrialEndDate(string trialInterval, int trialOccurances, string recurringStartDate)
    {

        // An empty string is returned when trialInterval matches no case.
        string TrialEndDate = "";


        // In every case, a recurringStartDate starting with "00" makes the end date an offset from
        // now; otherwise the current year is prefixed to recurringStartDate as month-day text. A
        // null value or one shorter than two characters throws.
        switch (trialInterval)
        {
           
            case "Daily":
                if (recurringStartDate.Substring(0, 2) == "00")
                {
                    //Trial end date is current date + the number of occurences.
                    DateTime TED = System.DateTime.Now;
                    // Two trial occurrences give a date three days from now.
                    TED = TED.AddDays(trialOccurances+1);
                    TrialEndDate = TED.ToString("yyyy-MM-dd");
                }
                else
                {
                    //Trial End date is when the recurring start.(recurringStartDate)
                    DateTime TED = System.DateTime.Now;
                    TrialEndDate = TED.Year.ToString() + "-" +  recurringStartDate;
                }
                break;
            case "Weekly":
                if (recurringStartDate.Substring(0, 2) == "00")
                {
                    //Trial end date is current date + the number of occurences.
                    DateTime TED = System.DateTime.Now;
                    // Offsets by days, the same as Daily: two occurrences give three days from
                    // now.
                    TED = TED.AddDays(trialOccurances + 1);
                    TrialEndDate = TED.ToString("yyyy-MM-dd");
                }
                else
                {
                    //Trial End date is when the recurring start.(recurringStartDate)
                    DateTime TED = System.DateTime.Now;
                    TrialEndDate = TED.Year.ToString() + "-" + recurringStartDate;
                }
                break;
            case "2Weeks":
                if (recurringStartDate.Substring(0, 2) == "00")
                {
                    //Trial end date is current date + the number of occurences.
                    DateTime TED = System.DateTime.Now;
                    // Two occurrences give 2 * 14 + 14 = 42 days from now.
                    TED = TED.AddDays((trialOccurances * 14) + 14);
                    TrialEndDate = TED.ToString("yyyy-MM-dd");
                }
                else
                {
                    //Trial End date is when the recurring start.(recurringStartDate)
                    DateTime TED = System.DateTime.Now;
                    TrialEndDate = TED.Year.ToString() + "-" + recurringStartDate;
                }
                break;            
            case "Monthly":
                 if (recurringStartDate.Substring(0,2) == "00")
                {
                    //Trial end date is current date + the number of occurences.
                    DateTime TED = System.DateTime.Now;
                    TED = TED.AddMonths(trialOccurances +1);
                    TrialEndDate = TED.ToString("yyyy-MM-dd");
                }
                else
                {
                    //Trial End date is when the recurring start.(recurringStartDate)
                    DateTime TED = System.DateTime.Now;
                    TrialEndDate = TED.Year.ToString() + "-" +  recurringStartDate;
                }
                break;            
            case "2Months":
                 if (recurringStartDate.Substring(0,2) == "00")
                {
                    //Trial end date is current date + the number of occurences.
                    DateTime TED = System.DateTime.Now;
                    // Two occurrences give 2 * 14 + 2 = 30 months from now.
                    TED = TED.AddMonths((trialOccurances * 14) + 2);
                    TrialEndDate = TED.ToString("yyyy-MM-dd");
                }
                else
                {
                    //Trial End date is when the recurring start.(recurringStartDate)
                    DateTime TED = System.DateTime.Now;
                    TrialEndDate = TED.Year.ToString() + "-" + recurringStartDate;
                }
                break;            
            case "Quarterly":
                 if (recurringStartDate.Substring(0,2) == "00")
                {
                    //Trial end date is current date + the number of occurences.
                    DateTime TED = System.DateTime.Now;
                    // Two occurrences give 2 * 3 + 1 = 7 months from now.
                    TED = TED.AddMonths((trialOccurances * 3) + 1);
                    TrialEndDate = TED.ToString("yyyy-MM-dd");
                }
                else
                {
                    //Trial End date is when the recurring start.(recurringStartDate)
                    DateTime TED = System.DateTime.Now;
                    TrialEndDate = TED.Year.ToString() + "-" +  recurringStartDate;
                }
                break;            
            case "Semiannual":
                 if (recurringStartDate.Substring(0,2) == "00")
                {
                    //Trial end date is current date + the number of occurences.
                    DateTime TED = System.DateTime.Now;
                    // Two occurrences give 2 * 6 + 6 = 18 months from now.
                    TED = TED.AddMonths((trialOccurances * 6) + 6);
                    TrialEndDate = TED.ToString("yyyy-MM-dd");
                }
                else
                {
                    //Trial End date is when the recurring start.(recurringStartDate)
                    DateTime TED = System.DateTime.Now;
                    TrialEndDate = TED.Year.ToString() + "-" + recurringStartDate;
                }
                break;            
            case "Yearly":
                 if (recurringStartDate.Substring(0,2) == "00")
                {
                    //Trial end date is current date + the number of occurences.
                    DateTime TED = System.DateTime.Now;
                    // Two occurrences give three years from now.
                    TED = TED.AddYears(trialOccurances +1);
                    TrialEndDate = TED.ToString("yyyy-MM-dd");
                }
                else
                {
                    //Trial End date is when the recurring start.(recurringStartDate)
                    DateTime TED = System.DateTime.Now;
                    TrialEndDate = TED.Year.ToString() + "-" +  recurringStartDate;
                }
                break;            
        }
        return TrialEndDate;
    }

    /// <summary>
    /// Cancel the Authorize.net subscription
    /// </summary>
    /// <param name="TransID"></param>
    /// <returns></returns>
    public PaymentStatusInfo CancelAuthNetSub(int SubID,string TransID)
    {
        bool ok = true;

        // Must be set before PopulateCancelSubscription, which copies this static field into the
        // request. It also replaces any id left behind by an earlier create.
        _subscriptionId = TransID;

        ARBCancelSubscriptionRequest request = new ARBCancelSubscriptionRequest();

        PaymentStatusInfo status = new PaymentStatusInfo();

        //  populate request
        PopulateCancelSubscription(request);

        object response = null;

        XmlDocument xmldoc = null;

        // Uses the same post, parse and read chain as CreateSubscription but has no try block of
        // its own, so an exception thrown in ProcessResponse reaches the caller.
        ok = PostRequest(request, out xmldoc);

        if (ok)
        {
            ok = ProcessXmlResponse(xmldoc, out response);
        }
        if (ok)
        {
            status = ProcessResponse(response);
        }

        // Maps the gateway result to the module's wording: a result code of Ok becomes "Approved",
        // and every other code becomes "Declined".
        if (status.Status.ToUpper() == "OK")
        {
            status.Status = "Approved";
        }
        else
        {
            status.Status = "Declined";
        }
        

        return status;

    }

    /// <summary>
    /// Populate cancel subscription request
    /// </summary>
    /// <param name="request"></param>
    private void PopulateCancelSubscription(ARBCancelSubscriptionRequest request)
    {

        ARBSubscription Subscription = new ARBSubscription();

        ARBCreditCard creditCard = new ARBCreditCard();

        // Reads the static id that CancelAuthNetSub set just before this call.
        request.subscriptionId = _subscriptionId;

        PopulateMerchantAuthentication(request);

    }
    
    private bool PostRequest(object apiRequest, out XmlDocument xmldoc)
    {
        bool returnVal = false;
        xmldoc = null;
        try
        {            
            // GetURL picks the test or live endpoint from _testMode.
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(GetURL());
            webRequest.Method = "POST";
            webRequest.ContentType = "text/xml";
            webRequest.KeepAlive = true;

            //  serialize
            XmlSerializer ser = new XmlSerializer(apiRequest.GetType());
            // Serializes the request by its runtime type, so both create and cancel requests go
            // through here. The XML is written as UTF-8 straight into the request stream.
            XmlWriter writer = new XmlTextWriter(webRequest.GetRequestStream(), Encoding.UTF8);
            ser.Serialize(writer, apiRequest);
            // Closing the writer closes the request stream, and that has to happen before
            // GetResponse so the body is complete.
            writer.Close();

            //  get response
            WebResponse webResponse = webRequest.GetResponse();

            xmldoc = new XmlDocument();
            
            xmldoc.Load(XmlReader.Create(webResponse.GetResponseStream()));

            EventLogController _eventLog = new EventLogController();
            // Every reply, success or error, is logged in full as a host alert.
            _eventLog.AddLog("In PostRequest() XML Response: ", xmldoc.OuterXml, EventLogController.EventLogType.HOST_ALERT);

            returnVal = true;
        }
        catch(Exception e)
        {
            EventLogController _eventLog = new EventLogController();
            _eventLog.AddLog("ARB Error in PostRequest(): ", e.Message, EventLogController.EventLogType.HOST_ALERT);
            _eventLog.AddLog("ARB Stacktrace from PostRequest(): ", e.StackTrace, EventLogController.EventLogType.HOST_ALERT);
            // Any network, serialization or XML load failure returns false, and xmldoc may still
            // be null.
            returnVal = false;
        }

        return returnVal;
    }

    private bool ProcessXmlResponse(XmlDocument xmldoc, out object apiResponse)
    {
        bool result = true;
        apiResponse = null;
        try
        {
            XmlSerializer serializer;

            // Chooses the response type from the root element's name and deserializes that
            // element's OuterXml into it.
            switch (xmldoc.DocumentElement.Name)
            {
                case "ARBCreateSubscriptionResponse":
                serializer = new XmlSerializer(typeof(ARBCreateSubscriptionResponse));
                apiResponse = (ARBCreateSubscriptionResponse)serializer.Deserialize(new StringReader(xmldoc.DocumentElement.OuterXml));
                break;
                case "ARBUpdateSubscriptionResponse":
                serializer = new XmlSerializer(typeof(ARBUpdateSubscriptionResponse));
                apiResponse = (ARBUpdateSubscriptionResponse)serializer.Deserialize(new StringReader(xmldoc.DocumentElement.OuterXml));
                break;
                case "ARBCancelSubscriptionResponse":
                serializer = new XmlSerializer(typeof(ARBCancelSubscriptionResponse));
                apiResponse = (ARBCancelSubscriptionResponse)serializer.Deserialize(new StringReader(xmldoc.DocumentElement.OuterXml));
                break;
                // An error reply is deserialized and result stays true, so the caller still passes
                // it to ProcessResponse, which reads its result code.
                case "ErrorResponse":
                
                serializer = new XmlSerializer(typeof(ErrorResponse));
                apiResponse = (ErrorResponse)serializer.Deserialize(new StringReader(xmldoc.DocumentElement.OuterXml));
                //  Log Error to eventlog
                EventLogController _eventLog = new EventLogController();

                _eventLog.AddLog("In ProcessXMLResponse() apiResponse: ", apiResponse.ToString(), EventLogController.EventLogType.HOST_ALERT);
                break;
                
                // An unrecognised root name logs the raw XML and returns false, with apiResponse
                // left null.
                default:                
                //  Log Error to eventlog
                EventLogController _eventLog2 = new EventLogController();

                _eventLog2.AddLog("In ProcessXMLResponse() apiResponse: ", xmldoc.OuterXml, EventLogController.EventLogType.HOST_ALERT);
                
                result = false;
                
                break;
            }            
        }
        catch (Exception e)
        {
            //  Log Error to eventlog
            EventLogController _eventLog = new EventLogController();

            _eventLog.AddLog("ARBManager ProcessXMLResponse() Error: ", e.Message, EventLogController.EventLogType.HOST_ALERT);
            _eventLog.AddLog("ARBManager ProcessXMLResponse() Stacktrace: ", e.StackTrace, EventLogController.EventLogType.HOST_ALERT);
            result = false;
            apiResponse = null;
        }
        return result;
    }

    private PaymentStatusInfo ProcessResponse(object response)
    {
        // The cast needs the parsed object to be an ANetApiResponse so that the shared messages
        // block can be read.
        ANetApiResponse apiResponse = (ANetApiResponse)response;


        PaymentStatusInfo status = new PaymentStatusInfo();
        Messages ResponseMessages = new Messages();

        // Set to the enum name of the result code, for example "Ok"; ProcessARB and
        // CancelAuthNetSub compare it after upper-casing.
        status.Status = apiResponse.messages.resultCode.ToString();        

        if (( apiResponse.messages.resultCode) == Messages.MessageType.Ok)
        {
            // Only a create reply carries a subscription id; for cancel and update replies, only
            // Status is set on success.
            if (response.GetType() == typeof(ARBCreateSubscriptionResponse))
            {
                ARBCreateSubscriptionResponse getResponse = (ARBCreateSubscriptionResponse)response;

                // Writes the shared static id that ProcessARB checks right after
                // CreateSubscription returns.
                _subscriptionId = getResponse.subscriptionId;

                status.Status = Convert.ToString(apiResponse.messages.resultCode);
                status.TransID = getResponse.subscriptionId;
                 
             // Each pass overwrites Notes, so only the last message is kept, formatted as "[code]
             // text".
             for (int j = 0; j < apiResponse.messages.message.Length; j++)
                {
                    status.Notes = "[" + Convert.ToString(apiResponse.messages.message[j].code) + "] " + Convert.ToString(apiResponse.messages.message[j].text);
                }
            }
        }
        else
        {
            status.Status = Convert.ToString(apiResponse.messages.resultCode);

            // On a non-Ok result, every message is logged, but Notes still ends up holding only
            // the last one.
            for (int j = 0; j < apiResponse.messages.message.Length; j++)
            {
                status.Notes = "[" + Convert.ToString(apiResponse.messages.message[j].code) + "] " + Convert.ToString(apiResponse.messages.message[j].text);
                //  Log Error to eventlog
                EventLogController _eventLog = new EventLogController();

                _eventLog.AddLog("In ProcessResponse() API Response: ", status.Notes, EventLogController.EventLogType.HOST_ALERT);
            }
        }

        return status;
    }

    /// <summary>
    /// Takes the ANetApiRequest base type so that both create and cancel requests can be stamped
    /// with the stored credentials.
    /// </summary>
    private void PopulateMerchantAuthentication(ANetApiRequest request)
    {
        request.merchantAuthentication = new MerchantAuthentication();
        request.merchantAuthentication.name = _merchantId;
        request.merchantAuthentication.transactionKey = _regKey;
    }       

    private string GetURL()
    {
        string ARBUrl = string.Empty;
        // Test mode posts to the gateway's test host and live mode to its production host; both
        // use the same XML API path.
        if (_testMode)
        {
            ARBUrl = "https://apitest.authorize.net/xml/v1/request.api";
        }
        else
        {
            ARBUrl = "https://api.authorize.net/xml/v1/request.api";
        }
        return ARBUrl;
    }
    #endregion

}
