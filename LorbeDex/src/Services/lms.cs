namespace LorbeDex.Services
{
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="lms", Namespace="http://www.lms.example/LabMUStudio")]

    public class lms : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback getVersionOperationCompleted;

        private System.Threading.SendOrPostCallback hasHDLicenseOperationCompleted;

        private System.Threading.SendOrPostCallback queryServerStatusOperationCompleted;

        private System.Threading.SendOrPostCallback execServerCommandOperationCompleted;

        private System.Threading.SendOrPostCallback saveParametersOperationCompleted;

        private System.Threading.SendOrPostCallback clearSavedParametersOperationCompleted;

        private System.Threading.SendOrPostCallback listServerInstancesOperationCompleted;

        private System.Threading.SendOrPostCallback stopServerInstanceOperationCompleted;

        private System.Threading.SendOrPostCallback queryServerInstanceOperationCompleted;

        private System.Threading.SendOrPostCallback checkConfigWithModuleListOperationCompleted;

        private System.Threading.SendOrPostCallback applyConfigurationOperationCompleted;

        private System.Threading.SendOrPostCallback clearConfigurationOperationCompleted;

        private System.Threading.SendOrPostCallback deleteConfigurationOperationCompleted;

        private System.Threading.SendOrPostCallback setConfigurationOperationCompleted;

        private System.Threading.SendOrPostCallback getConfigurationOperationCompleted;

        private System.Threading.SendOrPostCallback listConfigurationsOperationCompleted;

        private System.Threading.SendOrPostCallback listRoomsOperationCompleted;

        private System.Threading.SendOrPostCallback listAVFilesOperationCompleted;

        private System.Threading.SendOrPostCallback getLogoInfoOperationCompleted;

        private System.Threading.SendOrPostCallback listLogoFilesOperationCompleted;

        private System.Threading.SendOrPostCallback getActiveConfigurationInfoOperationCompleted;

        private System.Threading.SendOrPostCallback copyConfigurationOperationCompleted;

        private System.Threading.SendOrPostCallback sessionEndOperationCompleted;

        private System.Threading.SendOrPostCallback sessionKeepAliveOperationCompleted;

        private System.Threading.SendOrPostCallback addUserOperationCompleted;

        private System.Threading.SendOrPostCallback listUsersOperationCompleted;

        private System.Threading.SendOrPostCallback updateUserOperationCompleted;

        private System.Threading.SendOrPostCallback deleteUserOperationCompleted;

        private System.Threading.SendOrPostCallback changeUserPasswordOperationCompleted;

        private System.Threading.SendOrPostCallback identifyUserOperationCompleted;

        private System.Threading.SendOrPostCallback enterInstanceOperationCompleted;

        private System.Threading.SendOrPostCallback leaveInstanceOperationCompleted;

        private System.Threading.SendOrPostCallback listObjectsOperationCompleted;

        private System.Threading.SendOrPostCallback getObjectIDOperationCompleted;

        private System.Threading.SendOrPostCallback listObjectsInfoOperationCompleted;

        private System.Threading.SendOrPostCallback queryObjectDetailOperationCompleted;

        private System.Threading.SendOrPostCallback queryObjectStatusOperationCompleted;

        private System.Threading.SendOrPostCallback getObjectConfigurationOperationCompleted;

        private System.Threading.SendOrPostCallback importConfigOperationCompleted;

        private System.Threading.SendOrPostCallback exportConfigOperationCompleted;

        private System.Threading.SendOrPostCallback alterObjectParametersOperationCompleted;

        private System.Threading.SendOrPostCallback queryObjectParametersOperationCompleted;

        private System.Threading.SendOrPostCallback subscribeObjectChangesOperationCompleted;

        private System.Threading.SendOrPostCallback unSubscribeObjectChangesOperationCompleted;
        
        public event getVersionCompletedEventHandler getVersionCompleted;
        
        public event hasHDLicenseCompletedEventHandler hasHDLicenseCompleted;
        
        public event queryServerStatusCompletedEventHandler queryServerStatusCompleted;
        
        public event execServerCommandCompletedEventHandler execServerCommandCompleted;
        
        public event saveParametersCompletedEventHandler saveParametersCompleted;
        
        public event clearSavedParametersCompletedEventHandler clearSavedParametersCompleted;
        
        public event listServerInstancesCompletedEventHandler listServerInstancesCompleted;
        
        public event stopServerInstanceCompletedEventHandler stopServerInstanceCompleted;
        
        public event queryServerInstanceCompletedEventHandler queryServerInstanceCompleted;
        
        public event checkConfigWithModuleListCompletedEventHandler checkConfigWithModuleListCompleted;
        
        public event applyConfigurationCompletedEventHandler applyConfigurationCompleted;
        
        public event clearConfigurationCompletedEventHandler clearConfigurationCompleted;
        
        public event deleteConfigurationCompletedEventHandler deleteConfigurationCompleted;
        
        public event setConfigurationCompletedEventHandler setConfigurationCompleted;
        
        public event getConfigurationCompletedEventHandler getConfigurationCompleted;
        
        public event listConfigurationsCompletedEventHandler listConfigurationsCompleted;
        
        public event listRoomsCompletedEventHandler listRoomsCompleted;
        
        public event listAVFilesCompletedEventHandler listAVFilesCompleted;
        
        public event getLogoInfoCompletedEventHandler getLogoInfoCompleted;
        
        public event listLogoFilesCompletedEventHandler listLogoFilesCompleted;
        
        public event getActiveConfigurationInfoCompletedEventHandler getActiveConfigurationInfoCompleted;
        
        public event copyConfigurationCompletedEventHandler copyConfigurationCompleted;
        
        public event sessionEndCompletedEventHandler sessionEndCompleted;
        
        public event sessionKeepAliveCompletedEventHandler sessionKeepAliveCompleted;
        
        public event addUserCompletedEventHandler addUserCompleted;
        
        public event listUsersCompletedEventHandler listUsersCompleted;
        
        public event updateUserCompletedEventHandler updateUserCompleted;
        
        public event deleteUserCompletedEventHandler deleteUserCompleted;
        
        public event changeUserPasswordCompletedEventHandler changeUserPasswordCompleted;
        
        public event identifyUserCompletedEventHandler identifyUserCompleted;
        
        public event enterInstanceCompletedEventHandler enterInstanceCompleted;
        
        public event leaveInstanceCompletedEventHandler leaveInstanceCompleted;
        
        public event listObjectsCompletedEventHandler listObjectsCompleted;
        
        public event getObjectIDCompletedEventHandler getObjectIDCompleted;
        
        public event listObjectsInfoCompletedEventHandler listObjectsInfoCompleted;
        
        public event queryObjectDetailCompletedEventHandler queryObjectDetailCompleted;
        
        public event queryObjectStatusCompletedEventHandler queryObjectStatusCompleted;
        
        public event getObjectConfigurationCompletedEventHandler getObjectConfigurationCompleted;
        
        public event importConfigCompletedEventHandler importConfigCompleted;
        
        public event exportConfigCompletedEventHandler exportConfigCompleted;
        
        public event alterObjectParametersCompletedEventHandler alterObjectParametersCompleted;
        
        public event queryObjectParametersCompletedEventHandler queryObjectParametersCompleted;
        
        public event subscribeObjectChangesCompletedEventHandler subscribeObjectChangesCompleted;
        
        public event unSubscribeObjectChangesCompletedEventHandler unSubscribeObjectChangesCompleted;

        public lms() {
            this.Url = "http://127.0.0.1:8080";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="GetVersionResult", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]

        [return: System.Xml.Serialization.XmlElementAttribute("server", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]

        public string getVersion([System.ComponentModel.DefaultValueAttribute("bd6b1afb6e67ab0dafc3eac0bcb9a269")] [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string protocol, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string client) {
            object[] results = this.Invoke("getVersion", new object[0]);
            protocol = ((string)(results[1]));
            client = ((string)(results[2]));
            return ((string)(results[0]));
        }

        public System.IAsyncResult BegingetVersion(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getVersion", new object[0], callback, asyncState);
        }

        public string EndgetVersion(System.IAsyncResult asyncResult, out string protocol, out string client) {
            object[] results = this.EndInvoke(asyncResult);
            protocol = ((string)(results[1]));
            client = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void getVersionAsync() {
            this.getVersionAsync(null);
        }
        
        public void getVersionAsync(object userState) {
            if ((this.getVersionOperationCompleted == null)) {
                this.getVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVersionOperationCompleted);
            }
            this.InvokeAsync("getVersion", new object[0], this.getVersionOperationCompleted, userState);
        }
        
        private void OngetVersionOperationCompleted(object arg) {
            if ((this.getVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVersionCompleted(this, new getVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="ServerStatus", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("numberOfLoggedUsers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int queryServerStatus([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long server, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int numberOfInstances) {
            object[] results = this.Invoke("queryServerStatus", new object[] {
                        server});
            numberOfInstances = ((int)(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginqueryServerStatus(long server, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryServerStatus", new object[] {
                        server}, callback, asyncState);
        }
        
        public int EndqueryServerStatus(System.IAsyncResult asyncResult, out int numberOfInstances) {
            object[] results = this.EndInvoke(asyncResult);
            numberOfInstances = ((int)(results[1]));
            return ((int)(results[0]));
        }
        
        public void queryServerStatusAsync(long server) {
            this.queryServerStatusAsync(server, null);
        }
        
        public void queryServerStatusAsync(long server, object userState) {
            if ((this.queryServerStatusOperationCompleted == null)) {
                this.queryServerStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryServerStatusOperationCompleted);
            }
            this.InvokeAsync("queryServerStatus", new object[] {
                        server}, this.queryServerStatusOperationCompleted, userState);
        }
        
        private void OnqueryServerStatusOperationCompleted(object arg) {
            if ((this.queryServerStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryServerStatusCompleted(this, new queryServerStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int execServerCommand([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long server, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ServerCommand command) {
            object[] results = this.Invoke("execServerCommand", new object[] {
                        server,
                        command});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginexecServerCommand(long server, ServerCommand command, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("execServerCommand", new object[] {
                        server,
                        command}, callback, asyncState);
        }
        
        public int EndexecServerCommand(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void execServerCommandAsync(long server, ServerCommand command) {
            this.execServerCommandAsync(server, command, null);
        }
        
        public void execServerCommandAsync(long server, ServerCommand command, object userState) {
            if ((this.execServerCommandOperationCompleted == null)) {
                this.execServerCommandOperationCompleted = new System.Threading.SendOrPostCallback(this.OnexecServerCommandOperationCompleted);
            }
            this.InvokeAsync("execServerCommand", new object[] {
                        server,
                        command}, this.execServerCommandOperationCompleted, userState);
        }
        
        private void OnexecServerCommandOperationCompleted(object arg) {
            if ((this.execServerCommandCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.execServerCommandCompleted(this, new execServerCommandCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult saveParameters([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configId) {
            object[] results = this.Invoke("saveParameters", new object[] {
                        session,
                        configId});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginsaveParameters(long session, string configId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("saveParameters", new object[] {
                        session,
                        configId}, callback, asyncState);
        }
        
        public ServiceResult EndsaveParameters(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void saveParametersAsync(long session, string configId) {
            this.saveParametersAsync(session, configId, null);
        }
        
        public void saveParametersAsync(long session, string configId, object userState) {
            if ((this.saveParametersOperationCompleted == null)) {
                this.saveParametersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsaveParametersOperationCompleted);
            }
            this.InvokeAsync("saveParameters", new object[] {
                        session,
                        configId}, this.saveParametersOperationCompleted, userState);
        }
        
        private void OnsaveParametersOperationCompleted(object arg) {
            if ((this.saveParametersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.saveParametersCompleted(this, new saveParametersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult clearSavedParameters([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configId) {
            object[] results = this.Invoke("clearSavedParameters", new object[] {
                        session,
                        configId});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginclearSavedParameters(long session, string configId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("clearSavedParameters", new object[] {
                        session,
                        configId}, callback, asyncState);
        }
        
        public ServiceResult EndclearSavedParameters(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void clearSavedParametersAsync(long session, string configId) {
            this.clearSavedParametersAsync(session, configId, null);
        }
        
        public void clearSavedParametersAsync(long session, string configId, object userState) {
            if ((this.clearSavedParametersOperationCompleted == null)) {
                this.clearSavedParametersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnclearSavedParametersOperationCompleted);
            }
            this.InvokeAsync("clearSavedParameters", new object[] {
                        session,
                        configId}, this.clearSavedParametersOperationCompleted, userState);
        }
        
        private void OnclearSavedParametersOperationCompleted(object arg) {
            if ((this.clearSavedParametersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.clearSavedParametersCompleted(this, new clearSavedParametersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="InstanceIDList", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] listServerInstances([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long server) {
            object[] results = this.Invoke("listServerInstances", new object[] {
                        server});
            return ((long[])(results[0])) ?? new long[0];
        }
        
        public System.IAsyncResult BeginlistServerInstances(long server, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listServerInstances", new object[] {
                        server}, callback, asyncState);
        }
        
        public long[] EndlistServerInstances(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }
        
        public void listServerInstancesAsync(long server) {
            this.listServerInstancesAsync(server, null);
        }
        
        public void listServerInstancesAsync(long server, object userState) {
            if ((this.listServerInstancesOperationCompleted == null)) {
                this.listServerInstancesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistServerInstancesOperationCompleted);
            }
            this.InvokeAsync("listServerInstances", new object[] {
                        server}, this.listServerInstancesOperationCompleted, userState);
        }
        
        private void OnlistServerInstancesOperationCompleted(object arg) {
            if ((this.listServerInstancesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listServerInstancesCompleted(this, new listServerInstancesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult stopServerInstance([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool saveParams) {
            object[] results = this.Invoke("stopServerInstance", new object[] {
                        session,
                        saveParams});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginstopServerInstance(long session, bool saveParams, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("stopServerInstance", new object[] {
                        session,
                        saveParams}, callback, asyncState);
        }
        
        public ServiceResult EndstopServerInstance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void stopServerInstanceAsync(long session, bool saveParams) {
            this.stopServerInstanceAsync(session, saveParams, null);
        }
        
        public void stopServerInstanceAsync(long session, bool saveParams, object userState) {
            if ((this.stopServerInstanceOperationCompleted == null)) {
                this.stopServerInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstopServerInstanceOperationCompleted);
            }
            this.InvokeAsync("stopServerInstance", new object[] {
                        session,
                        saveParams}, this.stopServerInstanceOperationCompleted, userState);
        }
        
        private void OnstopServerInstanceOperationCompleted(object arg) {
            if ((this.stopServerInstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.stopServerInstanceCompleted(this, new stopServerInstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="InstanceStatus", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("instanceID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long queryServerInstance([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long instance, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string configID) {
            object[] results = this.Invoke("queryServerInstance", new object[] {
                        instance});
            configID = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginqueryServerInstance(long instance, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryServerInstance", new object[] {
                        instance}, callback, asyncState);
        }
        
        public long EndqueryServerInstance(System.IAsyncResult asyncResult, out string configID) {
            object[] results = this.EndInvoke(asyncResult);
            configID = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        public void queryServerInstanceAsync(long instance) {
            this.queryServerInstanceAsync(instance, null);
        }
        
        public void queryServerInstanceAsync(long instance, object userState) {
            if ((this.queryServerInstanceOperationCompleted == null)) {
                this.queryServerInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryServerInstanceOperationCompleted);
            }
            this.InvokeAsync("queryServerInstance", new object[] {
                        instance}, this.queryServerInstanceOperationCompleted, userState);
        }
        
        private void OnqueryServerInstanceOperationCompleted(object arg) {
            if ((this.queryServerInstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryServerInstanceCompleted(this, new queryServerInstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult checkConfigWithModuleList([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configId) {
            object[] results = this.Invoke("checkConfigWithModuleList", new object[] {
                        session,
                        configId});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BegincheckConfigWithModuleList(long session, string configId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("checkConfigWithModuleList", new object[] {
                        session,
                        configId}, callback, asyncState);
        }
        
        public ServiceResult EndcheckConfigWithModuleList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void checkConfigWithModuleListAsync(long session, string configId) {
            this.checkConfigWithModuleListAsync(session, configId, null);
        }
        
        public void checkConfigWithModuleListAsync(long session, string configId, object userState) {
            if ((this.checkConfigWithModuleListOperationCompleted == null)) {
                this.checkConfigWithModuleListOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckConfigWithModuleListOperationCompleted);
            }
            this.InvokeAsync("checkConfigWithModuleList", new object[] {
                        session,
                        configId}, this.checkConfigWithModuleListOperationCompleted, userState);
        }
        
        private void OncheckConfigWithModuleListOperationCompleted(object arg) {
            if ((this.checkConfigWithModuleListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkConfigWithModuleListCompleted(this, new checkConfigWithModuleListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult applyConfiguration([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configName) {
            object[] results = this.Invoke("applyConfiguration", new object[] {
                        session,
                        configName});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginapplyConfiguration(long session, string configName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("applyConfiguration", new object[] {
                        session,
                        configName}, callback, asyncState);
        }
        
        public ServiceResult EndapplyConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void applyConfigurationAsync(long session, string configName) {
            this.applyConfigurationAsync(session, configName, null);
        }
        
        public void applyConfigurationAsync(long session, string configName, object userState) {
            if ((this.applyConfigurationOperationCompleted == null)) {
                this.applyConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnapplyConfigurationOperationCompleted);
            }
            this.InvokeAsync("applyConfiguration", new object[] {
                        session,
                        configName}, this.applyConfigurationOperationCompleted, userState);
        }
        
        private void OnapplyConfigurationOperationCompleted(object arg) {
            if ((this.applyConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.applyConfigurationCompleted(this, new applyConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult clearConfiguration([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configName) {
            object[] results = this.Invoke("clearConfiguration", new object[] {
                        session,
                        configName});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginclearConfiguration(long session, string configName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("clearConfiguration", new object[] {
                        session,
                        configName}, callback, asyncState);
        }
        
        public ServiceResult EndclearConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void clearConfigurationAsync(long session, string configName) {
            this.clearConfigurationAsync(session, configName, null);
        }
        
        public void clearConfigurationAsync(long session, string configName, object userState) {
            if ((this.clearConfigurationOperationCompleted == null)) {
                this.clearConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnclearConfigurationOperationCompleted);
            }
            this.InvokeAsync("clearConfiguration", new object[] {
                        session,
                        configName}, this.clearConfigurationOperationCompleted, userState);
        }
        
        private void OnclearConfigurationOperationCompleted(object arg) {
            if ((this.clearConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.clearConfigurationCompleted(this, new clearConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult deleteConfiguration([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configName) {
            object[] results = this.Invoke("deleteConfiguration", new object[] {
                        session,
                        configName});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteConfiguration(long session, string configName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteConfiguration", new object[] {
                        session,
                        configName}, callback, asyncState);
        }
        
        public ServiceResult EnddeleteConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void deleteConfigurationAsync(long session, string configName) {
            this.deleteConfigurationAsync(session, configName, null);
        }
        
        public void deleteConfigurationAsync(long session, string configName, object userState) {
            if ((this.deleteConfigurationOperationCompleted == null)) {
                this.deleteConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteConfigurationOperationCompleted);
            }
            this.InvokeAsync("deleteConfiguration", new object[] {
                        session,
                        configName}, this.deleteConfigurationOperationCompleted, userState);
        }
        
        private void OndeleteConfigurationOperationCompleted(object arg) {
            if ((this.deleteConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteConfigurationCompleted(this, new deleteConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult setConfiguration([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ConfigurationFileType type, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileName, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string data) {
            object[] results = this.Invoke("setConfiguration", new object[] {
                        session,
                        type,
                        configId,
                        fileName,
                        data});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginsetConfiguration(long session, ConfigurationFileType type, string configId, string fileName, string data, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setConfiguration", new object[] {
                        session,
                        type,
                        configId,
                        fileName,
                        data}, callback, asyncState);
        }
        
        public ServiceResult EndsetConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void setConfigurationAsync(long session, ConfigurationFileType type, string configId, string fileName, string data) {
            this.setConfigurationAsync(session, type, configId, fileName, data, null);
        }
        
        public void setConfigurationAsync(long session, ConfigurationFileType type, string configId, string fileName, string data, object userState) {
            if ((this.setConfigurationOperationCompleted == null)) {
                this.setConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetConfigurationOperationCompleted);
            }
            this.InvokeAsync("setConfiguration", new object[] {
                        session,
                        type,
                        configId,
                        fileName,
                        data}, this.setConfigurationOperationCompleted, userState);
        }
        
        private void OnsetConfigurationOperationCompleted(object arg) {
            if ((this.setConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setConfigurationCompleted(this, new setConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("data", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getConfiguration([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ConfigurationFileType type, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string fileName) {
            object[] results = this.Invoke("getConfiguration", new object[] {
                        session,
                        type,
                        configId,
                        fileName});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetConfiguration(long session, ConfigurationFileType type, string configId, string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getConfiguration", new object[] {
                        session,
                        type,
                        configId,
                        fileName}, callback, asyncState);
        }
        
        public string EndgetConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getConfigurationAsync(long session, ConfigurationFileType type, string configId, string fileName) {
            this.getConfigurationAsync(session, type, configId, fileName, null);
        }
        
        public void getConfigurationAsync(long session, ConfigurationFileType type, string configId, string fileName, object userState) {
            if ((this.getConfigurationOperationCompleted == null)) {
                this.getConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetConfigurationOperationCompleted);
            }
            this.InvokeAsync("getConfiguration", new object[] {
                        session,
                        type,
                        configId,
                        fileName}, this.getConfigurationOperationCompleted, userState);
        }
        
        private void OngetConfigurationOperationCompleted(object arg) {
            if ((this.getConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getConfigurationCompleted(this, new getConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="ConfigurationInfoList", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConfigurationInfo[] listConfigurations([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session) {
            object[] results = this.Invoke("listConfigurations", new object[] {
                        session});
            return ((ConfigurationInfo[])(results[0])) ?? new ConfigurationInfo[0];
        }
        
        public System.IAsyncResult BeginlistConfigurations(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listConfigurations", new object[] {
                        session}, callback, asyncState);
        }
        
        public ConfigurationInfo[] EndlistConfigurations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConfigurationInfo[])(results[0]));
        }
        
        public void listConfigurationsAsync(long session) {
            this.listConfigurationsAsync(session, null);
        }
        
        public void listConfigurationsAsync(long session, object userState) {
            if ((this.listConfigurationsOperationCompleted == null)) {
                this.listConfigurationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistConfigurationsOperationCompleted);
            }
            this.InvokeAsync("listConfigurations", new object[] {
                        session}, this.listConfigurationsOperationCompleted, userState);
        }
        
        private void OnlistConfigurationsOperationCompleted(object arg) {
            if ((this.listConfigurationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listConfigurationsCompleted(this, new listConfigurationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="RoomInfoList", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RoomInfo[] listRooms([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configId) {
            object[] results = this.Invoke("listRooms", new object[] {
                        session,
                        configId});
            return ((RoomInfo[])(results[0])) ?? new RoomInfo[0];
        }
        
        public System.IAsyncResult BeginlistRooms(long session, string configId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listRooms", new object[] {
                        session,
                        configId}, callback, asyncState);
        }
        
        public RoomInfo[] EndlistRooms(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RoomInfo[])(results[0]));
        }
        
        public void listRoomsAsync(long session, string configId) {
            this.listRoomsAsync(session, configId, null);
        }
        
        public void listRoomsAsync(long session, string configId, object userState) {
            if ((this.listRoomsOperationCompleted == null)) {
                this.listRoomsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistRoomsOperationCompleted);
            }
            this.InvokeAsync("listRooms", new object[] {
                        session,
                        configId}, this.listRoomsOperationCompleted, userState);
        }
        
        private void OnlistRoomsOperationCompleted(object arg) {
            if ((this.listRoomsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listRoomsCompleted(this, new listRoomsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="AVFileList", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AVFileData[] listAVFiles([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session) {
            object[] results = this.Invoke("listAVFiles", new object[] {
                        session});
            return ((AVFileData[])(results[0]));
        }
        
        public System.IAsyncResult BeginlistAVFiles(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listAVFiles", new object[] {
                        session}, callback, asyncState);
        }
        
        public AVFileData[] EndlistAVFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AVFileData[])(results[0]));
        }
        
        public void listAVFilesAsync(long session) {
            this.listAVFilesAsync(session, null);
        }
        
        public void listAVFilesAsync(long session, object userState) {
            if ((this.listAVFilesOperationCompleted == null)) {
                this.listAVFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistAVFilesOperationCompleted);
            }
            this.InvokeAsync("listAVFiles", new object[] {
                        session}, this.listAVFilesOperationCompleted, userState);
        }
        
        private void OnlistAVFilesOperationCompleted(object arg) {
            if ((this.listAVFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listAVFilesCompleted(this, new listAVFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] getLogoInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string name) {
            object[] results = this.Invoke("getLogoInfo", new object[] {
                        session,
                        name});
            return ((byte[])(results[0]));
        }
        
        public System.IAsyncResult BegingetLogoInfo(long session, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getLogoInfo", new object[] {
                        session,
                        name}, callback, asyncState);
        }
        
        public byte[] EndgetLogoInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="LogosList", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int listLogoFiles([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out LogoFileData[] list) {
            object[] results = this.Invoke("listLogoFiles", new object[] {
                        session});
            list = ((LogoFileData[])(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginlistLogoFiles(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listLogoFiles", new object[] {
                        session}, callback, asyncState);
        }
        
        public int EndlistLogoFiles(System.IAsyncResult asyncResult, out LogoFileData[] list) {
            object[] results = this.EndInvoke(asyncResult);
            list = ((LogoFileData[])(results[1]));
            return ((int)(results[0]));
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="ActiveConfigurationInfoResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult getActiveConfigurationInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string configId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string owner, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool isPublic) {
            object[] results = this.Invoke("getActiveConfigurationInfo", new object[] {
                        session});
            configId = ((string)(results[1]));
            owner = ((string)(results[2]));
            isPublic = ((bool)(results[3]));
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BegingetActiveConfigurationInfo(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getActiveConfigurationInfo", new object[] {
                        session}, callback, asyncState);
        }
        
        public ServiceResult EndgetActiveConfigurationInfo(System.IAsyncResult asyncResult, out string configId, out string owner, out bool isPublic) {
            object[] results = this.EndInvoke(asyncResult);
            configId = ((string)(results[1]));
            owner = ((string)(results[2]));
            isPublic = ((bool)(results[3]));
            return ((ServiceResult)(results[0]));
        }
        
        public void getActiveConfigurationInfoAsync(long session) {
            this.getActiveConfigurationInfoAsync(session, null);
        }
        
        public void getActiveConfigurationInfoAsync(long session, object userState) {
            if ((this.getActiveConfigurationInfoOperationCompleted == null)) {
                this.getActiveConfigurationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetActiveConfigurationInfoOperationCompleted);
            }
            this.InvokeAsync("getActiveConfigurationInfo", new object[] {
                        session}, this.getActiveConfigurationInfoOperationCompleted, userState);
        }
        
        private void OngetActiveConfigurationInfoOperationCompleted(object arg) {
            if ((this.getActiveConfigurationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getActiveConfigurationInfoCompleted(this, new getActiveConfigurationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult copyConfiguration([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string newConfigId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string newConfigName) {
            object[] results = this.Invoke("copyConfiguration", new object[] {
                        session,
                        configId,
                        newConfigId,
                        newConfigName});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BegincopyConfiguration(long session, string configId, string newConfigId, string newConfigName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("copyConfiguration", new object[] {
                        session,
                        configId,
                        newConfigId,
                        newConfigName}, callback, asyncState);
        }
        
        public ServiceResult EndcopyConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void copyConfigurationAsync(long session, string configId, string newConfigId, string newConfigName) {
            this.copyConfigurationAsync(session, configId, newConfigId, newConfigName, null);
        }
        
        public void copyConfigurationAsync(long session, string configId, string newConfigId, string newConfigName, object userState) {
            if ((this.copyConfigurationOperationCompleted == null)) {
                this.copyConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OncopyConfigurationOperationCompleted);
            }
            this.InvokeAsync("copyConfiguration", new object[] {
                        session,
                        configId,
                        newConfigId,
                        newConfigName}, this.copyConfigurationOperationCompleted, userState);
        }
        
        private void OncopyConfigurationOperationCompleted(object arg) {
            if ((this.copyConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.copyConfigurationCompleted(this, new copyConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sessionEnd([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session) {
            object[] results = this.Invoke("sessionEnd", new object[] {
                        session});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginsessionEnd(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sessionEnd", new object[] {
                        session}, callback, asyncState);
        }
        
        public int EndsessionEnd(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sessionKeepAlive([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session) {
            object[] results = this.Invoke("sessionKeepAlive", new object[] {
                        session});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginsessionKeepAlive(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sessionKeepAlive", new object[] {
                        session}, callback, asyncState);
        }
        
        public int EndsessionKeepAlive(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="UserManagerAddResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult addUser([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string userId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string userName, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string password, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] UserProfile profile, [System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out UserInfo[] list) {
            object[] results = this.Invoke("addUser", new object[] {
                        session,
                        userId,
                        userName,
                        password,
                        profile});
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginaddUser(long session, string userId, string userName, string password, UserProfile profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("addUser", new object[] {
                        session,
                        userId,
                        userName,
                        password,
                        profile}, callback, asyncState);
        }
        
        public ServiceResult EndaddUser(System.IAsyncResult asyncResult, out UserInfo[] list) {
            object[] results = this.EndInvoke(asyncResult);
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public void addUserAsync(long session, string userId, string userName, string password, UserProfile profile) {
            this.addUserAsync(session, userId, userName, password, profile, null);
        }
        
        public void addUserAsync(long session, string userId, string userName, string password, UserProfile profile, object userState) {
            if ((this.addUserOperationCompleted == null)) {
                this.addUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddUserOperationCompleted);
            }
            this.InvokeAsync("addUser", new object[] {
                        session,
                        userId,
                        userName,
                        password,
                        profile}, this.addUserOperationCompleted, userState);
        }
        
        private void OnaddUserOperationCompleted(object arg) {
            if ((this.addUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addUserCompleted(this, new addUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="UserManagerListResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult listUsers([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out UserInfo[] list) {
            object[] results = this.Invoke("listUsers", new object[] {
                        session});
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginlistUsers(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listUsers", new object[] {
                        session}, callback, asyncState);
        }
        
        public ServiceResult EndlistUsers(System.IAsyncResult asyncResult, out UserInfo[] list) {
            object[] results = this.EndInvoke(asyncResult);
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public void listUsersAsync(long session) {
            this.listUsersAsync(session, null);
        }
        
        public void listUsersAsync(long session, object userState) {
            if ((this.listUsersOperationCompleted == null)) {
                this.listUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistUsersOperationCompleted);
            }
            this.InvokeAsync("listUsers", new object[] {
                        session}, this.listUsersOperationCompleted, userState);
        }
        
        private void OnlistUsersOperationCompleted(object arg) {
            if ((this.listUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listUsersCompleted(this, new listUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="UserManagerUpdateResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult updateUser([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string userId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string userName, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] UserProfile profile, [System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out UserInfo[] list) {
            object[] results = this.Invoke("updateUser", new object[] {
                        session,
                        userId,
                        userName,
                        profile});
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginupdateUser(long session, string userId, string userName, UserProfile profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateUser", new object[] {
                        session,
                        userId,
                        userName,
                        profile}, callback, asyncState);
        }
        
        public ServiceResult EndupdateUser(System.IAsyncResult asyncResult, out UserInfo[] list) {
            object[] results = this.EndInvoke(asyncResult);
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public void updateUserAsync(long session, string userId, string userName, UserProfile profile) {
            this.updateUserAsync(session, userId, userName, profile, null);
        }
        
        public void updateUserAsync(long session, string userId, string userName, UserProfile profile, object userState) {
            if ((this.updateUserOperationCompleted == null)) {
                this.updateUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateUserOperationCompleted);
            }
            this.InvokeAsync("updateUser", new object[] {
                        session,
                        userId,
                        userName,
                        profile}, this.updateUserOperationCompleted, userState);
        }
        
        private void OnupdateUserOperationCompleted(object arg) {
            if ((this.updateUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateUserCompleted(this, new updateUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="UserManagerDeleteResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult deleteUser([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string userId, [System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out UserInfo[] list) {
            object[] results = this.Invoke("deleteUser", new object[] {
                        session,
                        userId});
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BegindeleteUser(long session, string userId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("deleteUser", new object[] {
                        session,
                        userId}, callback, asyncState);
        }
        
        public ServiceResult EnddeleteUser(System.IAsyncResult asyncResult, out UserInfo[] list) {
            object[] results = this.EndInvoke(asyncResult);
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public void deleteUserAsync(long session, string userId) {
            this.deleteUserAsync(session, userId, null);
        }
        
        public void deleteUserAsync(long session, string userId, object userState) {
            if ((this.deleteUserOperationCompleted == null)) {
                this.deleteUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteUserOperationCompleted);
            }
            this.InvokeAsync("deleteUser", new object[] {
                        session,
                        userId}, this.deleteUserOperationCompleted, userState);
        }
        
        private void OndeleteUserOperationCompleted(object arg) {
            if ((this.deleteUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteUserCompleted(this, new deleteUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="UserManagerChangePassResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult changeUserPassword([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string userId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string oldPassword, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string newPassword, [System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out UserInfo[] list) {
            object[] results = this.Invoke("changeUserPassword", new object[] {
                        session,
                        userId,
                        oldPassword,
                        newPassword});
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginchangeUserPassword(long session, string userId, string oldPassword, string newPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("changeUserPassword", new object[] {
                        session,
                        userId,
                        oldPassword,
                        newPassword}, callback, asyncState);
        }
        
        public ServiceResult EndchangeUserPassword(System.IAsyncResult asyncResult, out UserInfo[] list) {
            object[] results = this.EndInvoke(asyncResult);
            list = ((UserInfo[])(results[1]));
            return ((ServiceResult)(results[0]));
        }
        
        public void changeUserPasswordAsync(long session, string userId, string oldPassword, string newPassword) {
            this.changeUserPasswordAsync(session, userId, oldPassword, newPassword, null);
        }
        
        public void changeUserPasswordAsync(long session, string userId, string oldPassword, string newPassword, object userState) {
            if ((this.changeUserPasswordOperationCompleted == null)) {
                this.changeUserPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnchangeUserPasswordOperationCompleted);
            }
            this.InvokeAsync("changeUserPassword", new object[] {
                        session,
                        userId,
                        oldPassword,
                        newPassword}, this.changeUserPasswordOperationCompleted, userState);
        }
        
        private void OnchangeUserPasswordOperationCompleted(object arg) {
            if ((this.changeUserPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.changeUserPasswordCompleted(this, new changeUserPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="LoginResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int enterInstance([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long instance) {
            object[] results = this.Invoke("enterInstance", new object[] {
                        session,
                        instance});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginenterInstance(long session, long instance, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("enterInstance", new object[] {
                        session,
                        instance}, callback, asyncState);
        }
        
        public int EndenterInstance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void enterInstanceAsync(long session, long instance) {
            this.enterInstanceAsync(session, instance, null);
        }
        
        public void enterInstanceAsync(long session, long instance, object userState) {
            if ((this.enterInstanceOperationCompleted == null)) {
                this.enterInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenterInstanceOperationCompleted);
            }
            this.InvokeAsync("enterInstance", new object[] {
                        session,
                        instance}, this.enterInstanceOperationCompleted, userState);
        }
        
        private void OnenterInstanceOperationCompleted(object arg) {
            if ((this.enterInstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.enterInstanceCompleted(this, new enterInstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int leaveInstance([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session) {
            object[] results = this.Invoke("leaveInstance", new object[] {
                        session});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginleaveInstance(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("leaveInstance", new object[] {
                        session}, callback, asyncState);
        }
        
        public int EndleaveInstance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void leaveInstanceAsync(long session) {
            this.leaveInstanceAsync(session, null);
        }
        
        public void leaveInstanceAsync(long session, object userState) {
            if ((this.leaveInstanceOperationCompleted == null)) {
                this.leaveInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnleaveInstanceOperationCompleted);
            }
            this.InvokeAsync("leaveInstance", new object[] {
                        session}, this.leaveInstanceOperationCompleted, userState);
        }
        
        private void OnleaveInstanceOperationCompleted(object arg) {
            if ((this.leaveInstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.leaveInstanceCompleted(this, new leaveInstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="ObjectIDList", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] listObjects([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long parent, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ObjectType type) {
            object[] results = this.Invoke("listObjects", new object[] {
                        session,
                        parent,
                        type});
            return ((long[])(results[0]));
        }
        
        public System.IAsyncResult BeginlistObjects(long session, long parent, ObjectType type, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listObjects", new object[] {
                        session,
                        parent,
                        type}, callback, asyncState);
        }
        
        public long[] EndlistObjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long[])(results[0]));
        }
        
        public void listObjectsAsync(long session, long parent, ObjectType type) {
            this.listObjectsAsync(session, parent, type, null);
        }
        
        public void listObjectsAsync(long session, long parent, ObjectType type, object userState) {
            if ((this.listObjectsOperationCompleted == null)) {
                this.listObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistObjectsOperationCompleted);
            }
            this.InvokeAsync("listObjects", new object[] {
                        session,
                        parent,
                        type}, this.listObjectsOperationCompleted, userState);
        }
        
        private void OnlistObjectsOperationCompleted(object arg) {
            if ((this.listObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listObjectsCompleted(this, new listObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long getObjectID([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long parent, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ObjectType type, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string name) {
            object[] results = this.Invoke("getObjectID", new object[] {
                        session,
                        parent,
                        type,
                        name});
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BegingetObjectID(long session, long parent, ObjectType type, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getObjectID", new object[] {
                        session,
                        parent,
                        type,
                        name}, callback, asyncState);
        }
        
        public long EndgetObjectID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        public void getObjectIDAsync(long session, long parent, ObjectType type, string name) {
            this.getObjectIDAsync(session, parent, type, name, null);
        }
        
        public void getObjectIDAsync(long session, long parent, ObjectType type, string name, object userState) {
            if ((this.getObjectIDOperationCompleted == null)) {
                this.getObjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetObjectIDOperationCompleted);
            }
            this.InvokeAsync("getObjectID", new object[] {
                        session,
                        parent,
                        type,
                        name}, this.getObjectIDOperationCompleted, userState);
        }
        
        private void OngetObjectIDOperationCompleted(object arg) {
            if ((this.getObjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getObjectIDCompleted(this, new getObjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="listObjectsInfo-Response", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("idList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] listObjectsInfo([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute("nameList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string[] nameList, [System.Xml.Serialization.XmlElementAttribute("exclusionGroupList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out long[] exclusionGroupList) {
            object[] results = this.Invoke("listObjectsInfo", new object[] {
                        session});
            nameList = ((string[])(results[1]));
            exclusionGroupList = ((long[])(results[2]));
            return ((long[])(results[0]));
        }
        
        public System.IAsyncResult BeginlistObjectsInfo(long session, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("listObjectsInfo", new object[] {
                        session}, callback, asyncState);
        }
        
        public long[] EndlistObjectsInfo(System.IAsyncResult asyncResult, out string[] nameList, out long[] exclusionGroupList) {
            object[] results = this.EndInvoke(asyncResult);
            nameList = ((string[])(results[1]));
            exclusionGroupList = ((long[])(results[2]));
            return ((long[])(results[0]));
        }
        
        public void listObjectsInfoAsync(long session) {
            this.listObjectsInfoAsync(session, null);
        }
        
        public void listObjectsInfoAsync(long session, object userState) {
            if ((this.listObjectsInfoOperationCompleted == null)) {
                this.listObjectsInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistObjectsInfoOperationCompleted);
            }
            this.InvokeAsync("listObjectsInfo", new object[] {
                        session}, this.listObjectsInfoOperationCompleted, userState);
        }
        
        private void OnlistObjectsInfoOperationCompleted(object arg) {
            if ((this.listObjectsInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listObjectsInfoCompleted(this, new listObjectsInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="ObjectDetail", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long queryObjectDetail([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long @object, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string name, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string configFileName) {
            object[] results = this.Invoke("queryObjectDetail", new object[] {
                        session,
                        @object});
            name = ((string)(results[1]));
            configFileName = ((string)(results[2]));
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginqueryObjectDetail(long session, long @object, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryObjectDetail", new object[] {
                        session,
                        @object}, callback, asyncState);
        }
        
        public long EndqueryObjectDetail(System.IAsyncResult asyncResult, out string name, out string configFileName) {
            object[] results = this.EndInvoke(asyncResult);
            name = ((string)(results[1]));
            configFileName = ((string)(results[2]));
            return ((long)(results[0]));
        }
        
        public void queryObjectDetailAsync(long session, long @object) {
            this.queryObjectDetailAsync(session, @object, null);
        }
        
        public void queryObjectDetailAsync(long session, long @object, object userState) {
            if ((this.queryObjectDetailOperationCompleted == null)) {
                this.queryObjectDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryObjectDetailOperationCompleted);
            }
            this.InvokeAsync("queryObjectDetail", new object[] {
                        session,
                        @object}, this.queryObjectDetailOperationCompleted, userState);
        }
        
        private void OnqueryObjectDetailOperationCompleted(object arg) {
            if ((this.queryObjectDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryObjectDetailCompleted(this, new queryObjectDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="ObjectStatus", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long queryObjectStatus([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long @object, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out float averageCPUUsage, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int numberOfInstances) {
            object[] results = this.Invoke("queryObjectStatus", new object[] {
                        session,
                        @object});
            averageCPUUsage = ((float)(results[1]));
            numberOfInstances = ((int)(results[2]));
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginqueryObjectStatus(long session, long @object, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryObjectStatus", new object[] {
                        session,
                        @object}, callback, asyncState);
        }
        
        public long EndqueryObjectStatus(System.IAsyncResult asyncResult, out float averageCPUUsage, out int numberOfInstances) {
            object[] results = this.EndInvoke(asyncResult);
            averageCPUUsage = ((float)(results[1]));
            numberOfInstances = ((int)(results[2]));
            return ((long)(results[0]));
        }
        
        public void queryObjectStatusAsync(long session, long @object) {
            this.queryObjectStatusAsync(session, @object, null);
        }
        
        public void queryObjectStatusAsync(long session, long @object, object userState) {
            if ((this.queryObjectStatusOperationCompleted == null)) {
                this.queryObjectStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryObjectStatusOperationCompleted);
            }
            this.InvokeAsync("queryObjectStatus", new object[] {
                        session,
                        @object}, this.queryObjectStatusOperationCompleted, userState);
        }
        
        private void OnqueryObjectStatusOperationCompleted(object arg) {
            if ((this.queryObjectStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryObjectStatusCompleted(this, new queryObjectStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("configuration", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string getObjectConfiguration([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long @object) {
            object[] results = this.Invoke("getObjectConfiguration", new object[] {
                        session,
                        @object});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetObjectConfiguration(long session, long @object, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getObjectConfiguration", new object[] {
                        session,
                        @object}, callback, asyncState);
        }
        
        public string EndgetObjectConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getObjectConfigurationAsync(long session, long @object) {
            this.getObjectConfigurationAsync(session, @object, null);
        }
        
        public void getObjectConfigurationAsync(long session, long @object, object userState) {
            if ((this.getObjectConfigurationOperationCompleted == null)) {
                this.getObjectConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetObjectConfigurationOperationCompleted);
            }
            this.InvokeAsync("getObjectConfiguration", new object[] {
                        session,
                        @object}, this.getObjectConfigurationOperationCompleted, userState);
        }
        
        private void OngetObjectConfigurationOperationCompleted(object arg) {
            if ((this.getObjectConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getObjectConfigurationCompleted(this, new getObjectConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="ImportResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int importConfig([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)] byte[] configTar, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string newConfigId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string newConfigName) {
            object[] results = this.Invoke("importConfig", new object[] {
                        session,
                        configTar,
                        newConfigId,
                        newConfigName});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginimportConfig(long session, byte[] configTar, string newConfigId, string newConfigName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("importConfig", new object[] {
                        session,
                        configTar,
                        newConfigId,
                        newConfigName}, callback, asyncState);
        }
        
        public int EndimportConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void importConfigAsync(long session, byte[] configTar, string newConfigId, string newConfigName) {
            this.importConfigAsync(session, configTar, newConfigId, newConfigName, null);
        }
        
        public void importConfigAsync(long session, byte[] configTar, string newConfigId, string newConfigName, object userState) {
            if ((this.importConfigOperationCompleted == null)) {
                this.importConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnimportConfigOperationCompleted);
            }
            this.InvokeAsync("importConfig", new object[] {
                        session,
                        configTar,
                        newConfigId,
                        newConfigName}, this.importConfigOperationCompleted, userState);
        }
        
        private void OnimportConfigOperationCompleted(object arg) {
            if ((this.importConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.importConfigCompleted(this, new importConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="ExportResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int exportConfig([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string configFolderId, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)] out byte[] binaryObject) {
            object[] results = this.Invoke("exportConfig", new object[] {
                        session,
                        configFolderId});
            binaryObject = ((byte[])(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginexportConfig(long session, string configFolderId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("exportConfig", new object[] {
                        session,
                        configFolderId}, callback, asyncState);
        }
        
        public int EndexportConfig(System.IAsyncResult asyncResult, out byte[] binaryObject) {
            object[] results = this.EndInvoke(asyncResult);
            binaryObject = ((byte[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void exportConfigAsync(long session, string configFolderId) {
            this.exportConfigAsync(session, configFolderId, null);
        }
        
        public void exportConfigAsync(long session, string configFolderId, object userState) {
            if ((this.exportConfigOperationCompleted == null)) {
                this.exportConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnexportConfigOperationCompleted);
            }
            this.InvokeAsync("exportConfig", new object[] {
                        session,
                        configFolderId}, this.exportConfigOperationCompleted, userState);
        }
        
        private void OnexportConfigOperationCompleted(object arg) {
            if ((this.exportConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.exportConfigCompleted(this, new exportConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("status", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int alterObjectParameters([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long @object, [System.Xml.Serialization.XmlArrayItemAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] Parameter[] paramsChange) {
            object[] results = this.Invoke("alterObjectParameters", new object[] {
                        session,
                        @object,
                        paramsChange});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginalterObjectParameters(long session, long @object, Parameter[] paramsChange, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("alterObjectParameters", new object[] {
                        session,
                        @object,
                        paramsChange}, callback, asyncState);
        }
        
        public int EndalterObjectParameters(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void alterObjectParametersAsync(long session, long @object, Parameter[] paramsChange) {
            this.alterObjectParametersAsync(session, @object, paramsChange, null);
        }
        
        public void alterObjectParametersAsync(long session, long @object, Parameter[] paramsChange, object userState) {
            if ((this.alterObjectParametersOperationCompleted == null)) {
                this.alterObjectParametersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnalterObjectParametersOperationCompleted);
            }
            this.InvokeAsync("alterObjectParameters", new object[] {
                        session,
                        @object,
                        paramsChange}, this.alterObjectParametersOperationCompleted, userState);
        }
        
        private void OnalterObjectParametersOperationCompleted(object arg) {
            if ((this.alterObjectParametersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.alterObjectParametersCompleted(this, new alterObjectParametersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseElementName="ParameterListResponse", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int queryObjectParameters([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long @object, [System.Xml.Serialization.XmlArrayItemAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] Parameter[] paramsRequest, [System.Xml.Serialization.XmlElementAttribute("list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out Parameter[] list) {
            object[] results = this.Invoke("queryObjectParameters", new object[] {
                        session,
                        @object,
                        paramsRequest});
            list = ((Parameter[])(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginqueryObjectParameters(long session, long @object, Parameter[] paramsRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryObjectParameters", new object[] {
                        session,
                        @object,
                        paramsRequest}, callback, asyncState);
        }
        
        public int EndqueryObjectParameters(System.IAsyncResult asyncResult, out Parameter[] list) {
            object[] results = this.EndInvoke(asyncResult);
            list = ((Parameter[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void queryObjectParametersAsync(long session, long @object, Parameter[] paramsRequest) {
            this.queryObjectParametersAsync(session, @object, paramsRequest, null);
        }
        
        public void queryObjectParametersAsync(long session, long @object, Parameter[] paramsRequest, object userState) {
            if ((this.queryObjectParametersOperationCompleted == null)) {
                this.queryObjectParametersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryObjectParametersOperationCompleted);
            }
            this.InvokeAsync("queryObjectParameters", new object[] {
                        session,
                        @object,
                        paramsRequest}, this.queryObjectParametersOperationCompleted, userState);
        }
        
        private void OnqueryObjectParametersOperationCompleted(object arg) {
            if ((this.queryObjectParametersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryObjectParametersCompleted(this, new queryObjectParametersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult subscribeObjectChanges([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long @object) {
            object[] results = this.Invoke("subscribeObjectChanges", new object[] {
                        session,
                        @object});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginsubscribeObjectChanges(long session, long @object, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("subscribeObjectChanges", new object[] {
                        session,
                        @object}, callback, asyncState);
        }
        
        public ServiceResult EndsubscribeObjectChanges(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void subscribeObjectChangesAsync(long session, long @object) {
            this.subscribeObjectChangesAsync(session, @object, null);
        }
        
        public void subscribeObjectChangesAsync(long session, long @object, object userState) {
            if ((this.subscribeObjectChangesOperationCompleted == null)) {
                this.subscribeObjectChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsubscribeObjectChangesOperationCompleted);
            }
            this.InvokeAsync("subscribeObjectChanges", new object[] {
                        session,
                        @object}, this.subscribeObjectChangesOperationCompleted, userState);
        }
        
        private void OnsubscribeObjectChangesOperationCompleted(object arg) {
            if ((this.subscribeObjectChangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.subscribeObjectChangesCompleted(this, new subscribeObjectChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://www.lms.example/LabMUStudio", ResponseNamespace="http://www.lms.example/LabMUStudio", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ServiceResult unSubscribeObjectChanges([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long session, [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] long @object) {
            object[] results = this.Invoke("unSubscribeObjectChanges", new object[] {
                        session,
                        @object});
            return ((ServiceResult)(results[0]));
        }
        
        public System.IAsyncResult BeginunSubscribeObjectChanges(long session, long @object, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("unSubscribeObjectChanges", new object[] {
                        session,
                        @object}, callback, asyncState);
        }
        
        public ServiceResult EndunSubscribeObjectChanges(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceResult)(results[0]));
        }
        
        public void unSubscribeObjectChangesAsync(long session, long @object) {
            this.unSubscribeObjectChangesAsync(session, @object, null);
        }
        
        public void unSubscribeObjectChangesAsync(long session, long @object, object userState) {
            if ((this.unSubscribeObjectChangesOperationCompleted == null)) {
                this.unSubscribeObjectChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnunSubscribeObjectChangesOperationCompleted);
            }
            this.InvokeAsync("unSubscribeObjectChanges", new object[] {
                        session,
                        @object}, this.unSubscribeObjectChangesOperationCompleted, userState);
        }
        
        private void OnunSubscribeObjectChangesOperationCompleted(object arg) {
            if ((this.unSubscribeObjectChangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.unSubscribeObjectChangesCompleted(this, new unSubscribeObjectChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
