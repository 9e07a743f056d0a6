/*
 * Charges a card through E-xact in one synchronous SendAndCommit call, sending the cart total
 * rounded to two decimals with the card and customer details, and maps the reply to an approved or
 * declined PaymentStatus.
 */
using System;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.EXact;

namespace Valvilio.Modules.Gateway{internal sealed class EXactGateway : ValvilioDirectGateway{public override string Name{get{return "E-xact";}
}
/// <summary>
/// Success only when EXact_Resp_Code equals "00"; EXact_Message always fills Notes, while the
/// authorization and sequence numbers are copied only on success.
/// </summary>
public override PaymentStatus Process(ICustomer customer, IAccount account){PaymentStatus ps=new PaymentStatus();decimal total = System.Math.Round(ShoppingCart.Total,2);Transaction transaction=new Transaction();transaction.ExactID = MerchantId;transaction.Password = MerchantKey;transaction.Transaction_Type = "00";transaction.DollarAmount	= total.ToString();transaction.Card_Number = account.AccountNumber;transaction.Expiry_Date = account.ExpireDate;transaction.CardHoldersName = account.NameOnAccount;transaction.ZipCode = account.CardHolderZip;transaction.Client_Email	= customer.Email;TransactionResult r = null;Service service=new Service();r = service.SendAndCommit(transaction);ps.Success = r.EXact_Resp_Code.Equals("00");ps.Notes = r.EXact_Message;if (ps.Success) {ps.Status = "Approved";ps.AuthCode = r.Authorization_Num;ps.TransID = r.SequenceNo;}else{ps.Status = "Declined";}return ps;}}}
