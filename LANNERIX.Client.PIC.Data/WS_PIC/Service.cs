namespace LANNERIX.Client.PIC.Data.WS_PIC {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.34209")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="https://www.vendor.example/PIC/2011/02/07")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DefaultResponse1))]
    public class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetSecurityTokenFromChallengeTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSecurityTokenFromUserTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChallengeTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidatePracticeKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetApplicationVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddReferralFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferralFileContentsFromIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProcessPostScriptOperationCompleted;
        
        private System.Threading.SendOrPostCallback ParseReferralFromTextOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public Service() {
            this.Url = global::LANNERIX.Client.PIC.Data.Properties.Settings.Default.PIC_Data_WS_PIC_Service;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetSecurityTokenFromChallengeTokenCompletedEventHandler GetSecurityTokenFromChallengeTokenCompleted;
        
        /// <remarks/>
        public event GetSecurityTokenFromUserTokenCompletedEventHandler GetSecurityTokenFromUserTokenCompleted;
        
        /// <remarks/>
        public event GetChallengeTokenCompletedEventHandler GetChallengeTokenCompleted;
        
        /// <remarks/>
        public event ValidatePracticeKeyCompletedEventHandler ValidatePracticeKeyCompleted;
        
        /// <remarks/>
        public event GetApplicationVersionCompletedEventHandler GetApplicationVersionCompleted;
        
        /// <remarks/>
        public event AddReferralFileCompletedEventHandler AddReferralFileCompleted;
        
        /// <remarks/>
        public event GetReferralFileContentsFromIDCompletedEventHandler GetReferralFileContentsFromIDCompleted;
        
        /// <remarks/>
        public event ProcessPostScriptCompletedEventHandler ProcessPostScriptCompleted;
        
        /// <remarks/>
        public event ParseReferralFromTextCompletedEventHandler ParseReferralFromTextCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.vendor.example/PIC/2011/02/07/GetSecurityTokenFromChallengeToken", RequestNamespace="https://www.vendor.example/PIC/2011/02/07", ResponseNamespace="https://www.vendor.example/PIC/2011/02/07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SecurityResponse GetSecurityTokenFromChallengeToken(string ApplicationKey, string PracticeKey, string OnlineID, string ChallengeToken, string ChallengeAnswer, string Signature64, string ApplicationVersion) {
            object[] results = this.Invoke("GetSecurityTokenFromChallengeToken", new object[] {
                        ApplicationKey,
                        PracticeKey,
                        OnlineID,
                        ChallengeToken,
                        ChallengeAnswer,
                        Signature64,
                        ApplicationVersion});
            return ((SecurityResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetSecurityTokenFromChallengeTokenAsync(string ApplicationKey, string PracticeKey, string OnlineID, string ChallengeToken, string ChallengeAnswer, string Signature64, string ApplicationVersion) {
            this.GetSecurityTokenFromChallengeTokenAsync(ApplicationKey, PracticeKey, OnlineID, ChallengeToken, ChallengeAnswer, Signature64, ApplicationVersion, null);
        }
        
        /// <remarks/>
        public void GetSecurityTokenFromChallengeTokenAsync(string ApplicationKey, string PracticeKey, string OnlineID, string ChallengeToken, string ChallengeAnswer, string Signature64, string ApplicationVersion, object userState) {
            if ((this.GetSecurityTokenFromChallengeTokenOperationCompleted == null)) {
                this.GetSecurityTokenFromChallengeTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSecurityTokenFromChallengeTokenOperationCompleted);
            }
            this.InvokeAsync("GetSecurityTokenFromChallengeToken", new object[] {
                        ApplicationKey,
                        PracticeKey,
                        OnlineID,
                        ChallengeToken,
                        ChallengeAnswer,
                        Signature64,
                        ApplicationVersion}, this.GetSecurityTokenFromChallengeTokenOperationCompleted, userState);
        }
        
        private void OnGetSecurityTokenFromChallengeTokenOperationCompleted(object arg) {
            if ((this.GetSecurityTokenFromChallengeTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSecurityTokenFromChallengeTokenCompleted(this, new GetSecurityTokenFromChallengeTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.vendor.example/PIC/2011/02/07/GetSecurityTokenFromUserToken", RequestNamespace="https://www.vendor.example/PIC/2011/02/07", ResponseNamespace="https://www.vendor.example/PIC/2011/02/07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SecurityResponse GetSecurityTokenFromUserToken(string ApplicationKey, string PracticeKey, string OnlineID, string UserToken, string Signature64, string ApplicationVersion) {
            object[] results = this.Invoke("GetSecurityTokenFromUserToken", new object[] {
                        ApplicationKey,
                        PracticeKey,
                        OnlineID,
                        UserToken,
                        Signature64,
                        ApplicationVersion});
            return ((SecurityResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetSecurityTokenFromUserTokenAsync(string ApplicationKey, string PracticeKey, string OnlineID, string UserToken, string Signature64, string ApplicationVersion) {
            this.GetSecurityTokenFromUserTokenAsync(ApplicationKey, PracticeKey, OnlineID, UserToken, Signature64, ApplicationVersion, null);
        }
        
        /// <remarks/>
        public void GetSecurityTokenFromUserTokenAsync(string ApplicationKey, string PracticeKey, string OnlineID, string UserToken, string Signature64, string ApplicationVersion, object userState) {
            if ((this.GetSecurityTokenFromUserTokenOperationCompleted == null)) {
                this.GetSecurityTokenFromUserTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSecurityTokenFromUserTokenOperationCompleted);
            }
            this.InvokeAsync("GetSecurityTokenFromUserToken", new object[] {
                        ApplicationKey,
                        PracticeKey,
                        OnlineID,
                        UserToken,
                        Signature64,
                        ApplicationVersion}, this.GetSecurityTokenFromUserTokenOperationCompleted, userState);
        }
        
        private void OnGetSecurityTokenFromUserTokenOperationCompleted(object arg) {
            if ((this.GetSecurityTokenFromUserTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSecurityTokenFromUserTokenCompleted(this, new GetSecurityTokenFromUserTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.vendor.example/PIC/2011/02/07/GetChallengeToken", RequestNamespace="https://www.vendor.example/PIC/2011/02/07", ResponseNamespace="https://www.vendor.example/PIC/2011/02/07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ChallengeResponse GetChallengeToken(string ApplicationKey, string PracticeKey, string OnlineID, string Passcode, string Signature64) {
            object[] results = this.Invoke("GetChallengeToken", new object[] {
                        ApplicationKey,
                        PracticeKey,
                        OnlineID,
                        Passcode,
                        Signature64});
            return ((ChallengeResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetChallengeTokenAsync(string ApplicationKey, string PracticeKey, string OnlineID, string Passcode, string Signature64) {
            this.GetChallengeTokenAsync(ApplicationKey, PracticeKey, OnlineID, Passcode, Signature64, null);
        }
        
        /// <remarks/>
        public void GetChallengeTokenAsync(string ApplicationKey, string PracticeKey, string OnlineID, string Passcode, string Signature64, object userState) {
            if ((this.GetChallengeTokenOperationCompleted == null)) {
                this.GetChallengeTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChallengeTokenOperationCompleted);
            }
            this.InvokeAsync("GetChallengeToken", new object[] {
                        ApplicationKey,
                        PracticeKey,
                        OnlineID,
                        Passcode,
                        Signature64}, this.GetChallengeTokenOperationCompleted, userState);
        }
        
        private void OnGetChallengeTokenOperationCompleted(object arg) {
            if ((this.GetChallengeTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetChallengeTokenCompleted(this, new GetChallengeTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.vendor.example/PIC/2011/02/07/ValidatePracticeKey", RequestNamespace="https://www.vendor.example/PIC/2011/02/07", ResponseNamespace="https://www.vendor.example/PIC/2011/02/07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DefaultResponse ValidatePracticeKey(string PracticeKey) {
            object[] results = this.Invoke("ValidatePracticeKey", new object[] {
                        PracticeKey});
            return ((DefaultResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ValidatePracticeKeyAsync(string PracticeKey) {
            this.ValidatePracticeKeyAsync(PracticeKey, null);
        }
        
        /// <remarks/>
        public void ValidatePracticeKeyAsync(string PracticeKey, object userState) {
            if ((this.ValidatePracticeKeyOperationCompleted == null)) {
                this.ValidatePracticeKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidatePracticeKeyOperationCompleted);
            }
            this.InvokeAsync("ValidatePracticeKey", new object[] {
                        PracticeKey}, this.ValidatePracticeKeyOperationCompleted, userState);
        }
        
        private void OnValidatePracticeKeyOperationCompleted(object arg) {
            if ((this.ValidatePracticeKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidatePracticeKeyCompleted(this, new ValidatePracticeKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.vendor.example/PIC/2011/02/07/GetApplicationVersion", RequestNamespace="https://www.vendor.example/PIC/2011/02/07", ResponseNamespace="https://www.vendor.example/PIC/2011/02/07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApplicationVersion GetApplicationVersion(string sApplicationKey) {
            object[] results = this.Invoke("GetApplicationVersion", new object[] {
                        sApplicationKey});
            return ((ApplicationVersion)(results[0]));
        }
        
        /// <remarks/>
        public void GetApplicationVersionAsync(string sApplicationKey) {
            this.GetApplicationVersionAsync(sApplicationKey, null);
        }
        
        /// <remarks/>
        public void GetApplicationVersionAsync(string sApplicationKey, object userState) {
            if ((this.GetApplicationVersionOperationCompleted == null)) {
                this.GetApplicationVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApplicationVersionOperationCompleted);
            }
            this.InvokeAsync("GetApplicationVersion", new object[] {
                        sApplicationKey}, this.GetApplicationVersionOperationCompleted, userState);
        }
        
        private void OnGetApplicationVersionOperationCompleted(object arg) {
            if ((this.GetApplicationVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetApplicationVersionCompleted(this, new GetApplicationVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.vendor.example/PIC/2011/02/07/AddReferralFile", RequestNamespace="https://www.vendor.example/PIC/2011/02/07", ResponseNamespace="https://www.vendor.example/PIC/2011/02/07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReferralFileResponse AddReferralFile(string SecurityToken, string ReferralID, ReferralFileContent ReferralFileContent) {
            object[] results = this.Invoke("AddReferralFile", new object[] {
                        SecurityToken,
                        ReferralID,
                        ReferralFileContent});
            return ((ReferralFileResponse)(results[0]));
        }
        
        /// <remarks/>
        public void AddReferralFileAsync(string SecurityToken, string ReferralID, ReferralFileContent ReferralFileContent) {
            this.AddReferralFileAsync(SecurityToken, ReferralID, ReferralFileContent, null);
        }
        
        /// <remarks/>
        public void AddReferralFileAsync(string SecurityToken, string ReferralID, ReferralFileContent ReferralFileContent, object userState) {
            if ((this.AddReferralFileOperationCompleted == null)) {
                this.AddReferralFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddReferralFileOperationCompleted);
            }
            this.InvokeAsync("AddReferralFile", new object[] {
                        SecurityToken,
                        ReferralID,
                        ReferralFileContent}, this.AddReferralFileOperationCompleted, userState);
        }
        
        private void OnAddReferralFileOperationCompleted(object arg) {
            if ((this.AddReferralFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddReferralFileCompleted(this, new AddReferralFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.vendor.example/PIC/2011/02/07/GetReferralFileContentsFromID", RequestNamespace="https://www.vendor.example/PIC/2011/02/07", ResponseNamespace="https://www.vendor.example/PIC/2011/02/07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FileContentsResponse GetReferralFileContentsFromID(string SecurityToken, ReferralFileType ReferralFileType, string ReferralID, string FileID) {
            object[] results = this.Invoke("GetReferralFileContentsFromID", new object[] {
                        SecurityToken,
                        ReferralFileType,
                        ReferralID,
                        FileID});
            return ((FileContentsResponse)(results[0]));
        }
        
        /// <remarks/>
        public void GetReferralFileContentsFromIDAsync(string SecurityToken, ReferralFileType ReferralFileType, string ReferralID, string FileID) {
            this.GetReferralFileContentsFromIDAsync(SecurityToken, ReferralFileType, ReferralID, FileID, null);
        }
        
        /// <remarks/>
        public void GetReferralFileContentsFromIDAsync(string SecurityToken, ReferralFileType ReferralFileType, string ReferralID, string FileID, object userState) {
            if ((this.GetReferralFileContentsFromIDOperationCompleted == null)) {
                this.GetReferralFileContentsFromIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferralFileContentsFromIDOperationCompleted);
            }
            this.InvokeAsync("GetReferralFileContentsFromID", new object[] {
                        SecurityToken,
                        ReferralFileType,
                        ReferralID,
                        FileID}, this.GetReferralFileContentsFromIDOperationCompleted, userState);
        }
        
        private void OnGetReferralFileContentsFromIDOperationCompleted(object arg) {
            if ((this.GetReferralFileContentsFromIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferralFileContentsFromIDCompleted(this, new GetReferralFileContentsFromIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.vendor.example/PIC/2011/02/07/ProcessPostScript", RequestNamespace="https://www.vendor.example/PIC/2011/02/07", ResponseNamespace="https://www.vendor.example/PIC/2011/02/07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PostScriptResponse ProcessPostScript(string PracticeKey, string DocumentName, string Username, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] CompressedPostScriptData) {
            object[] results = this.Invoke("ProcessPostScript", new object[] {
                        PracticeKey,
                        DocumentName,
                        Username,
                        CompressedPostScriptData});
            return ((PostScriptResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ProcessPostScriptAsync(string PracticeKey, string DocumentName, string Username, byte[] CompressedPostScriptData) {
            this.ProcessPostScriptAsync(PracticeKey, DocumentName, Username, CompressedPostScriptData, null);
        }
        
        /// <remarks/>
        public void ProcessPostScriptAsync(string PracticeKey, string DocumentName, string Username, byte[] CompressedPostScriptData, object userState) {
            if ((this.ProcessPostScriptOperationCompleted == null)) {
                this.ProcessPostScriptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProcessPostScriptOperationCompleted);
            }
            this.InvokeAsync("ProcessPostScript", new object[] {
                        PracticeKey,
                        DocumentName,
                        Username,
                        CompressedPostScriptData}, this.ProcessPostScriptOperationCompleted, userState);
        }
        
        private void OnProcessPostScriptOperationCompleted(object arg) {
            if ((this.ProcessPostScriptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ProcessPostScriptCompleted(this, new ProcessPostScriptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.vendor.example/PIC/2011/02/07/ParseReferralFromText", RequestNamespace="https://www.vendor.example/PIC/2011/02/07", ResponseNamespace="https://www.vendor.example/PIC/2011/02/07", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ParseReferralResponse ParseReferralFromText(string PracticeKey, string DocumentName, string Username, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] CompressedPdfData, string TextContent) {
            object[] results = this.Invoke("ParseReferralFromText", new object[] {
                        PracticeKey,
                        DocumentName,
                        Username,
                        CompressedPdfData,
                        TextContent});
            return ((ParseReferralResponse)(results[0]));
        }
        
        /// <remarks/>
        public void ParseReferralFromTextAsync(string PracticeKey, string DocumentName, string Username, byte[] CompressedPdfData, string TextContent) {
            this.ParseReferralFromTextAsync(PracticeKey, DocumentName, Username, CompressedPdfData, TextContent, null);
        }
        
        /// <remarks/>
        public void ParseReferralFromTextAsync(string PracticeKey, string DocumentName, string Username, byte[] CompressedPdfData, string TextContent, object userState) {
            if ((this.ParseReferralFromTextOperationCompleted == null)) {
                this.ParseReferralFromTextOperationCompleted = new System.Threading.SendOrPostCallback(this.OnParseReferralFromTextOperationCompleted);
            }
            this.InvokeAsync("ParseReferralFromText", new object[] {
                        PracticeKey,
                        DocumentName,
                        Username,
                        CompressedPdfData,
                        TextContent}, this.ParseReferralFromTextOperationCompleted, userState);
        }
        
        private void OnParseReferralFromTextOperationCompleted(object arg) {
            if ((this.ParseReferralFromTextCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ParseReferralFromTextCompleted(this, new ParseReferralFromTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
