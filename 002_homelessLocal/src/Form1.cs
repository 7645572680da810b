/*
 * Runs one publishing job and then closes the program, all from the form's Load handler. It asks a
 * web service proxy for this client's IP, then for the pending job name and its job id. For "add",
 * "update" or "remove" it pulls the job's fields from the service through ref parameters, copies
 * the account details onto a publishing object and calls the matching publish method. It then
 * reports that method's result back to the service under the same IP and job id. For updates,
 * listed images are first downloaded to the program folder and deleted afterwards. An exception
 * becomes the reported result when a job id is known and nothing was reported yet.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace homelessLocal
{
	/// <summary>
	/// The window has no controls and only serves to run Form1_Load.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays null because InitializeComponent adds no components, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
		}
		#endregion

		/// <summary>
		/// Application.Run shows the form, and its Load handler does the job and ends with
		/// Application.Exit.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
         string clientIp = "";
         // Stays null until a publish method returns, and the catch block uses that to avoid
         // overwriting a real result with an error.
         string result = null;

         string jobName;
      
         string email = "";
         string OfficeName = "";
         string site = "";
         string tel1 = "";
         string tel2 = "";
         string username = "";
         string userpass = "";
      
         
         string city = "";
         string type = "";
         string dateValue = "";
         string terms = "";
         string dirus = "";
         string contact = "";
         string details = "";
         string included = "";
         string exAddress = "";
         string exType = "";
         string exTerms = "";
         string cityCode = "";
         string exCityCode = "";
         string yeshuv = "";
         string street = "";
         string houseNum ="";
         string extra1 = "";
         string extra2 = "";
         // pirsumId is the job id from getJob and keys every report, while publishId is filled
         // later and handed to the publishing object for update and remove.
         string pirsumId ="";
         string publishId = "";


         // An empty slot means no image, and only non-empty slots are downloaded and later
         // deleted.
         string image1 = "";
         string image2 = "";
         string image3 = "";
         string image4 = "";


         // Declared outside the try so the catch block can still report through it; if
         // construction fails, pirsumId is still empty and no report is attempted.
         homelessLocal.proxey.homelessProxey ws = null;
         try
         {
            homelyPublish.aHomeless ph = new homelyPublish.aHomeless();
            ws = new homelessLocal.proxey.homelessProxey();
            ws.Url =  	"http://proxy-service.example/homelessProxey.asmx" ;
            
            // The IP identifies this client in every later service call.
            clientIp = ws.getIp();
            

            jobName =  ws.getJob   (  clientIp    ,     ref pirsumId  );
            

            // A job name that matches no case publishes and reports nothing.
            switch (jobName)
            {
               case "add":
                  ws.getPublishLocal    (   clientIp   ,    pirsumId      , ref email    , ref OfficeName , ref  site    , ref   tel1    , ref   tel2    , ref   username    , ref  userpass    , ref   city    , ref  type    , ref   dateValue    , ref  terms   ,  ref dirus  , ref   contact     , ref    details   ,  ref included   , ref   exAddress     , ref  exType    , ref   exTerms    , ref  exCityCode     ,  ref yeshuv    , ref  street     , ref  houseNum    , ref cityCode     , ref extra1     , ref extra2     )      ;
                  ph.Email      = email;
                  ph.OfficeName = OfficeName;
                  ph.Site       = site;
                  ph.Tel1       = tel1;
                  ph.Tel2       = tel2;
                  ph.UserName   = username;
                  ph.UserPass   = userpass;
                  // Add sends no images, so the last argument is null.
                  result = ph.publish (     city    , type    , dateValue    , terms    , dirus    , contact    , details    , included    , exAddress    , exType    , exTerms    , exCityCode    , yeshuv    , street    , houseNum    , cityCode, extra1    , extra2    , null   );
                  // The result is reported under the same client IP and job id that getJob used.
                  ws.setPublishLocal   (    clientIp     , pirsumId     ,  result     )           ;
                  break;

               case "update":
                  ws.getPublishUpdateLocal    (      clientIp     ,      pirsumId      ,ref     publishId      ,ref     email      ,ref      OfficeName      ,ref      site      ,ref      tel1      ,ref      tel2      ,ref      username      ,ref      userpass      ,ref      city      ,ref     type      ,ref      dateValue      ,ref      terms      ,   ref dirus    ,ref      contact      ,ref      details      , ref included    ,ref      exAddress      ,ref      exType      ,ref      exTerms      , ref exCityCode     , ref yeshuv      ,ref      street      ,ref      houseNum      , ref cityCode    , ref extra1    , ref extra2    ,ref      image1      ,ref      image2      ,ref      image3      ,ref      image4 )  ;

                  // One WebClient is reused for up to four downloads.
                  System.Net.WebClient client = new System.Net.WebClient();
                  
                  // r.Next(0, 99999) yields 0 to 99998, so a draw of 4217 saves image 1 as
                  // "4217_1.jpg" in the startup folder.
                  Random r = new Random (DateTime.Now.Millisecond );
                  
                  int fileNum1;
                  int fileNum2;
                  int fileNum3;
                  int fileNum4;

                  string path = System.Windows.Forms.Application.StartupPath;
               

                  if (image1 != "")
                  {

                     fileNum1 = r.Next(0  ,  99999);

                     // The server-side path prefix is swapped for the site's base address, then
                     // backslashes become slashes, so a path ending "\img\a.jpg" becomes a URL
                     // ending "/img/a.jpg".
                     image1 = image1.Replace (  "d:\\web\\homely" , "http://www.listings-site.example" );
                     image1 = image1.Replace (  "\\" , "/" );

                      client.DownloadFile(image1 , path + "\\" + fileNum1.ToString() + "_1.jpg"  );
                     // From here image1 holds the local file path, which publishUpdate receives
                     // and the finally block deletes.
                     image1 =  path  +  "\\" + fileNum1.ToString() + "_1.jpg";

                  
                  }
                  


                  // Same as slot 1; the "_2" suffix keeps names distinct even if two random
                  // numbers match.
                  if (image2 != "")
                  {

                     fileNum2 = r.Next(0  ,  99999);

                     image2 = image2.Replace (  "d:\\web\\homely" , "http://www.listings-site.example" );
                     image2 = image2.Replace (  "\\" , "/" );

                     client.DownloadFile(  image2 , path + "\\" + fileNum2.ToString() + "_2.jpg"  );
                     image2 =  path  +  "\\" + fileNum2.ToString() + "_2.jpg";

                  }
                  


                  // Same download and rename as slot 1, with suffix "_3".
                  if (image3 != "")
                  {

                     fileNum3 = r.Next(0  ,  99999);

                     image3 = image3.Replace (  "d:\\web\\homely" , "http://www.listings-site.example" );
                     image3 = image3.Replace (  "\\" , "/" );

                     client.DownloadFile( image3 , path + "\\" + fileNum3.ToString() + "_3.jpg"  );
                     image3 =  path  +  "\\" + fileNum3.ToString() + "_3.jpg";

                  
                  }
                  


                  // Same download and rename as slot 1, with suffix "_4".
                  if (image4 != "")
                  {

                     fileNum4 = r.Next(0  ,  99999);

                     image4 = image4.Replace (  "d:\\web\\homely" , "http://www.listings-site.example" );
                     image4 = image4.Replace (  "\\" , "/" );
                     
                     client.DownloadFile( image4 , path + "\\" + fileNum4.ToString() + "_4.jpg"  );
                     image4 =  path  +  "\\" + fileNum4.ToString() + "_4.jpg";
                     
                  
                  }




                  // The publishing object gets publishId from the service, not the job id in
                  // pirsumId.
                  ph.PirsumId = publishId;
                  ph.ClientIp = clientIp;
                  
                  ph.Email      = email;
                  ph.OfficeName = OfficeName;
                  ph.Site       = site;
                  ph.Tel1       = tel1;
                  ph.Tel2       = tel2;
                  ph.UserName   = username;
                  ph.UserPass   = userpass;

                  // The finally block deletes the downloaded files whether publishing and
                  // reporting succeed or throw, and any exception still reaches the outer catch.
                  try
                  {
                  result = ph.publishUpdate ( city , type ,   dateValue    , terms    , dirus    , contact    , details ,  included , exAddress    , exType    , exTerms    ,     exCityCode      , yeshuv    , street    , houseNum    , cityCode      , extra1      , extra2      , image1      ,              image2      ,              image3       , image4      , null );
                  


                  ws.setPublishLocal   (    clientIp     ,pirsumId      ,              result     ) ;
                  }
                  finally
                  {
                 // Non-empty slots now hold local paths, because each was rewritten right after
                 // its download.
                 if (image1 != "")  System.IO.File.Delete ( image1 );
                 if (image2 != "")  System.IO.File.Delete ( image2 );
                 if (image3 != "")  System.IO.File.Delete ( image3 );
                 if (image4 != "")  System.IO.File.Delete ( image4 );
                  }


                  break;

               case "remove":

                  // Removal fetches only the account fields, publishId, city and type.
                  ws.getRemovePublishLocal (      clientIp     ,      pirsumId      ,ref     email      ,ref      OfficeName      ,ref      site      ,ref      tel1      ,ref      tel2      ,ref      username      ,ref      userpass      , ref publishId        , ref city    ,ref      type  ) ;
                  
                  ph.Email      = email;
                  ph.OfficeName = OfficeName;
                  ph.Site       = site;
                  ph.Tel1       = tel1;
                  ph.Tel2       = tel2;
                  ph.UserName   = username;
                  ph.UserPass   = userpass;

                  ph.PirsumId = publishId;
                  result =   ph.removePublish ( city , type , null   )     ;
                  ws.setPublishLocal   (    clientIp     , pirsumId      , result) ;
                  break;

                 
            }
         }
         catch (Exception ex)
         {
            // a job that fails before it has a result reports its error as the result
            try
            {
               // A failure after a result was set, such as in setPublishLocal itself, is not
               // reported again; the empty inner catch lets Exit still run.
               if (pirsumId != "" && result == null) ws.setPublishLocal(clientIp, pirsumId, ex.Message);
            }
            catch
            {
            }
         }

         
         // The program ends after one job, whether it succeeded, failed or matched no case.
         System.Windows.Forms.Application.Exit();


		}



	}
}
