/*
 * Defines a DataSet with three typed tables, t1, t2 and t3, each added to Tables in that order so
 * that Tables[0] to Tables[2] hold them. Each table class overrides GetRowType and
 * NewRowFromBuilder so that every row it creates is its own row class, which its int indexer then
 * casts. Every row class derives from textRow, whose Text helper turns a DBNull cell into a null
 * string. t2's protected constructor lets a subclass keep t2's columns and row type under another
 * table name.
 */
using System;
using System.Data;

namespace clsNortaliaProtect
{
    /// <summary>
    /// Typed dataset of the local database: office card (t1), stations (t2) and the data's signature (t3)
    /// </summary>
    public class clientSideDb : DataSet
    {
        public clientSideDb()
        {
            t1 = new t1DataTable();
            t2 = new t2DataTable();
            t3 = new t3DataTable();
            Tables.Add(t1);
            Tables.Add(t2);
            Tables.Add(t3);
        }

        /// <summary>
        /// Set only in the constructor, and they are the same instances that sit in Tables, so a
        /// change made through either is seen through both.
        /// </summary>
        public t1DataTable t1 { get; private set; }

        public t2DataTable t2 { get; private set; }

        public t3DataTable t3 { get; private set; }

        public class t1DataTable : DataTable
        {
            public t1DataTable() : base("t1")
            {
                // Columns.Add returns the new column, so serial is added and made the
                // single-column primary key in one step. That forbids DBNull in serial, and adding
                // a second row with the same serial throws ConstraintException.
                PrimaryKey = new DataColumn[] { Columns.Add("serial", typeof(int)) };
                // The columns end up in the order serial, fld1 to fld6, regDate: eight in all, so
                // ItemArray[7] is regDate.
                for (int i = 1; i <= 6; i++)
                    Columns.Add("fld" + i, typeof(string));
                Columns.Add("regDate", typeof(DateTime));
            }

            public t1Row this[int index]
            {
                get { return (t1Row)Rows[index]; }
            }

            protected override Type GetRowType() { return typeof(t1Row); }

            /// <summary>
            /// Both overrides are needed for the indexer above: without them NewRow would build a
            /// plain DataRow and the cast to t1Row would throw InvalidCastException.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new t1Row(builder); }
        }

        public class t2DataTable : DataTable
        {
            public t2DataTable() : this("t2") { }

            /// <summary>
            /// Lets a subclass name the table differently while keeping fld1 to fld6 and t2Row
            /// rows, because the overrides below are inherited.
            /// </summary>
            protected t2DataTable(string tableName) : base(tableName)
            {
                for (int i = 1; i <= 6; i++)
                    Columns.Add("fld" + i, typeof(string));
            }

            public t2Row this[int index]
            {
                get { return (t2Row)Rows[index]; }
            }

            protected override Type GetRowType() { return typeof(t2Row); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new t2Row(builder); }
        }

        public class t3DataTable : DataTable
        {
            public t3DataTable() : base("t3")
            {
                Columns.Add("fld1", typeof(string));
            }

            public t3Row this[int index]
            {
                get { return (t3Row)Rows[index]; }
            }

            protected override Type GetRowType() { return typeof(t3Row); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new t3Row(builder); }
        }

        /// <summary>
        /// A row whose empty text fields read as null
        /// </summary>
        public class textRow : DataRow
        {
            internal textRow(DataRowBuilder builder) : base(builder) { }

            protected string Text(string column)
            {
                // Only DBNull gives null. A cell holding "" comes back as "", and a column name
                // the table lacks throws ArgumentException.
                return IsNull(column) ? null : (string)this[column];
            }
        }

        public class t1Row : textRow
        {
            internal t1Row(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Not read through Text. A new row whose serial is not yet set still holds DBNull, and
            /// the unboxing cast throws on it.
            /// </summary>
            public int serial { get { return (int)this["serial"]; } }
            /// <summary>
            /// fld2, fld6 and regDate have no property here and are reached only as row["fld2"] and
            /// so on.
            /// </summary>
            public string fld1 { get { return Text("fld1"); } }
            public string fld3 { get { return Text("fld3"); } }
            public string fld4 { get { return Text("fld4"); } }
            public string fld5 { get { return Text("fld5"); } }
        }

        public class t2Row : textRow
        {
            internal t2Row(DataRowBuilder builder) : base(builder) { }

            public string fld1 { get { return Text("fld1"); } }
            /// <summary>
            /// Assigning null stores DBNull, so a later read of fld2 or fld3 gives null again
            /// through Text.
            /// </summary>
            public string fld2 { get { return Text("fld2"); } set { this["fld2"] = value; } }
            public string fld3 { get { return Text("fld3"); } set { this["fld3"] = value; } }
            public string fld4 { get { return Text("fld4"); } }
            public string fld5 { get { return Text("fld5"); } }
            public string fld6 { get { return Text("fld6"); } }
        }

        public class t3Row : textRow
        {
            internal t3Row(DataRowBuilder builder) : base(builder) { }

            public string fld1 { get { return Text("fld1"); } }
        }
    }
}
