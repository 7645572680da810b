/*
 * Sends queued emails stored in an OLE DB database and marks each one as sent. Main takes one
 * command-line argument: "all" selects every row whose status is the unsent value, and any other
 * value is read as the serial of a single email. On load, the form fills an "email" table. For
 * each email row it points the same adapter at the accounts table to load that email's sending
 * account, then calls sendEmail and clears the account table. sendEmail sends through
 * System.Web.Mail and updates the row's status over the shared open connection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace email
{
    public class frmSend : System.Windows.Forms.Form
    {

        #region     email adds codes


        #region     form controls

        /// <summary>
        /// Built in the load handler from the startup path; here it is only used to get the
        /// database connection.
        /// </summary>
        private mdnLib.winSecure mdnSecure;

        /// <summary>
        /// Opened once in the load handler and kept open for the whole run, because sendEmail also
        /// runs its status updates on it.
        /// </summary>
        private System.Data.OleDb.OleDbConnection cn;
        private System.Data.OleDb.OleDbDataAdapter da;
        /// <summary>
        /// Holds two tables: "email", with the rows to send, and "account", with the current row's
        /// sending account; sendEmail reads both.
        /// </summary>
        private System.Data.DataSet ds;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// These are static because Main sets them from the arguments before the form instance
        /// exists.
        /// </summary>
        private static bool emailAll = false;
        private static long emailSerial;

        #endregion

        #region     form codes

        public frmSend ()
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent ();

        }

        ///<summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose ();
                }
            }
            base.Dispose (disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent ()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSend));
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Blue;
            // A small blue strip with no control box, so the user cannot close it while sending.
            this.ClientSize = new System.Drawing.Size(320, 38);
            this.ControlBox = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSend";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "שולח אימייל";
            this.Load += new System.EventHandler(this.frmSend_Load);

        }
        #endregion

        [STAThread]
        static void Main (string [] args)
        {


            // For example, "42" sets emailSerial to 42 and leaves emailAll false, while "all"
            // sends every unsent row.
            if (args [0] != "all")
                emailSerial = Convert.ToInt32 (args [0]);
            else
                emailAll = true;
            Application.Run (new frmSend ());
        }

        #endregion

        #region     send email procedures


        private void frmSend_Load (object sender, System.EventArgs e)
        {

            // Handles pending window messages before the long send loop, which runs entirely on
            // the UI thread.
            Application.DoEvents ();

            mdnSecure = new mdnLib.winSecure (Application.StartupPath);

            cn = mdnSecure.getServerDataConnection ("email.mdb");
            cn.Open ();

            ds = new DataSet ();
            if (!emailAll)
            {
                da = new System.Data.OleDb.OleDbDataAdapter ("select * from email where serial=?", cn);
                // OLE DB binds "?" placeholders by position, not by name, so the order in which
                // parameters are added is what counts.
                da.SelectCommand.Parameters.AddWithValue ("serial", (int) emailSerial);
            }
            else
                da = new System.Data.OleDb.OleDbDataAdapter ("select * from email where emailStatus='לא נשלח'", cn);

            da.Fill (ds, "email");

            for (int i = 0 ; i < ds.Tables ["email"].Rows.Count ; i++)
            {
                // The adapter is reused; its parameters are cleared so the old serial is not left
                // behind as an extra parameter.
                da.SelectCommand.CommandText = "select * from accounts where serial=?";
                da.SelectCommand.Parameters.Clear ();
                da.SelectCommand.Parameters.AddWithValue ("serial", ds.Tables ["email"].Rows [i] ["account"]);
                da.Fill (ds, "account");

                sendEmail (i);

                // Fill appends rows, so without this clear Rows[0] in sendEmail would keep
                // pointing to the first email's account.
                ds.Tables ["account"].Clear ();
            }

            MessageBox.Show ("סיים לשלוח");

            // Ends the message loop started by Application.Run in Main.
            Application.Exit ();
        }

        /// <summary>
        /// CDO configuration values: 1 selects basic SMTP authentication, and 2 sends over the
        /// network to the SMTP port.
        /// </summary>
        private int cdoBasic = 1;
        private int cdoSendUsingPort = 2;
        private void sendEmail (int i)
        {
            try{
                System.Web.Mail.MailMessage myMail = new System.Web.Mail.MailMessage ();
                myMail.From = ds.Tables ["account"].Rows [0]["fromDisplayName"].ToString () + "<" + ds.Tables ["account"].Rows [0] ["fromAddress"].ToString () + ">";
                // Every recipient goes in Bcc, taken from the "bbc" column; To and Cc stay empty.
                myMail.To = "";
                myMail.Cc = "";
                myMail.Bcc = ds.Tables ["email"].Rows [i] ["bbc"].ToString ();
                myMail.Subject = ds.Tables ["email"].Rows [i] ["subject"].ToString ();
                myMail.Body = ds.Tables ["email"].Rows [i] ["body"].ToString ();

                // Authenticated SMTP on port 25 is configured only when the account has a
                // non-blank user name; otherwise only the server address below is used.
                if (ds.Tables ["account"].Rows [0] ["userName"].ToString ().Trim () != "")
                {
                    myMail.Fields.Add ("http://schemas.microsoft.com/cdo/configuration/smtpserver", ds.Tables ["account"].Rows [0] ["smtpAddress"].ToString ());
                    myMail.Fields.Add ("http://schemas.microsoft.com/cdo/configuration/smtpserverport", 25);
                    myMail.Fields.Add ("http://schemas.microsoft.com/cdo/configuration/sendusing", cdoSendUsingPort);
                    myMail.Fields.Add ("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", cdoBasic);
                    myMail.Fields.Add ("http://schemas.microsoft.com/cdo/configuration/sendusername", ds.Tables ["account"].Rows [0] ["userName"].ToString ());
                    myMail.Fields.Add ("http://schemas.microsoft.com/cdo/configuration/sendpassword", ds.Tables ["account"].Rows [0] ["userPwd"].ToString ());
                }

                // SmtpServer is static, so it is set again for every message to match that email's
                // account.
                System.Web.Mail.SmtpMail.SmtpServer = ds.Tables ["account"].Rows [0] ["smtpAddress"].ToString ();
                // The attachment is a file path, added with Base64 encoding only when the column
                // is non-empty.
                if (ds.Tables ["email"].Rows [i] ["attach"].ToString () .Length >0)
                    myMail.Attachments.Add(new System.Web.Mail.MailAttachment(ds.Tables ["email"].Rows [i] ["attach"].ToString (),System.Web.Mail.MailEncoding.Base64));

                System.Web.Mail.SmtpMail.Send (myMail);

                // The status is updated only after Send returns without an exception, so a failed
                // email keeps its old status.
                OleDbCommand c = new OleDbCommand ("update email set emailStatus='נשלח' where serial=?", cn);
                c.Parameters.AddWithValue ("serial", ds.Tables ["email"].Rows [i] ["serial"]);
                c.ExecuteNonQuery ();

            }
            catch (Exception exc)
            {
                // The email's subject is used as the box title, and the loop then goes on to the
                // next email.
                MessageBox.Show (exc.Message, ds.Tables ["email"].Rows [i] ["subject"].ToString ());
            }
        }

        #endregion

        #endregion

    }
}
