namespace WebRemoting.localhost {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [Serializable()]
    [DesignerCategoryAttribute("code")]
    [ToolboxItem(true)]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [XmlRootAttribute("DsRmtUsers")]
    public class DsRmtUsers : DataSet {
        
        private listDataTable tablelist;
        
        private agentsDataTable tableagents;
        
        private logDataTable tablelog;
        
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DsRmtUsers() {
            this.BeginInit();
            this.InitClass();
            CollectionChangeEventHandler schemaChangedHandler1 = new CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler1;
            this.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected DsRmtUsers(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                CollectionChangeEventHandler schemaChangedHandler1 = new CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == System.Data.SchemaSerializationMode.IncludeSchema)) {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new System.Xml.XmlTextReader(new System.IO.StringReader(strSchema)));
                if ((ds.Tables["list"] != null)) {
                    this.Tables.Add(new listDataTable(ds.Tables["list"]));
                }
                if ((ds.Tables["agents"] != null)) {
                    this.Tables.Add(new agentsDataTable(ds.Tables["agents"]));
                }
                if ((ds.Tables["log"] != null)) {
                    this.Tables.Add(new logDataTable(ds.Tables["log"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new System.Xml.XmlTextReader(new System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public listDataTable list {
            get {
                return this.tablelist;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public agentsDataTable agents {
            get {
                return this.tableagents;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public logDataTable log {
            get {
                return this.tablelog;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override DataSet Clone() {
            DsRmtUsers cln = ((DsRmtUsers)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["list"] != null)) {
                    this.Tables.Add(new listDataTable(ds.Tables["list"]));
                }
                if ((ds.Tables["agents"] != null)) {
                    this.Tables.Add(new agentsDataTable(ds.Tables["agents"]));
                }
                if ((ds.Tables["log"] != null)) {
                    this.Tables.Add(new logDataTable(ds.Tables["log"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return System.Xml.Schema.XmlSchema.Read(new System.Xml.XmlTextReader(stream), null);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tablelist = ((listDataTable)(base.Tables["list"]));
            if ((initTable == true)) {
                if ((this.tablelist != null)) {
                    this.tablelist.InitVars();
                }
            }
            this.tableagents = ((agentsDataTable)(base.Tables["agents"]));
            if ((initTable == true)) {
                if ((this.tableagents != null)) {
                    this.tableagents.InitVars();
                }
            }
            this.tablelog = ((logDataTable)(base.Tables["log"]));
            if ((initTable == true)) {
                if ((this.tablelog != null)) {
                    this.tablelog.InitVars();
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DsRmtUsers";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DsRmtUsers.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tablelist = new listDataTable();
            this.Tables.Add(this.tablelist);
            this.tableagents = new agentsDataTable();
            this.Tables.Add(this.tableagents);
            this.tablelog = new logDataTable();
            this.Tables.Add(this.tablelog);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializelist() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeagents() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializelog() {
            return false;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, CollectionChangeEventArgs e) {
            if ((e.Action == CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(System.Xml.Schema.XmlSchemaSet xs) {
            DsRmtUsers ds = new DsRmtUsers();
            System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
            System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            System.Xml.Schema.XmlSchemaAny any = new System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        public delegate void listRowChangeEventHandler(object sender, listRowChangeEvent e);
        
        public delegate void agentsRowChangeEventHandler(object sender, agentsRowChangeEvent e);
        
        public delegate void logRowChangeEventHandler(object sender, logRowChangeEvent e);

        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [Serializable()]
        [XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class listDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnserial;
            
            private DataColumn columnclientSerial;
            
            private DataColumn columnclientUserName;
            
            private DataColumn columnclientUserPass;
            
            private DataColumn columnclientIp;
            
            private DataColumn columnclientP;
            
            private DataColumn columnstatus;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public listDataTable() {
                this.TableName = "list";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal listDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected listDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn serialColumn {
                get {
                    return this.columnserial;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn clientSerialColumn {
                get {
                    return this.columnclientSerial;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn clientUserNameColumn {
                get {
                    return this.columnclientUserName;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn clientUserPassColumn {
                get {
                    return this.columnclientUserPass;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn clientIpColumn {
                get {
                    return this.columnclientIp;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn clientPColumn {
                get {
                    return this.columnclientP;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn statusColumn {
                get {
                    return this.columnstatus;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public listRow this[int index] {
                get {
                    return ((listRow)(this.Rows[index]));
                }
            }
            
            public event listRowChangeEventHandler listRowChanging;
            
            public event listRowChangeEventHandler listRowChanged;
            
            public event listRowChangeEventHandler listRowDeleting;
            
            public event listRowChangeEventHandler listRowDeleted;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddlistRow(listRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public listRow AddlistRow(int clientSerial, string clientUserName, string clientUserPass, string clientIp, string clientP, string status) {
                listRow rowlistRow = ((listRow)(this.NewRow()));
                rowlistRow.ItemArray = new object[] {
                        null,
                        clientSerial,
                        clientUserName,
                        clientUserPass,
                        clientIp,
                        clientP,
                        status};
                this.Rows.Add(rowlistRow);
                return rowlistRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public listRow FindByserial(int serial) {
                return ((listRow)(this.Rows.Find(new object[] {
                            serial})));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                listDataTable cln = ((listDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new listDataTable();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnserial = base.Columns["serial"];
                this.columnclientSerial = base.Columns["clientSerial"];
                this.columnclientUserName = base.Columns["clientUserName"];
                this.columnclientUserPass = base.Columns["clientUserPass"];
                this.columnclientIp = base.Columns["clientIp"];
                this.columnclientP = base.Columns["clientP"];
                this.columnstatus = base.Columns["status"];
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnserial = new DataColumn("serial", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnserial);
                this.columnclientSerial = new DataColumn("clientSerial", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnclientSerial);
                this.columnclientUserName = new DataColumn("clientUserName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnclientUserName);
                this.columnclientUserPass = new DataColumn("clientUserPass", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnclientUserPass);
                this.columnclientIp = new DataColumn("clientIp", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnclientIp);
                this.columnclientP = new DataColumn("clientP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnclientP);
                this.columnstatus = new DataColumn("status", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnstatus);
                this.Constraints.Add(new System.Data.UniqueConstraint("DsRmtUsersKey1", new DataColumn[] {
                                this.columnserial}, true));
                this.columnserial.AutoIncrement = true;
                this.columnserial.AllowDBNull = false;
                this.columnserial.Unique = true;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public listRow NewlistRow() {
                return ((listRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new listRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(listRow);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.listRowChanged != null)) {
                    this.listRowChanged(this, new listRowChangeEvent(((listRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.listRowChanging != null)) {
                    this.listRowChanging(this, new listRowChangeEvent(((listRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.listRowDeleted != null)) {
                    this.listRowDeleted(this, new listRowChangeEvent(((listRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.listRowDeleting != null)) {
                    this.listRowDeleting(this, new listRowChangeEvent(((listRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovelistRow(listRow row) {
                this.Rows.Remove(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                DsRmtUsers ds = new DsRmtUsers();
                xs.Add(ds.GetSchemaSerializable());
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "listDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [Serializable()]
        [XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class agentsDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnserial;
            
            private DataColumn columnclientSerial;
            
            private DataColumn columnagentUserName;
            
            private DataColumn columnagentPass;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public agentsDataTable() {
                this.TableName = "agents";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal agentsDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected agentsDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn serialColumn {
                get {
                    return this.columnserial;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn clientSerialColumn {
                get {
                    return this.columnclientSerial;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn agentUserNameColumn {
                get {
                    return this.columnagentUserName;
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn agentPassColumn {
                get {
                    return this.columnagentPass;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public agentsRow this[int index] {
                get {
                    return ((agentsRow)(this.Rows[index]));
                }
            }
            
            public event agentsRowChangeEventHandler agentsRowChanging;
            
            public event agentsRowChangeEventHandler agentsRowChanged;
            
            public event agentsRowChangeEventHandler agentsRowDeleting;
            
            public event agentsRowChangeEventHandler agentsRowDeleted;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddagentsRow(agentsRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public agentsRow AddagentsRow(int clientSerial, string agentUserName, string agentPass) {
                agentsRow rowagentsRow = ((agentsRow)(this.NewRow()));
                rowagentsRow.ItemArray = new object[] {
                        null,
                        clientSerial,
                        agentUserName,
                        agentPass};
                this.Rows.Add(rowagentsRow);
                return rowagentsRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public agentsRow FindByserial(int serial) {
                return ((agentsRow)(this.Rows.Find(new object[] {
                            serial})));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                agentsDataTable cln = ((agentsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new agentsDataTable();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnserial = base.Columns["serial"];
                this.columnclientSerial = base.Columns["clientSerial"];
                this.columnagentUserName = base.Columns["agentUserName"];
                this.columnagentPass = base.Columns["agentPass"];
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnserial = new DataColumn("serial", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnserial);
                this.columnclientSerial = new DataColumn("clientSerial", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnclientSerial);
                this.columnagentUserName = new DataColumn("agentUserName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnagentUserName);
                this.columnagentPass = new DataColumn("agentPass", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnagentPass);
                this.Constraints.Add(new System.Data.UniqueConstraint("DsRmtUsersKey2", new DataColumn[] {
                                this.columnserial}, true));
                this.columnserial.AutoIncrement = true;
                this.columnserial.AllowDBNull = false;
                this.columnserial.Unique = true;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public agentsRow NewagentsRow() {
                return ((agentsRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new agentsRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(agentsRow);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.agentsRowChanged != null)) {
                    this.agentsRowChanged(this, new agentsRowChangeEvent(((agentsRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.agentsRowChanging != null)) {
                    this.agentsRowChanging(this, new agentsRowChangeEvent(((agentsRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.agentsRowDeleted != null)) {
                    this.agentsRowDeleted(this, new agentsRowChangeEvent(((agentsRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.agentsRowDeleting != null)) {
                    this.agentsRowDeleting(this, new agentsRowChangeEvent(((agentsRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveagentsRow(agentsRow row) {
                this.Rows.Remove(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                DsRmtUsers ds = new DsRmtUsers();
                xs.Add(ds.GetSchemaSerializable());
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "agentsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [Serializable()]
        [XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class logDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnserial;
            
            private DataColumn columnclientSerial;
            
            private DataColumn columnlogDate;
            
            private DataColumn columnlogText;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public logDataTable() {
                this.TableName = "log";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal logDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected logDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn serialColumn {
                get {
                    return this.columnserial;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn clientSerialColumn {
                get {
                    return this.columnclientSerial;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn logDateColumn {
                get {
                    return this.columnlogDate;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn logTextColumn {
                get {
                    return this.columnlogText;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public logRow this[int index] {
                get {
                    return ((logRow)(this.Rows[index]));
                }
            }
            
            public event logRowChangeEventHandler logRowChanging;
            
            public event logRowChangeEventHandler logRowChanged;
            
            public event logRowChangeEventHandler logRowDeleting;
            
            public event logRowChangeEventHandler logRowDeleted;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddlogRow(logRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public logRow AddlogRow(int clientSerial, System.DateTime logDate, string logText) {
                logRow rowlogRow = ((logRow)(this.NewRow()));
                rowlogRow.ItemArray = new object[] {
                        null,
                        clientSerial,
                        logDate,
                        logText};
                this.Rows.Add(rowlogRow);
                return rowlogRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public logRow FindByserial(int serial) {
                return ((logRow)(this.Rows.Find(new object[] {
                            serial})));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                logDataTable cln = ((logDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new logDataTable();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnserial = base.Columns["serial"];
                this.columnclientSerial = base.Columns["clientSerial"];
                this.columnlogDate = base.Columns["logDate"];
                this.columnlogText = base.Columns["logText"];
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnserial = new DataColumn("serial", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnserial);
                this.columnclientSerial = new DataColumn("clientSerial", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnclientSerial);
                this.columnlogDate = new DataColumn("logDate", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnlogDate);
                this.columnlogText = new DataColumn("logText", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnlogText);
                this.Constraints.Add(new System.Data.UniqueConstraint("DsRmtUsersKey3", new DataColumn[] {
                                this.columnserial}, true));
                this.columnserial.AutoIncrement = true;
                this.columnserial.AllowDBNull = false;
                this.columnserial.Unique = true;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public logRow NewlogRow() {
                return ((logRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new logRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(logRow);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.logRowChanged != null)) {
                    this.logRowChanged(this, new logRowChangeEvent(((logRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.logRowChanging != null)) {
                    this.logRowChanging(this, new logRowChangeEvent(((logRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.logRowDeleted != null)) {
                    this.logRowDeleted(this, new logRowChangeEvent(((logRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.logRowDeleting != null)) {
                    this.logRowDeleting(this, new logRowChangeEvent(((logRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovelogRow(logRow row) {
                this.Rows.Remove(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                DsRmtUsers ds = new DsRmtUsers();
                xs.Add(ds.GetSchemaSerializable());
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "logDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class listRow : DataRow {
            
            private listDataTable tablelist;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal listRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tablelist = ((listDataTable)(this.Table));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int serial {
                get {
                    return ((int)(this[this.tablelist.serialColumn]));
                }
                set {
                    this[this.tablelist.serialColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int clientSerial {
                get {
                    try {
                        return ((int)(this[this.tablelist.clientSerialColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'clientSerial\' in table \'list\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelist.clientSerialColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string clientUserName {
                get {
                    try {
                        return ((string)(this[this.tablelist.clientUserNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'clientUserName\' in table \'list\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelist.clientUserNameColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string clientUserPass {
                get {
                    try {
                        return ((string)(this[this.tablelist.clientUserPassColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'clientUserPass\' in table \'list\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelist.clientUserPassColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string clientIp {
                get {
                    try {
                        return ((string)(this[this.tablelist.clientIpColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'clientIp\' in table \'list\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelist.clientIpColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string clientP {
                get {
                    try {
                        return ((string)(this[this.tablelist.clientPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'clientP\' in table \'list\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelist.clientPColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string status {
                get {
                    try {
                        return ((string)(this[this.tablelist.statusColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'status\' in table \'list\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelist.statusColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsclientSerialNull() {
                return this.IsNull(this.tablelist.clientSerialColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetclientSerialNull() {
                this[this.tablelist.clientSerialColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsclientUserNameNull() {
                return this.IsNull(this.tablelist.clientUserNameColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetclientUserNameNull() {
                this[this.tablelist.clientUserNameColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsclientUserPassNull() {
                return this.IsNull(this.tablelist.clientUserPassColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetclientUserPassNull() {
                this[this.tablelist.clientUserPassColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsclientIpNull() {
                return this.IsNull(this.tablelist.clientIpColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetclientIpNull() {
                this[this.tablelist.clientIpColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsclientPNull() {
                return this.IsNull(this.tablelist.clientPColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetclientPNull() {
                this[this.tablelist.clientPColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsstatusNull() {
                return this.IsNull(this.tablelist.statusColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetstatusNull() {
                this[this.tablelist.statusColumn] = System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class agentsRow : DataRow {
            
            private agentsDataTable tableagents;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal agentsRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableagents = ((agentsDataTable)(this.Table));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int serial {
                get {
                    return ((int)(this[this.tableagents.serialColumn]));
                }
                set {
                    this[this.tableagents.serialColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int clientSerial {
                get {
                    try {
                        return ((int)(this[this.tableagents.clientSerialColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'clientSerial\' in table \'agents\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableagents.clientSerialColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string agentUserName {
                get {
                    try {
                        return ((string)(this[this.tableagents.agentUserNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'agentUserName\' in table \'agents\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableagents.agentUserNameColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string agentPass {
                get {
                    try {
                        return ((string)(this[this.tableagents.agentPassColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'agentPass\' in table \'agents\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableagents.agentPassColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsclientSerialNull() {
                return this.IsNull(this.tableagents.clientSerialColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetclientSerialNull() {
                this[this.tableagents.clientSerialColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsagentUserNameNull() {
                return this.IsNull(this.tableagents.agentUserNameColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetagentUserNameNull() {
                this[this.tableagents.agentUserNameColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsagentPassNull() {
                return this.IsNull(this.tableagents.agentPassColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetagentPassNull() {
                this[this.tableagents.agentPassColumn] = System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class logRow : DataRow {
            
            private logDataTable tablelog;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal logRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tablelog = ((logDataTable)(this.Table));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int serial {
                get {
                    return ((int)(this[this.tablelog.serialColumn]));
                }
                set {
                    this[this.tablelog.serialColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int clientSerial {
                get {
                    try {
                        return ((int)(this[this.tablelog.clientSerialColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'clientSerial\' in table \'log\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelog.clientSerialColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime logDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tablelog.logDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'logDate\' in table \'log\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelog.logDateColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string logText {
                get {
                    try {
                        return ((string)(this[this.tablelog.logTextColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'logText\' in table \'log\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelog.logTextColumn] = value;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsclientSerialNull() {
                return this.IsNull(this.tablelog.clientSerialColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetclientSerialNull() {
                this[this.tablelog.clientSerialColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslogDateNull() {
                return this.IsNull(this.tablelog.logDateColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlogDateNull() {
                this[this.tablelog.logDateColumn] = System.Convert.DBNull;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslogTextNull() {
                return this.IsNull(this.tablelog.logTextColumn);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlogTextNull() {
                this[this.tablelog.logTextColumn] = System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class listRowChangeEvent : EventArgs {
            
            private listRow eventRow;

            private DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public listRowChangeEvent(listRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public listRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class agentsRowChangeEvent : EventArgs {
            
            private agentsRow eventRow;

            private DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public agentsRowChangeEvent(agentsRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public agentsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class logRowChangeEvent : EventArgs {
            
            private logRow eventRow;

            private DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public logRowChangeEvent(logRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public logRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
