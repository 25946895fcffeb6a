/*
 * Numeric codes for the hold, release and two fund transfer operations, visible only inside this
 * assembly.
 */
using System.Web.Security;
using FT.GenericBL;
using GenericDBManipulation;

namespace FT.PG.SendRequest
{
    /// <summary>
    /// Enumeration of transaction IDs
    /// </summary>
    internal enum TransactionID
    {
        Hold = 7017,
        Release = 7003,
        FundTransferDirect = 7004,
        FundTransfterWithReleaseHold = 7005
    }
}
