/*
 * Has every field of TxnStatusReq plus merchanttxnid and txnstatus, all held as strings, so the
 * amount and status are text too.
 */
namespace LORNELIA
{
    public class TxnStatusRes
    {
        public string merchantid { get; set; }
        public string merchantsubid { get; set; }
        public string action { get; set; }
        public string feetype { get; set; }
        public string totalamt { get; set; }
        public string merchanttxnid { get; set; }
        public string trackid { get; set; }
        public string tokenid { get; set; }
        public string txnstatus { get; set; }
    }
}
