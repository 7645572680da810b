namespace WebRemoting.localhost {
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void ClientGetHttpRequestCompletedEventHandler(object sender, ClientGetHttpRequestCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void ClientSendHttpResponseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetUserCardCompletedEventHandler(object sender, GetUserCardCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void SetUserCardCompletedEventHandler(object sender, SetUserCardCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void ConnectUserCompletedEventHandler(object sender, ConnectUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void ClientConnectUserHTTPCompletedEventHandler(object sender, ClientConnectUserHTTPCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void ClientGetSomethingToDoCompletedEventHandler(object sender, ClientGetSomethingToDoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void ServerSendHttpRequestCompletedEventHandler(object sender, ServerSendHttpRequestCompletedEventArgs e);
    
    /// <remarks/>
    public class ClientGetHttpRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal ClientGetHttpRequestCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public class GetUserCardCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetUserCardCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public class SetUserCardCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal SetUserCardCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public class ConnectUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal ConnectUserCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public class ClientConnectUserHTTPCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal ClientConnectUserHTTPCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public class ClientGetSomethingToDoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal ClientGetSomethingToDoCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public class ServerSendHttpRequestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal ServerSendHttpRequestCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
    
    /// <remarks/>
    public class getSomethingRmt {
        public string txt;
        public string res;
    }
    
    /// <remarks/>
    public class getUserDataRmt {
        public string path;
        public string dbName;
        public string sql;
        public int pageId;
        public int pageSize;
        public int userId;
        public bool refresh;
        public int pageCount;
        public int totalFound;
        public string errMsg;
        public System.Data.DataSet res;
    }
    
    /// <remarks/>
    public class getUserCardDataRmt {
        public string path;
        public string dbName;
        public string sql;
        public int userId;
        public string errMsg;
        public System.Data.DataSet res;
    }
    
    /// <remarks/>
    public class saveUserCardDataRmt {
        public string path;
        public string dbName;
        public string tableName;
        public string whr;
        public object[] fldObj;
        public int userId;
        public string errMsg;
        public bool res;
    }
    
    /// <remarks/>
    public class saveUserNewCardDataRmt {
        public string path;
        public string dbName;
        public string tableName;
        public string whr;
        public object[] fldObj;
        public string serialField;
        public int userId;
        public string serial;
        public string errMsg;
        public bool res;
    }
    
    /// <remarks/>
    public class ExecuteCommandRmt {
        public string path;
        public string dbName;
        public string cmdText;
        public string errMsg;
        public bool res;
    }
    
    /// <remarks/>
    public class NextCardRmt {
        public string path;
        public string dbName;
        public string tableName;
        public string serialFldName;
        public int userId;
        public int pageId;
        public int serial;
        public string errMsg;
        public System.Data.DataSet res;
    }
    
    /// <remarks/>
    public class PrevCardRmt {
        public string path;
        public string dbName;
        public string tableName;
        public string serialFldName;
        public int userId;
        public int pageId;
        public int serial;
        public string errMsg;
        public System.Data.DataSet res;
    }
    
    /// <remarks/>
    public class getChankDataRmt {
        public string path;
        public string dbName;
        public string sql;
        public int userId;
        public string errMsg;
        public System.Data.DataSet res;
    }
    
    /// <remarks/>
    public class getFileFromClientRmt {
        public bool isPic;
        public string fileName;
        public int userId;
        public string errMsg;
        public byte[] fileRead;
    }
    
    /// <remarks/>
    public class sendFileToClientRmt {
        public string fileName;
        public byte[] fileSend;
        public int userId;
        public string errMsg;
    }
}
