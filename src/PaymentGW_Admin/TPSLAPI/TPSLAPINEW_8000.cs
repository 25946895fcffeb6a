namespace PaymentGW_Admin.TPSLAPI
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
    public class validateMerchantDetailsRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Name = "validateMerchantDetails", Namespace = "http://www.tpslutil.recon.com", Order = 0)]
        public PaymentGW_Admin.TPSLAPI.validateMerchantDetailsRequestBody Body;

        public validateMerchantDetailsRequest()
        {
        }

        public validateMerchantDetailsRequest(PaymentGW_Admin.TPSLAPI.validateMerchantDetailsRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)]
    public class validateMerchantDetailsResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Name = "validateMerchantDetailsResponse", Namespace = "http://www.tpslutil.recon.com", Order = 0)]
        public PaymentGW_Admin.TPSLAPI.validateMerchantDetailsResponseBody Body;

        public validateMerchantDetailsResponse()
        {
        }

        public validateMerchantDetailsResponse(PaymentGW_Admin.TPSLAPI.validateMerchantDetailsResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReconGlobalClient : System.ServiceModel.ClientBase<PaymentGW_Admin.TPSLAPI.ReconGlobal>, PaymentGW_Admin.TPSLAPI.ReconGlobal
    {

        public ReconGlobalClient()
        {
        }

        public ReconGlobalClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public ReconGlobalClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ReconGlobalClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ReconGlobalClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PaymentGW_Admin.TPSLAPI.validateMerchantDetailsResponse PaymentGW_Admin.TPSLAPI.ReconGlobal.validateMerchantDetails(PaymentGW_Admin.TPSLAPI.validateMerchantDetailsRequest request)
        {
            return base.Channel.validateMerchantDetails(request);
        }

        public string validateMerchantDetails(string userid, string password, string mrctCode, string mrctTxnId, string txnDate, string tpslTxnId, string tranStatus)
        {
            PaymentGW_Admin.TPSLAPI.validateMerchantDetailsRequest inValue = new PaymentGW_Admin.TPSLAPI.validateMerchantDetailsRequest();
            inValue.Body = new PaymentGW_Admin.TPSLAPI.validateMerchantDetailsRequestBody();
            inValue.Body.userid = userid;
            inValue.Body.password = password;
            inValue.Body.mrctCode = mrctCode;
            inValue.Body.mrctTxnId = mrctTxnId;
            inValue.Body.txnDate = txnDate;
            inValue.Body.tpslTxnId = tpslTxnId;
            inValue.Body.tranStatus = tranStatus;
            PaymentGW_Admin.TPSLAPI.validateMerchantDetailsResponse retVal = ((PaymentGW_Admin.TPSLAPI.ReconGlobal)(this)).validateMerchantDetails(inValue);
            return retVal.Body.validateMerchantDetailsReturn;
        }
    }
}
