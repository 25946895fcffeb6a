//------------------------------------------------------------------------------
// Service contract and message bodies of the TechProcess (TPSL) reconciliation service
// (ReconGlobal, namespace http://www.tpslutil.recon.com). The message contracts and
// ReconGlobalClient are in TPSLAPINEW_8000.cs.
// The default ReconGlobalClient() constructor reads the client endpoint whose contract is
// "TPSLAPI.ReconGlobal" from <system.serviceModel><client> (basicHttpBinding).
//------------------------------------------------------------------------------

namespace PaymentGW_Admin.TPSLAPI
{
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.tpslutil.recon.com", ConfigurationName = "TPSLAPI.ReconGlobal")]
    public interface ReconGlobal
    {

        // CODEGEN: Generating message contract since element name userid from namespace http://www.tpslutil.recon.com is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action = "", ReplyAction = "*")]
        PaymentGW_Admin.TPSLAPI.validateMerchantDetailsResponse validateMerchantDetails(PaymentGW_Admin.TPSLAPI.validateMerchantDetailsRequest request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.tpslutil.recon.com")]
    public partial class validateMerchantDetailsRequestBody
    {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 0)]
        public string userid;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 1)]
        public string password;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 2)]
        public string mrctCode;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 3)]
        public string mrctTxnId;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 4)]
        public string txnDate;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 5)]
        public string tpslTxnId;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 6)]
        public string tranStatus;

        public validateMerchantDetailsRequestBody()
        {
        }

        public validateMerchantDetailsRequestBody(string userid, string password, string mrctCode, string mrctTxnId, string txnDate, string tpslTxnId, string tranStatus)
        {
            this.userid = userid;
            this.password = password;
            this.mrctCode = mrctCode;
            this.mrctTxnId = mrctTxnId;
            this.txnDate = txnDate;
            this.tpslTxnId = tpslTxnId;
            this.tranStatus = tranStatus;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://www.tpslutil.recon.com")]
    public partial class validateMerchantDetailsResponseBody
    {

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 0)]
        public string validateMerchantDetailsReturn;

        public validateMerchantDetailsResponseBody()
        {
        }

        public validateMerchantDetailsResponseBody(string validateMerchantDetailsReturn)
        {
            this.validateMerchantDetailsReturn = validateMerchantDetailsReturn;
        }
    }
}
