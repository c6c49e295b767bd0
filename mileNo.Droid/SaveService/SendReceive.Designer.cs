namespace mileNo.Droid.SaveService {
    #pragma warning disable 1591
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="SendReceiveSoap", Namespace="http://tempuri.org/")]
    public class SendReceive : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SaveFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveScanFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePhotosOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSignatureOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileLengthOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveCoordinatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverOrdersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSingleOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNewOrdersOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReturnDispatchOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateETAOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditETAOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateDeviceTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback RecordErrorOperationCompleted;
        
        private System.Threading.SendOrPostCallback AcceptOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNotificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckVersionNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDriverOfflineModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback OrderScanSubmitOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public SendReceive() {
            this.Url = "http://driverhost.example/DriverService/SendReceive.asmx";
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
        
        public event SaveFileCompletedEventHandler SaveFileCompleted;
        
        public event SaveScanFileCompletedEventHandler SaveScanFileCompleted;
        
        public event DeletePhotosCompletedEventHandler DeletePhotosCompleted;
        
        public event DeleteSignatureCompletedEventHandler DeleteSignatureCompleted;
        
        public event GetFileLengthCompletedEventHandler GetFileLengthCompleted;
        
        public event GetFileCompletedEventHandler GetFileCompleted;
        
        public event SaveCoordinatesCompletedEventHandler SaveCoordinatesCompleted;
        
        public event ValidateLoginCompletedEventHandler ValidateLoginCompleted;
        
        public event GetDriverOrdersCompletedEventHandler GetDriverOrdersCompleted;
        
        public event GetSingleOrderCompletedEventHandler GetSingleOrderCompleted;
        
        public event GetNewOrdersCompletedEventHandler GetNewOrdersCompleted;
        
        public event ReturnDispatchCompletedEventHandler ReturnDispatchCompleted;
        
        public event UpdateETACompletedEventHandler UpdateETACompleted;
        
        public event EditETACompletedEventHandler EditETACompleted;
        
        public event UpdateDeviceTokenCompletedEventHandler UpdateDeviceTokenCompleted;
        
        public event RecordErrorCompletedEventHandler RecordErrorCompleted;
        
        public event AcceptOrderCompletedEventHandler AcceptOrderCompleted;
        
        public event GetNotificationCompletedEventHandler GetNotificationCompleted;
        
        public event CheckVersionNumberCompletedEventHandler CheckVersionNumberCompleted;
        
        public event GetDriverOfflineModeCompletedEventHandler GetDriverOfflineModeCompleted;
        
        public event OrderScanSubmitCompletedEventHandler OrderScanSubmitCompleted;
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveFile([global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] DocBinaryArray, string FileName) {
            object[] results = this.Invoke("SaveFile", new object[] {
                        DocBinaryArray,
                        FileName});
            return ((bool)(results[0]));
        }
        
        public void SaveFileAsync(byte[] DocBinaryArray, string FileName) {
            this.SaveFileAsync(DocBinaryArray, FileName, null);
        }
        
        public void SaveFileAsync(byte[] DocBinaryArray, string FileName, object userState) {
            if ((this.SaveFileOperationCompleted == null)) {
                this.SaveFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveFileOperationCompleted);
            }
            this.InvokeAsync("SaveFile", new object[] {
                        DocBinaryArray,
                        FileName}, this.SaveFileOperationCompleted, userState);
        }
        
        private void OnSaveFileOperationCompleted(object arg) {
            if ((this.SaveFileCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveFileCompleted(this, new SaveFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveScanFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveScanFile([global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] DocBinaryArray, string FileName) {
            object[] results = this.Invoke("SaveScanFile", new object[] {
                        DocBinaryArray,
                        FileName});
            return ((bool)(results[0]));
        }
        
        public void SaveScanFileAsync(byte[] DocBinaryArray, string FileName) {
            this.SaveScanFileAsync(DocBinaryArray, FileName, null);
        }
        
        public void SaveScanFileAsync(byte[] DocBinaryArray, string FileName, object userState) {
            if ((this.SaveScanFileOperationCompleted == null)) {
                this.SaveScanFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveScanFileOperationCompleted);
            }
            this.InvokeAsync("SaveScanFile", new object[] {
                        DocBinaryArray,
                        FileName}, this.SaveScanFileOperationCompleted, userState);
        }
        
        private void OnSaveScanFileOperationCompleted(object arg) {
            if ((this.SaveScanFileCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveScanFileCompleted(this, new SaveScanFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePhotos", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeletePhotos(string fileNamePattern) {
            this.Invoke("DeletePhotos", new object[] {
                        fileNamePattern});
        }
        
        public void DeletePhotosAsync(string fileNamePattern) {
            this.DeletePhotosAsync(fileNamePattern, null);
        }
        
        public void DeletePhotosAsync(string fileNamePattern, object userState) {
            if ((this.DeletePhotosOperationCompleted == null)) {
                this.DeletePhotosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePhotosOperationCompleted);
            }
            this.InvokeAsync("DeletePhotos", new object[] {
                        fileNamePattern}, this.DeletePhotosOperationCompleted, userState);
        }
        
        private void OnDeletePhotosOperationCompleted(object arg) {
            if ((this.DeletePhotosCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePhotosCompleted(this, new global::System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSignature", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteSignature(string signatureFileName) {
            this.Invoke("DeleteSignature", new object[] {
                        signatureFileName});
        }
        
        public void DeleteSignatureAsync(string signatureFileName) {
            this.DeleteSignatureAsync(signatureFileName, null);
        }
        
        public void DeleteSignatureAsync(string signatureFileName, object userState) {
            if ((this.DeleteSignatureOperationCompleted == null)) {
                this.DeleteSignatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSignatureOperationCompleted);
            }
            this.InvokeAsync("DeleteSignature", new object[] {
                        signatureFileName}, this.DeleteSignatureOperationCompleted, userState);
        }
        
        private void OnDeleteSignatureOperationCompleted(object arg) {
            if ((this.DeleteSignatureCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteSignatureCompleted(this, new global::System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileLength", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetFileLength(string FileName) {
            object[] results = this.Invoke("GetFileLength", new object[] {
                        FileName});
            return ((int)(results[0]));
        }
        
        public void GetFileLengthAsync(string FileName) {
            this.GetFileLengthAsync(FileName, null);
        }
        
        public void GetFileLengthAsync(string FileName, object userState) {
            if ((this.GetFileLengthOperationCompleted == null)) {
                this.GetFileLengthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileLengthOperationCompleted);
            }
            this.InvokeAsync("GetFileLength", new object[] {
                        FileName}, this.GetFileLengthOperationCompleted, userState);
        }
        
        private void OnGetFileLengthOperationCompleted(object arg) {
            if ((this.GetFileLengthCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileLengthCompleted(this, new GetFileLengthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFile(string FileName) {
            object[] results = this.Invoke("GetFile", new object[] {
                        FileName});
            return ((byte[])(results[0]));
        }
        
        public void GetFileAsync(string FileName) {
            this.GetFileAsync(FileName, null);
        }
        
        public void GetFileAsync(string FileName, object userState) {
            if ((this.GetFileOperationCompleted == null)) {
                this.GetFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileOperationCompleted);
            }
            this.InvokeAsync("GetFile", new object[] {
                        FileName}, this.GetFileOperationCompleted, userState);
        }
        
        private void OnGetFileOperationCompleted(object arg) {
            if ((this.GetFileCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileCompleted(this, new GetFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveCoordinates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveCoordinates(string DriverNum, int DriverId, double Longitude, double Latitude) {
            object[] results = this.Invoke("SaveCoordinates", new object[] {
                        DriverNum,
                        DriverId,
                        Longitude,
                        Latitude});
            return ((bool)(results[0]));
        }
        
        public void SaveCoordinatesAsync(string DriverNum, int DriverId, double Longitude, double Latitude) {
            this.SaveCoordinatesAsync(DriverNum, DriverId, Longitude, Latitude, null);
        }
        
        public void SaveCoordinatesAsync(string DriverNum, int DriverId, double Longitude, double Latitude, object userState) {
            if ((this.SaveCoordinatesOperationCompleted == null)) {
                this.SaveCoordinatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveCoordinatesOperationCompleted);
            }
            this.InvokeAsync("SaveCoordinates", new object[] {
                        DriverNum,
                        DriverId,
                        Longitude,
                        Latitude}, this.SaveCoordinatesOperationCompleted, userState);
        }
        
        private void OnSaveCoordinatesOperationCompleted(object arg) {
            if ((this.SaveCoordinatesCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveCoordinatesCompleted(this, new SaveCoordinatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValidateLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ValidateLogin(string DriverNum, string License, out int DriverID) {
            object[] results = this.Invoke("ValidateLogin", new object[] {
                        DriverNum,
                        License});
            DriverID = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void ValidateLoginAsync(string DriverNum, string License) {
            this.ValidateLoginAsync(DriverNum, License, null);
        }
        
        public void ValidateLoginAsync(string DriverNum, string License, object userState) {
            if ((this.ValidateLoginOperationCompleted == null)) {
                this.ValidateLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateLoginOperationCompleted);
            }
            this.InvokeAsync("ValidateLogin", new object[] {
                        DriverNum,
                        License}, this.ValidateLoginOperationCompleted, userState);
        }
        
        private void OnValidateLoginOperationCompleted(object arg) {
            if ((this.ValidateLoginCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateLoginCompleted(this, new ValidateLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDriverOrders", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public global::System.Data.DataTable GetDriverOrders(string DriverNum) {
            object[] results = this.Invoke("GetDriverOrders", new object[] {
                        DriverNum});
            return ((global::System.Data.DataTable)(results[0]));
        }
        
        public void GetDriverOrdersAsync(string DriverNum) {
            this.GetDriverOrdersAsync(DriverNum, null);
        }
        
        public void GetDriverOrdersAsync(string DriverNum, object userState) {
            if ((this.GetDriverOrdersOperationCompleted == null)) {
                this.GetDriverOrdersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDriverOrdersOperationCompleted);
            }
            this.InvokeAsync("GetDriverOrders", new object[] {
                        DriverNum}, this.GetDriverOrdersOperationCompleted, userState);
        }
        
        private void OnGetDriverOrdersOperationCompleted(object arg) {
            if ((this.GetDriverOrdersCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDriverOrdersCompleted(this, new GetDriverOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSingleOrder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public global::System.Data.DataTable GetSingleOrder(string OrderNum) {
            object[] results = this.Invoke("GetSingleOrder", new object[] {
                        OrderNum});
            return ((global::System.Data.DataTable)(results[0]));
        }
        
        public void GetSingleOrderAsync(string OrderNum) {
            this.GetSingleOrderAsync(OrderNum, null);
        }
        
        public void GetSingleOrderAsync(string OrderNum, object userState) {
            if ((this.GetSingleOrderOperationCompleted == null)) {
                this.GetSingleOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSingleOrderOperationCompleted);
            }
            this.InvokeAsync("GetSingleOrder", new object[] {
                        OrderNum}, this.GetSingleOrderOperationCompleted, userState);
        }
        
        private void OnGetSingleOrderOperationCompleted(object arg) {
            if ((this.GetSingleOrderCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSingleOrderCompleted(this, new GetSingleOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewOrders", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public global::System.Data.DataTable GetNewOrders(string DriverNum) {
            object[] results = this.Invoke("GetNewOrders", new object[] {
                        DriverNum});
            return ((global::System.Data.DataTable)(results[0]));
        }
        
        public void GetNewOrdersAsync(string DriverNum) {
            this.GetNewOrdersAsync(DriverNum, null);
        }
        
        public void GetNewOrdersAsync(string DriverNum, object userState) {
            if ((this.GetNewOrdersOperationCompleted == null)) {
                this.GetNewOrdersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewOrdersOperationCompleted);
            }
            this.InvokeAsync("GetNewOrders", new object[] {
                        DriverNum}, this.GetNewOrdersOperationCompleted, userState);
        }
        
        private void OnGetNewOrdersOperationCompleted(object arg) {
            if ((this.GetNewOrdersCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNewOrdersCompleted(this, new GetNewOrdersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReturnDispatch", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ReturnDispatch(string OrderNum, out string Message) {
            object[] results = this.Invoke("ReturnDispatch", new object[] {
                        OrderNum});
            Message = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void ReturnDispatchAsync(string OrderNum) {
            this.ReturnDispatchAsync(OrderNum, null);
        }
        
        public void ReturnDispatchAsync(string OrderNum, object userState) {
            if ((this.ReturnDispatchOperationCompleted == null)) {
                this.ReturnDispatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReturnDispatchOperationCompleted);
            }
            this.InvokeAsync("ReturnDispatch", new object[] {
                        OrderNum}, this.ReturnDispatchOperationCompleted, userState);
        }
        
        private void OnReturnDispatchOperationCompleted(object arg) {
            if ((this.ReturnDispatchCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReturnDispatchCompleted(this, new ReturnDispatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateETA", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateETA(string OrderNum, string OrderType, string Origin, string Destination, out string Message) {
            object[] results = this.Invoke("UpdateETA", new object[] {
                        OrderNum,
                        OrderType,
                        Origin,
                        Destination});
            Message = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateETAAsync(string OrderNum, string OrderType, string Origin, string Destination) {
            this.UpdateETAAsync(OrderNum, OrderType, Origin, Destination, null);
        }
        
        public void UpdateETAAsync(string OrderNum, string OrderType, string Origin, string Destination, object userState) {
            if ((this.UpdateETAOperationCompleted == null)) {
                this.UpdateETAOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateETAOperationCompleted);
            }
            this.InvokeAsync("UpdateETA", new object[] {
                        OrderNum,
                        OrderType,
                        Origin,
                        Destination}, this.UpdateETAOperationCompleted, userState);
        }
        
        private void OnUpdateETAOperationCompleted(object arg) {
            if ((this.UpdateETACompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateETACompleted(this, new UpdateETACompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EditETA", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool EditETA(string OrderNums, string OrderType, string ETA, out string Message) {
            object[] results = this.Invoke("EditETA", new object[] {
                        OrderNums,
                        OrderType,
                        ETA});
            Message = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void EditETAAsync(string OrderNums, string OrderType, string ETA) {
            this.EditETAAsync(OrderNums, OrderType, ETA, null);
        }
        
        public void EditETAAsync(string OrderNums, string OrderType, string ETA, object userState) {
            if ((this.EditETAOperationCompleted == null)) {
                this.EditETAOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditETAOperationCompleted);
            }
            this.InvokeAsync("EditETA", new object[] {
                        OrderNums,
                        OrderType,
                        ETA}, this.EditETAOperationCompleted, userState);
        }
        
        private void OnEditETAOperationCompleted(object arg) {
            if ((this.EditETACompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EditETACompleted(this, new EditETACompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateDeviceToken", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateDeviceToken(string DriverNum, string DeviceToken) {
            object[] results = this.Invoke("UpdateDeviceToken", new object[] {
                        DriverNum,
                        DeviceToken});
            return ((bool)(results[0]));
        }
        
        public void UpdateDeviceTokenAsync(string DriverNum, string DeviceToken) {
            this.UpdateDeviceTokenAsync(DriverNum, DeviceToken, null);
        }
        
        public void UpdateDeviceTokenAsync(string DriverNum, string DeviceToken, object userState) {
            if ((this.UpdateDeviceTokenOperationCompleted == null)) {
                this.UpdateDeviceTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDeviceTokenOperationCompleted);
            }
            this.InvokeAsync("UpdateDeviceToken", new object[] {
                        DriverNum,
                        DeviceToken}, this.UpdateDeviceTokenOperationCompleted, userState);
        }
        
        private void OnUpdateDeviceTokenOperationCompleted(object arg) {
            if ((this.UpdateDeviceTokenCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDeviceTokenCompleted(this, new UpdateDeviceTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RecordError", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RecordError(string DriverNum, string OS, string Phone, string Error) {
            this.Invoke("RecordError", new object[] {
                        DriverNum,
                        OS,
                        Phone,
                        Error});
        }
        
        public void RecordErrorAsync(string DriverNum, string OS, string Phone, string Error) {
            this.RecordErrorAsync(DriverNum, OS, Phone, Error, null);
        }
        
        public void RecordErrorAsync(string DriverNum, string OS, string Phone, string Error, object userState) {
            if ((this.RecordErrorOperationCompleted == null)) {
                this.RecordErrorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecordErrorOperationCompleted);
            }
            this.InvokeAsync("RecordError", new object[] {
                        DriverNum,
                        OS,
                        Phone,
                        Error}, this.RecordErrorOperationCompleted, userState);
        }
        
        private void OnRecordErrorOperationCompleted(object arg) {
            if ((this.RecordErrorCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecordErrorCompleted(this, new global::System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AcceptOrder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AcceptOrder(string OrderNum) {
            object[] results = this.Invoke("AcceptOrder", new object[] {
                        OrderNum});
            return ((bool)(results[0]));
        }
        
        public void AcceptOrderAsync(string OrderNum) {
            this.AcceptOrderAsync(OrderNum, null);
        }
        
        public void AcceptOrderAsync(string OrderNum, object userState) {
            if ((this.AcceptOrderOperationCompleted == null)) {
                this.AcceptOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcceptOrderOperationCompleted);
            }
            this.InvokeAsync("AcceptOrder", new object[] {
                        OrderNum}, this.AcceptOrderOperationCompleted, userState);
        }
        
        private void OnAcceptOrderOperationCompleted(object arg) {
            if ((this.AcceptOrderCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcceptOrderCompleted(this, new AcceptOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNotification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNotification(string DriverNum) {
            object[] results = this.Invoke("GetNotification", new object[] {
                        DriverNum});
            return ((string)(results[0]));
        }
        
        public void GetNotificationAsync(string DriverNum) {
            this.GetNotificationAsync(DriverNum, null);
        }
        
        public void GetNotificationAsync(string DriverNum, object userState) {
            if ((this.GetNotificationOperationCompleted == null)) {
                this.GetNotificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNotificationOperationCompleted);
            }
            this.InvokeAsync("GetNotification", new object[] {
                        DriverNum}, this.GetNotificationOperationCompleted, userState);
        }
        
        private void OnGetNotificationOperationCompleted(object arg) {
            if ((this.GetNotificationCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNotificationCompleted(this, new GetNotificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckVersionNumber", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckVersionNumber(string DriverNum, string OS, string OSVersion, string App, string AppVersion, string Phone) {
            object[] results = this.Invoke("CheckVersionNumber", new object[] {
                        DriverNum,
                        OS,
                        OSVersion,
                        App,
                        AppVersion,
                        Phone});
            return ((string)(results[0]));
        }
        
        public void CheckVersionNumberAsync(string DriverNum, string OS, string OSVersion, string App, string AppVersion, string Phone) {
            this.CheckVersionNumberAsync(DriverNum, OS, OSVersion, App, AppVersion, Phone, null);
        }
        
        public void CheckVersionNumberAsync(string DriverNum, string OS, string OSVersion, string App, string AppVersion, string Phone, object userState) {
            if ((this.CheckVersionNumberOperationCompleted == null)) {
                this.CheckVersionNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckVersionNumberOperationCompleted);
            }
            this.InvokeAsync("CheckVersionNumber", new object[] {
                        DriverNum,
                        OS,
                        OSVersion,
                        App,
                        AppVersion,
                        Phone}, this.CheckVersionNumberOperationCompleted, userState);
        }
        
        private void OnCheckVersionNumberOperationCompleted(object arg) {
            if ((this.CheckVersionNumberCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckVersionNumberCompleted(this, new CheckVersionNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDriverOfflineMode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetDriverOfflineMode(string DriverNum) {
            object[] results = this.Invoke("GetDriverOfflineMode", new object[] {
                        DriverNum});
            return ((bool)(results[0]));
        }
        
        public void GetDriverOfflineModeAsync(string DriverNum) {
            this.GetDriverOfflineModeAsync(DriverNum, null);
        }
        
        public void GetDriverOfflineModeAsync(string DriverNum, object userState) {
            if ((this.GetDriverOfflineModeOperationCompleted == null)) {
                this.GetDriverOfflineModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDriverOfflineModeOperationCompleted);
            }
            this.InvokeAsync("GetDriverOfflineMode", new object[] {
                        DriverNum}, this.GetDriverOfflineModeOperationCompleted, userState);
        }
        
        private void OnGetDriverOfflineModeOperationCompleted(object arg) {
            if ((this.GetDriverOfflineModeCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDriverOfflineModeCompleted(this, new GetDriverOfflineModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/OrderScanSubmit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string OrderScanSubmit(string OrderNums, string DriverNum, int DriverID, string ScanType) {
            object[] results = this.Invoke("OrderScanSubmit", new object[] {
                        OrderNums,
                        DriverNum,
                        DriverID,
                        ScanType});
            return ((string)(results[0]));
        }
        
        public void OrderScanSubmitAsync(string OrderNums, string DriverNum, int DriverID, string ScanType) {
            this.OrderScanSubmitAsync(OrderNums, DriverNum, DriverID, ScanType, null);
        }
        
        public void OrderScanSubmitAsync(string OrderNums, string DriverNum, int DriverID, string ScanType, object userState) {
            if ((this.OrderScanSubmitOperationCompleted == null)) {
                this.OrderScanSubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOrderScanSubmitOperationCompleted);
            }
            this.InvokeAsync("OrderScanSubmit", new object[] {
                        OrderNums,
                        DriverNum,
                        DriverID,
                        ScanType}, this.OrderScanSubmitOperationCompleted, userState);
        }
        
        private void OnOrderScanSubmitOperationCompleted(object arg) {
            if ((this.OrderScanSubmitCompleted != null)) {
                global::System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((global::System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OrderScanSubmitCompleted(this, new OrderScanSubmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
                        && (string.Compare(wsUri.Host, "localHost", global::System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SaveFileCompletedEventHandler(object sender, SaveFileCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SaveFileCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SaveFileCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SaveScanFileCompletedEventHandler(object sender, SaveScanFileCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SaveScanFileCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SaveScanFileCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DeletePhotosCompletedEventHandler(object sender, global::System.ComponentModel.AsyncCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void DeleteSignatureCompletedEventHandler(object sender, global::System.ComponentModel.AsyncCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetFileLengthCompletedEventHandler(object sender, GetFileLengthCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetFileLengthCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetFileLengthCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetFileCompletedEventHandler(object sender, GetFileCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetFileCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetFileCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void SaveCoordinatesCompletedEventHandler(object sender, SaveCoordinatesCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SaveCoordinatesCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SaveCoordinatesCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ValidateLoginCompletedEventHandler(object sender, ValidateLoginCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ValidateLoginCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ValidateLoginCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetDriverOrdersCompletedEventHandler(object sender, GetDriverOrdersCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDriverOrdersCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDriverOrdersCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetSingleOrderCompletedEventHandler(object sender, GetSingleOrderCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSingleOrderCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSingleOrderCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetNewOrdersCompletedEventHandler(object sender, GetNewOrdersCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetNewOrdersCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetNewOrdersCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void ReturnDispatchCompletedEventHandler(object sender, ReturnDispatchCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReturnDispatchCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ReturnDispatchCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UpdateETACompletedEventHandler(object sender, UpdateETACompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateETACompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateETACompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void EditETACompletedEventHandler(object sender, EditETACompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EditETACompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal EditETACompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void UpdateDeviceTokenCompletedEventHandler(object sender, UpdateDeviceTokenCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateDeviceTokenCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateDeviceTokenCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void RecordErrorCompletedEventHandler(object sender, global::System.ComponentModel.AsyncCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void AcceptOrderCompletedEventHandler(object sender, AcceptOrderCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AcceptOrderCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AcceptOrderCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetNotificationCompletedEventHandler(object sender, GetNotificationCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetNotificationCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetNotificationCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void CheckVersionNumberCompletedEventHandler(object sender, CheckVersionNumberCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckVersionNumberCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CheckVersionNumberCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void GetDriverOfflineModeCompletedEventHandler(object sender, GetDriverOfflineModeCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDriverOfflineModeCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDriverOfflineModeCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    public delegate void OrderScanSubmitCompletedEventHandler(object sender, OrderScanSubmitCompletedEventArgs e);
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OrderScanSubmitCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal OrderScanSubmitCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
}

#pragma warning restore 1591
