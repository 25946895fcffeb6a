namespace LORNELIA
{
    /// <summary>
    /// Reply envelope of the IOB API: data is the encrypted JSON (TxnStatusRes), hmac its
    /// signature. Read by JSonHelper.ConvertJSonToObject like the other LORNELIA classes.
    /// </summary>
    public class TokenHmacRes
    {
        public string data { get; set; }
        public string hmac { get; set; }
    }
}
