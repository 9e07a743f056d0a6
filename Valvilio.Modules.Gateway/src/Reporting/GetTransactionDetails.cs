/*
 * Builds a payment history list of settled transactions whose batches fall between two settlement
 * dates. Run asks for the settled batches in the range. For each batch it calls GetTranList to get
 * transaction summaries, then calls GetTranDetailList for each transaction, and merges the summary
 * and details into one PayHistCommonInfo. Each of the three methods writes the shared static
 * environment and credentials itself before its request, so each can be called on its own, and
 * each call overwrites the values set by the one before. Empty batches and missing details are
 * logged as admin alerts in the DNN event log and skipped, so they do not stop the report.
 */
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using DotNetNuke.Framework;
using DotNetNuke.Services.Log.EventLog;
using Valvilio.Modules.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valvilio.Modules.Gateway.Reporting
{
    /// <summary>
    /// Holds no fields; an instance only groups the three gateway calls, and RefundTransaction
    /// creates one just to call GetTranDetailList.
    /// </summary>
    public class GetTransactionDetails
    {
        /// <summary>
        /// Run a payment history report from the gateway
        /// </summary>
        /// <param name="ApiLoginID"></param>
        /// <param name="ApiTransactionKey"></param>
        /// <param name="TestMode"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public List<PayHistCommonInfo> Run(string ApiLoginID, string ApiTransactionKey, bool TestMode, DateTime fromDate, DateTime toDate)
        {
            // The list stays empty when the batch request is not Ok or when no batches are
            // returned.
            List<PayHistCommonInfo> ret = new List<PayHistCommonInfo>();

            // Production is the default and is replaced by sandbox only when TestMode is true.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
            if (TestMode)
            {
                //Set to Sandbox if testing mode
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
            }
            // These static credentials are reassigned with the same values by GetTranList and
            // GetTranDetailList during the loops below.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };

            // Each optional value is paired with its Specified flag set to true, which is how
            // XmlSerializer-generated types decide to send a value type; without these flags the
            // date range would not be sent.
            getSettledBatchListRequest batchRequest = new getSettledBatchListRequest
            {
                firstSettlementDate = fromDate,
                firstSettlementDateSpecified = true,
                includeStatistics = false,
                includeStatisticsSpecified = true,
                lastSettlementDate = toDate,
                lastSettlementDateSpecified = true
            };

            // instantiate the controller that will call the service
            var controller = new getSettledBatchListController(batchRequest);
            // The batch response is read below without a null check, so this call must return a
            // response for Run to continue.
            controller.Execute();

            // get the response from the service (errors contained if any)
            getSettledBatchListResponse response = controller.GetApiResponse();

            //validate
            if (response.messages.resultCode == messageTypeEnum.Ok)
            {
                // An Ok result with no batch list means nothing settled in the range, and an empty
                // list is returned.
                if (response.batchList == null)
                {
                    EventLogController.Instance.AddLog("getSettledBatchListController() returned No batches", "", EventLogController.EventLogType.ADMIN_ALERT);
                    return ret;
                }

                // Gateway requests grow with the data: one for the batch list, one per batch and
                // one per transaction. For example, two batches holding 3 and 4 transactions take
                // 1 + 2 + 7 = 10 requests.
                foreach (batchDetailsType batch in response.batchList)
                {
                    EventLogController.Instance.AddLog("Calling GetTranList() - Batch ID:", batch.batchId, EventLogController.EventLogType.ADMIN_ALERT);
                    transactionSummaryType[] transList = GetTranList(ApiLoginID, ApiTransactionKey, TestMode, batch.batchId);
                    // A null or empty summary array is treated as an empty batch and skipped.
                    if (transList == null || !transList.Any())
                    {
                        EventLogController.Instance.AddLog("No transactions returned by GetTranList() - Batch ID:", batch.batchId, EventLogController.EventLogType.ADMIN_ALERT);
                        continue;
                    }

                    EventLogController.Instance.AddLog("Processing Batch ID:", batch.batchId, EventLogController.EventLogType.ADMIN_ALERT);
                    // Reset for each batch; int.TryParse below also writes 0 on failure, so a
                    // value never carries over from one transaction to the next.
                    int i_order = 0;
                    foreach (transactionSummaryType tranSum in transList)
                    {
                        EventLogController.Instance.AddLog("Call GetTranDetailList() - Trans ID:", tranSum.transId, EventLogController.EventLogType.ADMIN_ALERT);
                        // A null result means the details call returned no response or no
                        // transaction, and that transaction is left out of the report.
                        transactionDetailsType tranDeets = GetTranDetailList(ApiLoginID, ApiTransactionKey, TestMode, tranSum.transId);
                        if (tranDeets == null)
                        {
                            EventLogController.Instance.AddLog("No transactions returned by GetTranDetailList() - Trans ID:", tranSum.transId, EventLogController.EventLogType.ADMIN_ALERT);
                            continue;
                        }

                        EventLogController.Instance.AddLog("Processing Transaction ID:", tranSum.transId, EventLogController.EventLogType.ADMIN_ALERT);
                        PayHistCommonInfo pay = new PayHistCommonInfo();
                        // Only response code 1 is reported as approved; every other code is
                        // reported as declined.
                        if (tranDeets.responseCode == 1)
                        {
                            pay.Success = true;
                            pay.Status = "Approved";
                            pay.Notes = "Approved. TransactionID: " + tranSum.transId;
                        }
                        else
                        {
                            pay.Success = false;
                            pay.Status = "Declined";
                            pay.Notes = "Declined. TransactionID: " + tranSum.transId;
                        }
                        pay.TransID = tranSum.transId;
                        pay.AuthCode = tranDeets.authCode;

                        pay.IsRecurring = false;
                        // A subscription ID greater than zero marks the transaction as recurring;
                        // otherwise SubscriptionID keeps its default.
                        if (tranSum.subscription != null && tranSum.subscription.id > 0)
                        {
                            pay.SubscriptionID = tranSum.subscription.id;
                            pay.IsRecurring = true;
                        }

                        //check order number
                        int.TryParse(tranSum.invoiceNumber, out i_order);

                        // The invoice number becomes the order ID when it parses as an integer,
                        // otherwise 0; for example "1045" gives 1045 and "INV-12" gives 0.
                        pay.OrderID = i_order;
                        int tmp;
                        // A customer ID that does not parse as an integer is stored as 0.
                        int.TryParse(tranDeets.customer.id, out tmp);
                        pay.CustomerID = tmp;
                        // The name comes from the summary, and the address fields come from the
                        // billing record in the details.
                        pay.BillingName = tranSum.firstName + " " + tranSum.lastName;
                        pay.BillingAddress = tranDeets.billTo.address;
                        pay.BillingCity = tranDeets.billTo.city;
                        pay.BillingState = tranDeets.billTo.state;
                        pay.BillingZip = tranDeets.billTo.zip;
                        pay.BillingCountry = tranDeets.billTo.country;

                        // Every account type other than "eCheck" is reported as a credit card; for
                        // eCheck, the masked bank account in the details decides between savings
                        // and checking.
                        if (tranSum.accountType != "eCheck")
                        {
                            pay.PayType = "CreditCard";
                        }
                        else
                        {
                            if (((bankAccountMaskedType)(tranDeets.payment.Item)).accountType == bankAccountTypeEnum.savings)
                            {
                                pay.PayType = "Savings";
                            }
                            else
                            {
                                pay.PayType = "Checking";
                            }
                        }

                        pay.TransType = "Sale";
                        pay.AcctNo = "";
                        // The gateway's masking character X is swapped for *, so "XXXX1111"
                        // becomes "****1111".
                        pay.MaskAcctNo = tranSum.accountNumber.Replace('X', '*');
                        pay.ExpRoute = "";
                        pay.CVV = "";
                        // The settled amount from the summary is used as the payment amount.
                        pay.Amount = tranSum.settleAmount;
                        pay.InvoiceNo = tranSum.invoiceNumber;
                        pay.PONumber = "";
                        // PayDate, ClearDate and DateModified take the local time when the report
                        // runs, not the gateway's transaction times.
                        pay.PayDate = DateTime.Now;
                        pay.ClearDate = DateTime.Now;
                        pay.AdminNotes = "";
                        pay.DateModified = DateTime.Now;
                        ret.Add(pay);
                    }
                }
            }
            else
            {
                // A result code other than Ok is only logged, and Run returns the empty list.
                EventLogController.Instance.AddLog("getSettledBatchListController() returned NOT OK", "", EventLogController.EventLogType.ADMIN_ALERT);
            }

            return ret;
        }

        /// <summary>
        /// get details of an individual transaction
        /// </summary>
        /// <param name="ApiLoginID"></param>
        /// <param name="ApiTransactionKey"></param>
        /// <param name="TestMode"></param>
        /// <param name="tranID">gateway transaction id</param>
        /// <returns></returns>
        public transactionDetailsType GetTranDetailList(string ApiLoginID, string ApiTransactionKey, bool TestMode, string tranID)
        {
            // The environment and credentials are set here again, so RefundTransaction can call
            // this method without calling Run first.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
            if (TestMode)
            {
                //Set to Sandbox if testing mode
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
            }
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };

            //create transaction details request
            getTransactionDetailsRequest transactionRequest = new getTransactionDetailsRequest
            {
                transId = tranID
            };

            // instantiate the controller that will call the service
            var controller = new getTransactionDetailsController(transactionRequest);
            controller.Execute();

            // get the response from the service (errors contained if any)
            getTransactionDetailsResponse response = controller.GetApiResponse();
            // A null response yields null instead of throwing, and Run and RefundTransaction both
            // treat null as "no details".
            return response?.transaction;
        }

        /// <summary>
        /// get a list of all transactions in a given batch
        /// </summary>
        /// <param name="ApiLoginID"></param>
        /// <param name="ApiTransactionKey"></param>
        /// <param name="TestMode"></param>
        /// <param name="batchID"></param>
        /// <returns></returns>
        public transactionSummaryType[] GetTranList(string ApiLoginID, string ApiTransactionKey, bool TestMode, string batchID)
        {
            // The same static setup as the other methods, so this method also works when called
            // alone.
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
            if (TestMode)
            {
                //Set to Sandbox if testing mode
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
            }
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };

            //create transaction list request
            getTransactionListRequest batchRequest = new getTransactionListRequest
            {
                batchId = batchID
            };

            // instantiate the controller that will call the service
            var controller = new getTransactionListController(batchRequest);
            // Each call fetches the summaries for exactly one batch, identified by batchID.
            controller.Execute();

            // get the response from the service (errors contained if any)
            getTransactionListResponse response = controller.GetApiResponse();
            // The array is returned as the gateway gives it; Run treats a null or empty array as a
            // batch with nothing to process.
            return response.transactions;
        }
    }
}
