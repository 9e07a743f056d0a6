/*
 * Refunds an earlier transaction. It looks up the original through
 * GetTransactionDetails.GetTranDetailList, rebuilds the payment data from the masked card or bank
 * account in those details, and sends a refundTransaction that references the original transaction
 * ID. Run sets the static environment and credentials, GetTranDetailList sets them again to the
 * same values, and the refund request then runs under them. A PaymentStatus that starts as
 * DECLINED carries the outcome, and its Notes and Status are replaced by the most specific gateway
 * message available.
 */
using AuthorizeNet.Api.Contracts.V1;
using AuthorizeNet.Api.Controllers;
using AuthorizeNet.Api.Controllers.Bases;
using Valvilio.Modules.Common;
using System;

namespace Valvilio.Modules.Gateway.Reporting
{
    public static class RefundTransaction
    {
        /// <summary>
        /// Run a refund from the AuthorizeNet website
        /// </summary>
        /// <param name="ApiLoginID"></param>
        /// <param name="ApiTransactionKey"></param>
        /// <param name="TestMode"></param>
        /// <param name="Amount"></param>
        /// <param name="TransactionID"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="Description"></param>
        /// <param name="PayType"></param>
        /// <returns></returns>
        public static PaymentStatus Run(string ApiLoginID, string ApiTransactionKey, bool TestMode, decimal Amount, string TransactionID, string InvoiceNo, string Description, string PayType)
        {
            // These defaults are returned unchanged when the original transaction cannot be
            // fetched or was not approved (response code other than 1); in those cases no refund
            // request is sent.
            PaymentStatus ret = new PaymentStatus { Success = false, Amount = Amount, Notes = "Error: could not get details of original transaction", Status = "DECLINED" };

            if (TestMode)
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.SANDBOX;
            }
            else
            {
                ApiOperationBase<ANetApiRequest, ANetApiResponse>.RunEnvironment = AuthorizeNet.Environment.PRODUCTION;
            }
            ApiOperationBase<ANetApiRequest, ANetApiResponse>.MerchantAuthentication = new merchantAuthenticationType()
            {
                name = ApiLoginID,
                ItemElementName = ItemChoiceType.transactionKey,
                Item = ApiTransactionKey,
            };

            // A fresh instance is enough because GetTransactionDetails keeps no state.
            transactionDetailsType tr = new GetTransactionDetails().GetTranDetailList(ApiLoginID, ApiTransactionKey, TestMode, TransactionID);
            // Only originals with response code 1 go on to the refund stage.
            if (tr != null && tr.responseCode == 1)
            {
                paymentType payment = null;

                //send back refund
                creditCardType cc = null;
                bankAccountType bank = null;
                // The card path is taken for every PayType except exactly "Checking" or "Savings",
                // including null or unrecognised values; for example, "Card" is refunded as a
                // card.
                if (PayType == "CreditCard" || (PayType != "Checking" && PayType != "Savings"))
                {
                    // The card number and expiration date are copied from the masked details as
                    // the gateway returned them, and the refund is tied to the original through
                    // refTransId.
                    creditCardMaskedType tc = (creditCardMaskedType)tr.payment.Item;
                    cc = new creditCardType { cardNumber = tc.cardNumber, expirationDate = tc.expirationDate };
                    payment = new paymentType { Item = cc };
                }
                else
                {
                    bankAccountMaskedType bankMask = (bankAccountMaskedType)tr.payment.Item;
                    // The eCheck type is fixed as PPD, and the account type comes from the PayType
                    // argument, not from the original transaction's account type.
                    bank = new bankAccountType
                    {
                        accountNumber = bankMask.accountNumber,
                        routingNumber = bankMask.routingNumber,
                        echeckTypeSpecified = true,
                        echeckType = echeckTypeEnum.PPD,
                        nameOnAccount = bankMask.nameOnAccount,
                        bankName = bankMask.bankName,
                        accountTypeSpecified = true,
                        accountType = (PayType == "Savings") ? bankAccountTypeEnum.savings : bankAccountTypeEnum.checking,
                    };
                    payment = new paymentType { Item = bank };
                }
                if (payment != null)
                {
                    // refTransId carries the original transaction ID, and Amount is sent as passed
                    // by the caller.
                    var transactionRequest = new transactionRequestType
                    {
                        transactionType = transactionTypeEnum.refundTransaction.ToString(),
                        order = new orderType { invoiceNumber = InvoiceNo, description = Description },
                        payment = payment,
                        amount = Amount,
                        refTransId = TransactionID
                    };
                    var request = new createTransactionRequest { transactionRequest = transactionRequest };

                    // instantiate the controller that will call the service
                    var controller = new createTransactionController(request);
                    // The refund runs under the environment and credentials that GetTranDetailList
                    // set most recently, with the same values Run set.
                    controller.Execute();

                    // get the response from the service (errors contained if any)
                    var response = controller.GetApiResponse();

                    //validate
                    if (response != null)
                    {
                        if (response.messages.resultCode == messageTypeEnum.Ok)
                        {
                            // An Ok result with transaction messages is the only success path, and
                            // it reports Status "True" together with the new transaction and auth
                            // codes.
                            if (response.transactionResponse.messages != null)
                            {
                                ret.Success = true;
                                ret.Notes = response.transactionResponse.messages[0].description;
                                ret.TransID = response.transactionResponse.transId;
                                ret.AuthCode = response.transactionResponse.authCode;
                                ret.Status = "True";
                            }
                            else if (response.transactionResponse.errors != null)
                            {
                                ret.Notes = "Error: " + response.transactionResponse.errors[0].errorText;
                                // Unlike the default, Status here holds the gateway's error code
                                // instead of DECLINED.
                                ret.Status = response.transactionResponse.errors[0].errorCode;
                            }
                        }
                        else
                        {
                            if (response.transactionResponse != null && response.transactionResponse.errors != null)
                            {
                                ret.Notes = "Error: " + response.transactionResponse.errors[0].errorText;
                                ret.Status = response.transactionResponse.errors[0].errorCode;
                            }
                            else
                            {
                                // When there are no transaction-level errors, the first top-level
                                // message supplies both the note and the status code.
                                ret.Notes = "Error: " + response.messages.message[0].text;
                                ret.Status = response.messages.message[0].code;
                            }
                        }
                    }
                    else
                    {
                        // A null response keeps Status as DECLINED and asks the caller to retry
                        // later.
                        ret.Notes = "Error: could not refund this transaction at this time. Please try again later";
                    }
                }
                else
                {
                    ret.Notes = "Error: could not get payment info of original transaction";
                }
            }
            // Every path returns the same PaymentStatus instance, with Amount echoing the
            // requested refund amount.
            return ret;
        }
    }
}
