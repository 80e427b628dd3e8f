namespace AVManagerClient.Services {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="avmgr", Namespace="http://www.vendor.example/LabMUStudio/avmgr.wsdl")]
    public class avmgr : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback hasHDLicenseOperationCompleted;
        
        private System.Threading.SendOrPostCallback identifyUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback sessionEndOperationCompleted;
        
        private System.Threading.SendOrPostCallback sessionKeepAliveOperationCompleted;
        
        private System.Threading.SendOrPostCallback listCompressedFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback listUncompressedFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback downloadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback uploadFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback compressFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback unCompressFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback cancelCompressingOperationCompleted;
        
        private System.Threading.SendOrPostCallback cancelUnCompressingOperationCompleted;
        
        private System.Threading.SendOrPostCallback listCompressingFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback listUnCompressingFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback removeCompressedFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback removeUnCompressedFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback addLogoOperationCompleted;
        
        private System.Threading.SendOrPostCallback removeLogoOperationCompleted;
        
        private System.Threading.SendOrPostCallback listLogoFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLogoInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback getFreeSizeOperationCompleted;
        
        public avmgr() {
            this.Url = "http://localhost:80";
        }
        
        public event hasHDLicenseCompletedEventHandler hasHDLicenseCompleted;
        
        public event identifyUserCompletedEventHandler identifyUserCompleted;
        
        public event sessionEndCompletedEventHandler sessionEndCompleted;
        
        public event sessionKeepAliveCompletedEventHandler sessionKeepAliveCompleted;
        
        public event listCompressedFilesCompletedEventHandler listCompressedFilesCompleted;
        
        public event listUncompressedFilesCompletedEventHandler listUncompressedFilesCompleted;
        
        public event downloadFileCompletedEventHandler downloadFileCompleted;
        
        public event uploadFileCompletedEventHandler uploadFileCompleted;
        
        public event compressFileCompletedEventHandler compressFileCompleted;
        
        public event unCompressFileCompletedEventHandler unCompressFileCompleted;
        
        public event cancelCompressingCompletedEventHandler cancelCompressingCompleted;
        
        public event cancelUnCompressingCompletedEventHandler cancelUnCompressingCompleted;
        
        public event listCompressingFilesCompletedEventHandler listCompressingFilesCompleted;
        
        public event listUnCompressingFilesCompletedEventHandler listUnCompressingFilesCompleted;
        
        public event removeCompressedFileCompletedEventHandler removeCompressedFileCompleted;
        
        public event removeUnCompressedFileCompletedEventHandler removeUnCompressedFileCompleted;
        
        public event addLogoCompletedEventHandler addLogoCompleted;
        
        public event removeLogoCompletedEventHandler removeLogoCompleted;
        
        public event listLogoFilesCompletedEventHandler listLogoFilesCompleted;
        
        public event getLogoInfoCompletedEventHandler getLogoInfoCompleted;
        
        public event getHistoryCompletedEventHandler getHistoryCompleted;
        
        public event getFreeSizeCompletedEventHandler getFreeSizeCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool hasHDLicense() {
            object[] results = this.Invoke("hasHDLicense", new object[0]);
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginhasHDLicense(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("hasHDLicense", new object[0], callback, asyncState);
        }
        
        public bool EndhasHDLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void hasHDLicenseAsync() {
            this.hasHDLicenseAsync(null);
        }
        
        public void hasHDLicenseAsync(object userState) {
            if ((this.hasHDLicenseOperationCompleted == null)) {
                this.hasHDLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnhasHDLicenseOperationCompleted);
            }
            this.InvokeAsync("hasHDLicense", new object[0], this.hasHDLicenseOperationCompleted, userState);
        }
        
        private void OnhasHDLicenseOperationCompleted(object arg) {
            if ((this.hasHDLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.hasHDLicenseCompleted(this, new hasHDLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseElementName="LoginResponse", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("sessionID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long identifyUser([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string username, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string password, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out LoginResultType result, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out UserProfile profile) {
            object[] results = this.Invoke("identifyUser", new object[] {
                        username,
                        password});
            result = ((LoginResultType)(results[1]));
            profile = ((UserProfile)(results[2]));
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginidentifyUser(string username, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("identifyUser", new object[] {
                        username,
                        password}, callback, asyncState);
        }
        
        public long EndidentifyUser(System.IAsyncResult asyncResult, out LoginResultType result, out UserProfile profile) {
            object[] results = this.EndInvoke(asyncResult);
            result = ((LoginResultType)(results[1]));
            profile = ((UserProfile)(results[2]));
            return ((long)(results[0]));
        }
        
        public void identifyUserAsync(string username, string password) {
            this.identifyUserAsync(username, password, null);
        }
        
        public void identifyUserAsync(string username, string password, object userState) {
            if ((this.identifyUserOperationCompleted == null)) {
                this.identifyUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnidentifyUserOperationCompleted);
            }
            this.InvokeAsync("identifyUser", new object[] {
                        username,
                        password}, this.identifyUserOperationCompleted, userState);
        }
        
        private void OnidentifyUserOperationCompleted(object arg) {
            if ((this.identifyUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.identifyUserCompleted(this, new identifyUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result sessionEnd([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session) {
            object[] results = this.Invoke("sessionEnd", new object[] {
                        session});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginsessionEnd(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sessionEnd", new object[] {
                        session}, callback, asyncState);
        }
        
        public Result EndsessionEnd(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void sessionEndAsync(long session) {
            this.sessionEndAsync(session, null);
        }
        
        public void sessionEndAsync(long session, object userState) {
            if ((this.sessionEndOperationCompleted == null)) {
                this.sessionEndOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsessionEndOperationCompleted);
            }
            this.InvokeAsync("sessionEnd", new object[] {
                        session}, this.sessionEndOperationCompleted, userState);
        }
        
        private void OnsessionEndOperationCompleted(object arg) {
            if ((this.sessionEndCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sessionEndCompleted(this, new sessionEndCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result sessionKeepAlive([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session) {
            object[] results = this.Invoke("sessionKeepAlive", new object[] {
                        session});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginsessionKeepAlive(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sessionKeepAlive", new object[] {
                        session}, callback, asyncState);
        }
        
        public Result EndsessionKeepAlive(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void sessionKeepAliveAsync(long session) {
            this.sessionKeepAliveAsync(session, null);
        }
        
        public void sessionKeepAliveAsync(long session, object userState) {
            if ((this.sessionKeepAliveOperationCompleted == null)) {
                this.sessionKeepAliveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsessionKeepAliveOperationCompleted);
            }
            this.InvokeAsync("sessionKeepAlive", new object[] {
                        session}, this.sessionKeepAliveOperationCompleted, userState);
        }
        
        private void OnsessionKeepAliveOperationCompleted(object arg) {
            if ((this.sessionKeepAliveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sessionKeepAliveCompleted(this, new sessionKeepAliveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result listCompressedFiles([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute("files", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out CompressedFileInfo[] files) {
            object[] results = this.Invoke("listCompressedFiles", new object[] {
                        session});
            files = ((CompressedFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginlistCompressedFiles(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listCompressedFiles", new object[] {
                        session}, callback, asyncState);
        }
        
        public Result EndlistCompressedFiles(System.IAsyncResult asyncResult, out CompressedFileInfo[] files) {
            object[] results = this.EndInvoke(asyncResult);
            files = ((CompressedFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public void listCompressedFilesAsync(long session) {
            this.listCompressedFilesAsync(session, null);
        }
        
        public void listCompressedFilesAsync(long session, object userState) {
            if ((this.listCompressedFilesOperationCompleted == null)) {
                this.listCompressedFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistCompressedFilesOperationCompleted);
            }
            this.InvokeAsync("listCompressedFiles", new object[] {
                        session}, this.listCompressedFilesOperationCompleted, userState);
        }
        
        private void OnlistCompressedFilesOperationCompleted(object arg) {
            if ((this.listCompressedFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listCompressedFilesCompleted(this, new listCompressedFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result listUncompressedFiles([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute("files", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out UncompressedFileInfo[] files) {
            object[] results = this.Invoke("listUncompressedFiles", new object[] {
                        session});
            files = ((UncompressedFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginlistUncompressedFiles(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listUncompressedFiles", new object[] {
                        session}, callback, asyncState);
        }
        
        public Result EndlistUncompressedFiles(System.IAsyncResult asyncResult, out UncompressedFileInfo[] files) {
            object[] results = this.EndInvoke(asyncResult);
            files = ((UncompressedFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public void listUncompressedFilesAsync(long session) {
            this.listUncompressedFilesAsync(session, null);
        }
        
        public void listUncompressedFilesAsync(long session, object userState) {
            if ((this.listUncompressedFilesOperationCompleted == null)) {
                this.listUncompressedFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistUncompressedFilesOperationCompleted);
            }
            this.InvokeAsync("listUncompressedFiles", new object[] {
                        session}, this.listUncompressedFilesOperationCompleted, userState);
        }
        
        private void OnlistUncompressedFilesOperationCompleted(object arg) {
            if ((this.listUncompressedFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listUncompressedFilesCompleted(this, new listUncompressedFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result downloadFile([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long sessionid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string filename, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long hndlr, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ulong size) {
            object[] results = this.Invoke("downloadFile", new object[] {
                        sessionid,
                        filename});
            hndlr = ((long)(results[1]));
            size = ((ulong)(results[2]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BegindownloadFile(long sessionid, string filename, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("downloadFile", new object[] {
                        sessionid,
                        filename}, callback, asyncState);
        }
        
        public Result EnddownloadFile(System.IAsyncResult asyncResult, out long hndlr, out ulong size) {
            object[] results = this.EndInvoke(asyncResult);
            hndlr = ((long)(results[1]));
            size = ((ulong)(results[2]));
            return ((Result)(results[0]));
        }
        
        public void downloadFileAsync(long sessionid, string filename) {
            this.downloadFileAsync(sessionid, filename, null);
        }
        
        public void downloadFileAsync(long sessionid, string filename, object userState) {
            if ((this.downloadFileOperationCompleted == null)) {
                this.downloadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OndownloadFileOperationCompleted);
            }
            this.InvokeAsync("downloadFile", new object[] {
                        sessionid,
                        filename}, this.downloadFileOperationCompleted, userState);
        }
        
        private void OndownloadFileOperationCompleted(object arg) {
            if ((this.downloadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.downloadFileCompleted(this, new downloadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result uploadFile([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long sessionid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string filename, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ulong filesize, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long hndlr) {
            object[] results = this.Invoke("uploadFile", new object[] {
                        sessionid,
                        filename,
                        filesize});
            hndlr = ((long)(results[1]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginuploadFile(long sessionid, string filename, ulong filesize, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("uploadFile", new object[] {
                        sessionid,
                        filename,
                        filesize}, callback, asyncState);
        }
        
        public Result EnduploadFile(System.IAsyncResult asyncResult, out long hndlr) {
            object[] results = this.EndInvoke(asyncResult);
            hndlr = ((long)(results[1]));
            return ((Result)(results[0]));
        }
        
        public void uploadFileAsync(long sessionid, string filename, ulong filesize) {
            this.uploadFileAsync(sessionid, filename, filesize, null);
        }
        
        public void uploadFileAsync(long sessionid, string filename, ulong filesize, object userState) {
            if ((this.uploadFileOperationCompleted == null)) {
                this.uploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuploadFileOperationCompleted);
            }
            this.InvokeAsync("uploadFile", new object[] {
                        sessionid,
                        filename,
                        filesize}, this.uploadFileOperationCompleted, userState);
        }
        
        private void OnuploadFileOperationCompleted(object arg) {
            if ((this.uploadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.uploadFileCompleted(this, new uploadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result compressFile([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long sessionid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string uncompressedfilename, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string compressedfilename, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] CompressType type) {
            object[] results = this.Invoke("compressFile", new object[] {
                        sessionid,
                        uncompressedfilename,
                        compressedfilename,
                        type});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BegincompressFile(long sessionid, string uncompressedfilename, string compressedfilename, CompressType type, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("compressFile", new object[] {
                        sessionid,
                        uncompressedfilename,
                        compressedfilename,
                        type}, callback, asyncState);
        }
        
        public Result EndcompressFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void compressFileAsync(long sessionid, string uncompressedfilename, string compressedfilename, CompressType type) {
            this.compressFileAsync(sessionid, uncompressedfilename, compressedfilename, type, null);
        }
        
        public void compressFileAsync(long sessionid, string uncompressedfilename, string compressedfilename, CompressType type, object userState) {
            if ((this.compressFileOperationCompleted == null)) {
                this.compressFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OncompressFileOperationCompleted);
            }
            this.InvokeAsync("compressFile", new object[] {
                        sessionid,
                        uncompressedfilename,
                        compressedfilename,
                        type}, this.compressFileOperationCompleted, userState);
        }
        
        private void OncompressFileOperationCompleted(object arg) {
            if ((this.compressFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.compressFileCompleted(this, new compressFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result unCompressFile([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long sessionid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string compressedfilename, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string uncompressedfilename) {
            object[] results = this.Invoke("unCompressFile", new object[] {
                        sessionid,
                        compressedfilename,
                        uncompressedfilename});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginunCompressFile(long sessionid, string compressedfilename, string uncompressedfilename, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("unCompressFile", new object[] {
                        sessionid,
                        compressedfilename,
                        uncompressedfilename}, callback, asyncState);
        }
        
        public Result EndunCompressFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void unCompressFileAsync(long sessionid, string compressedfilename, string uncompressedfilename) {
            this.unCompressFileAsync(sessionid, compressedfilename, uncompressedfilename, null);
        }
        
        public void unCompressFileAsync(long sessionid, string compressedfilename, string uncompressedfilename, object userState) {
            if ((this.unCompressFileOperationCompleted == null)) {
                this.unCompressFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnunCompressFileOperationCompleted);
            }
            this.InvokeAsync("unCompressFile", new object[] {
                        sessionid,
                        compressedfilename,
                        uncompressedfilename}, this.unCompressFileOperationCompleted, userState);
        }
        
        private void OnunCompressFileOperationCompleted(object arg) {
            if ((this.unCompressFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.unCompressFileCompleted(this, new unCompressFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result cancelCompressing([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long sessionid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileName) {
            object[] results = this.Invoke("cancelCompressing", new object[] {
                        sessionid,
                        fileName});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BegincancelCompressing(long sessionid, string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("cancelCompressing", new object[] {
                        sessionid,
                        fileName}, callback, asyncState);
        }
        
        public Result EndcancelCompressing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void cancelCompressingAsync(long sessionid, string fileName) {
            this.cancelCompressingAsync(sessionid, fileName, null);
        }
        
        public void cancelCompressingAsync(long sessionid, string fileName, object userState) {
            if ((this.cancelCompressingOperationCompleted == null)) {
                this.cancelCompressingOperationCompleted = new System.Threading.SendOrPostCallback(this.OncancelCompressingOperationCompleted);
            }
            this.InvokeAsync("cancelCompressing", new object[] {
                        sessionid,
                        fileName}, this.cancelCompressingOperationCompleted, userState);
        }
        
        private void OncancelCompressingOperationCompleted(object arg) {
            if ((this.cancelCompressingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cancelCompressingCompleted(this, new cancelCompressingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result cancelUnCompressing([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long sessionid, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileName) {
            object[] results = this.Invoke("cancelUnCompressing", new object[] {
                        sessionid,
                        fileName});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BegincancelUnCompressing(long sessionid, string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("cancelUnCompressing", new object[] {
                        sessionid,
                        fileName}, callback, asyncState);
        }
        
        public Result EndcancelUnCompressing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void cancelUnCompressingAsync(long sessionid, string fileName) {
            this.cancelUnCompressingAsync(sessionid, fileName, null);
        }
        
        public void cancelUnCompressingAsync(long sessionid, string fileName, object userState) {
            if ((this.cancelUnCompressingOperationCompleted == null)) {
                this.cancelUnCompressingOperationCompleted = new System.Threading.SendOrPostCallback(this.OncancelUnCompressingOperationCompleted);
            }
            this.InvokeAsync("cancelUnCompressing", new object[] {
                        sessionid,
                        fileName}, this.cancelUnCompressingOperationCompleted, userState);
        }
        
        private void OncancelUnCompressingOperationCompleted(object arg) {
            if ((this.cancelUnCompressingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cancelUnCompressingCompleted(this, new cancelUnCompressingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result listCompressingFiles([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute("files", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out CompressingFileInfo[] files) {
            object[] results = this.Invoke("listCompressingFiles", new object[] {
                        session});
            files = ((CompressingFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginlistCompressingFiles(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listCompressingFiles", new object[] {
                        session}, callback, asyncState);
        }
        
        public Result EndlistCompressingFiles(System.IAsyncResult asyncResult, out CompressingFileInfo[] files) {
            object[] results = this.EndInvoke(asyncResult);
            files = ((CompressingFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public void listCompressingFilesAsync(long session) {
            this.listCompressingFilesAsync(session, null);
        }
        
        public void listCompressingFilesAsync(long session, object userState) {
            if ((this.listCompressingFilesOperationCompleted == null)) {
                this.listCompressingFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistCompressingFilesOperationCompleted);
            }
            this.InvokeAsync("listCompressingFiles", new object[] {
                        session}, this.listCompressingFilesOperationCompleted, userState);
        }
        
        private void OnlistCompressingFilesOperationCompleted(object arg) {
            if ((this.listCompressingFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listCompressingFilesCompleted(this, new listCompressingFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result listUnCompressingFiles([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute("files", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out UnCompressingFileInfo[] files) {
            object[] results = this.Invoke("listUnCompressingFiles", new object[] {
                        session});
            files = ((UnCompressingFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginlistUnCompressingFiles(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listUnCompressingFiles", new object[] {
                        session}, callback, asyncState);
        }
        
        public Result EndlistUnCompressingFiles(System.IAsyncResult asyncResult, out UnCompressingFileInfo[] files) {
            object[] results = this.EndInvoke(asyncResult);
            files = ((UnCompressingFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public void listUnCompressingFilesAsync(long session) {
            this.listUnCompressingFilesAsync(session, null);
        }
        
        public void listUnCompressingFilesAsync(long session, object userState) {
            if ((this.listUnCompressingFilesOperationCompleted == null)) {
                this.listUnCompressingFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistUnCompressingFilesOperationCompleted);
            }
            this.InvokeAsync("listUnCompressingFiles", new object[] {
                        session}, this.listUnCompressingFilesOperationCompleted, userState);
        }
        
        private void OnlistUnCompressingFilesOperationCompleted(object arg) {
            if ((this.listUnCompressingFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listUnCompressingFilesCompleted(this, new listUnCompressingFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result removeCompressedFile([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string filename) {
            object[] results = this.Invoke("removeCompressedFile", new object[] {
                        session,
                        filename});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginremoveCompressedFile(long session, string filename, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeCompressedFile", new object[] {
                        session,
                        filename}, callback, asyncState);
        }
        
        public Result EndremoveCompressedFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void removeCompressedFileAsync(long session, string filename) {
            this.removeCompressedFileAsync(session, filename, null);
        }
        
        public void removeCompressedFileAsync(long session, string filename, object userState) {
            if ((this.removeCompressedFileOperationCompleted == null)) {
                this.removeCompressedFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveCompressedFileOperationCompleted);
            }
            this.InvokeAsync("removeCompressedFile", new object[] {
                        session,
                        filename}, this.removeCompressedFileOperationCompleted, userState);
        }
        
        private void OnremoveCompressedFileOperationCompleted(object arg) {
            if ((this.removeCompressedFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.removeCompressedFileCompleted(this, new removeCompressedFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result removeUnCompressedFile([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string filename) {
            object[] results = this.Invoke("removeUnCompressedFile", new object[] {
                        session,
                        filename});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginremoveUnCompressedFile(long session, string filename, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeUnCompressedFile", new object[] {
                        session,
                        filename}, callback, asyncState);
        }
        
        public Result EndremoveUnCompressedFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void removeUnCompressedFileAsync(long session, string filename) {
            this.removeUnCompressedFileAsync(session, filename, null);
        }
        
        public void removeUnCompressedFileAsync(long session, string filename, object userState) {
            if ((this.removeUnCompressedFileOperationCompleted == null)) {
                this.removeUnCompressedFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveUnCompressedFileOperationCompleted);
            }
            this.InvokeAsync("removeUnCompressedFile", new object[] {
                        session,
                        filename}, this.removeUnCompressedFileOperationCompleted, userState);
        }
        
        private void OnremoveUnCompressedFileOperationCompleted(object arg) {
            if ((this.removeUnCompressedFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.removeUnCompressedFileCompleted(this, new removeUnCompressedFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result addLogo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string name, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string owner, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)] byte[] logo, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int x, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int y, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int xText, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int yText, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int widthText, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int heightText, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] R resolution) {
            object[] results = this.Invoke("addLogo", new object[] {
                        session,
                        name,
                        owner,
                        logo,
                        x,
                        y,
                        xText,
                        yText,
                        widthText,
                        heightText,
                        resolution});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginaddLogo(long session, string name, string owner, byte[] logo, int x, int y, int xText, int yText, int widthText, int heightText, R resolution, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addLogo", new object[] {
                        session,
                        name,
                        owner,
                        logo,
                        x,
                        y,
                        xText,
                        yText,
                        widthText,
                        heightText,
                        resolution}, callback, asyncState);
        }
        
        public Result EndaddLogo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void addLogoAsync(long session, string name, string owner, byte[] logo, int x, int y, int xText, int yText, int widthText, int heightText, R resolution) {
            this.addLogoAsync(session, name, owner, logo, x, y, xText, yText, widthText, heightText, resolution, null);
        }
        
        public void addLogoAsync(long session, string name, string owner, byte[] logo, int x, int y, int xText, int yText, int widthText, int heightText, R resolution, object userState) {
            if ((this.addLogoOperationCompleted == null)) {
                this.addLogoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddLogoOperationCompleted);
            }
            this.InvokeAsync("addLogo", new object[] {
                        session,
                        name,
                        owner,
                        logo,
                        x,
                        y,
                        xText,
                        yText,
                        widthText,
                        heightText,
                        resolution}, this.addLogoOperationCompleted, userState);
        }
        
        private void OnaddLogoOperationCompleted(object arg) {
            if ((this.addLogoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addLogoCompleted(this, new addLogoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result removeLogo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string name) {
            object[] results = this.Invoke("removeLogo", new object[] {
                        session,
                        name});
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginremoveLogo(long session, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeLogo", new object[] {
                        session,
                        name}, callback, asyncState);
        }
        
        public Result EndremoveLogo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Result)(results[0]));
        }
        
        public void removeLogoAsync(long session, string name) {
            this.removeLogoAsync(session, name, null);
        }
        
        public void removeLogoAsync(long session, string name, object userState) {
            if ((this.removeLogoOperationCompleted == null)) {
                this.removeLogoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveLogoOperationCompleted);
            }
            this.InvokeAsync("removeLogo", new object[] {
                        session,
                        name}, this.removeLogoOperationCompleted, userState);
        }
        
        private void OnremoveLogoOperationCompleted(object arg) {
            if ((this.removeLogoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.removeLogoCompleted(this, new removeLogoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result listLogoFiles([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute("files", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out LogoFileInfo[] files) {
            object[] results = this.Invoke("listLogoFiles", new object[] {
                        session});
            files = ((LogoFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BeginlistLogoFiles(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listLogoFiles", new object[] {
                        session}, callback, asyncState);
        }
        
        public Result EndlistLogoFiles(System.IAsyncResult asyncResult, out LogoFileInfo[] files) {
            object[] results = this.EndInvoke(asyncResult);
            files = ((LogoFileInfo[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public void listLogoFilesAsync(long session) {
            this.listLogoFilesAsync(session, null);
        }
        
        public void listLogoFilesAsync(long session, object userState) {
            if ((this.listLogoFilesOperationCompleted == null)) {
                this.listLogoFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistLogoFilesOperationCompleted);
            }
            this.InvokeAsync("listLogoFiles", new object[] {
                        session}, this.listLogoFilesOperationCompleted, userState);
        }
        
        private void OnlistLogoFilesOperationCompleted(object arg) {
            if ((this.listLogoFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listLogoFilesCompleted(this, new listLogoFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result getLogoInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string name, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out LogoThumbNailFileInfo file) {
            object[] results = this.Invoke("getLogoInfo", new object[] {
                        session,
                        name});
            file = ((LogoThumbNailFileInfo)(results[1]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BegingetLogoInfo(long session, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getLogoInfo", new object[] {
                        session,
                        name}, callback, asyncState);
        }
        
        public Result EndgetLogoInfo(System.IAsyncResult asyncResult, out LogoThumbNailFileInfo file) {
            object[] results = this.EndInvoke(asyncResult);
            file = ((LogoThumbNailFileInfo)(results[1]));
            return ((Result)(results[0]));
        }
        
        public void getLogoInfoAsync(long session, string name) {
            this.getLogoInfoAsync(session, name, null);
        }
        
        public void getLogoInfoAsync(long session, string name, object userState) {
            if ((this.getLogoInfoOperationCompleted == null)) {
                this.getLogoInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLogoInfoOperationCompleted);
            }
            this.InvokeAsync("getLogoInfo", new object[] {
                        session,
                        name}, this.getLogoInfoOperationCompleted, userState);
        }
        
        private void OngetLogoInfoOperationCompleted(object arg) {
            if ((this.getLogoInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLogoInfoCompleted(this, new getLogoInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result getHistory([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute("history", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out HistoryEntry[] history) {
            object[] results = this.Invoke("getHistory", new object[] {
                        session});
            history = ((HistoryEntry[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BegingetHistory(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getHistory", new object[] {
                        session}, callback, asyncState);
        }
        
        public Result EndgetHistory(System.IAsyncResult asyncResult, out HistoryEntry[] history) {
            object[] results = this.EndInvoke(asyncResult);
            history = ((HistoryEntry[])(results[1]));
            return ((Result)(results[0]));
        }
        
        public void getHistoryAsync(long session) {
            this.getHistoryAsync(session, null);
        }
        
        public void getHistoryAsync(long session, object userState) {
            if ((this.getHistoryOperationCompleted == null)) {
                this.getHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHistoryOperationCompleted);
            }
            this.InvokeAsync("getHistory", new object[] {
                        session}, this.getHistoryOperationCompleted, userState);
        }
        
        private void OngetHistoryOperationCompleted(object arg) {
            if ((this.getHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHistoryCompleted(this, new getHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.vendor.example/LabMUStudio", ResponseNamespace="http://www.vendor.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Result getFreeSize([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long totalBytesSize, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long availBytesSize, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long availSecondsSize) {
            object[] results = this.Invoke("getFreeSize", new object[] {
                        session});
            totalBytesSize = ((long)(results[1]));
            availBytesSize = ((long)(results[2]));
            availSecondsSize = ((long)(results[3]));
            return ((Result)(results[0]));
        }
        
        public System.IAsyncResult BegingetFreeSize(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFreeSize", new object[] {
                        session}, callback, asyncState);
        }
        
        public Result EndgetFreeSize(System.IAsyncResult asyncResult, out long totalBytesSize, out long availBytesSize, out long availSecondsSize) {
            object[] results = this.EndInvoke(asyncResult);
            totalBytesSize = ((long)(results[1]));
            availBytesSize = ((long)(results[2]));
            availSecondsSize = ((long)(results[3]));
            return ((Result)(results[0]));
        }
        
        public void getFreeSizeAsync(long session) {
            this.getFreeSizeAsync(session, null);
        }
        
        public void getFreeSizeAsync(long session, object userState) {
            if ((this.getFreeSizeOperationCompleted == null)) {
                this.getFreeSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetFreeSizeOperationCompleted);
            }
            this.InvokeAsync("getFreeSize", new object[] {
                        session}, this.getFreeSizeOperationCompleted, userState);
        }
        
        private void OngetFreeSizeOperationCompleted(object arg) {
            if ((this.getFreeSizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFreeSizeCompleted(this, new getFreeSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
