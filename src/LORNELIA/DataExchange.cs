/*
 * Carries merchant ids, an action, a data string and an hmac string as settable text properties.
 */
namespace LORNELIA
{
    public class DataExchange
    {
        public string merchantid { get; set; }
        public string merchantsubid { get; set; }
        public string action { get; set; }
        public string data { get; set; }
        public string hmac { get; set; }
    }
}
