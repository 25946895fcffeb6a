/*
 * Seven string properties: merchant ids, action, fee type, total amount, token id and track id;
 * even the amount is text.
 */
namespace LORNELIA
{
    public class TxnStatusReq
    {
        public string merchantid { get; set; }
        public string merchantsubid { get; set; }
        public string action { get; set; }
        public string feetype { get; set; }
        public string totalamt { get; set; }
        public string tokenid { get; set; }
        public string trackid { get; set; }
    }
}
