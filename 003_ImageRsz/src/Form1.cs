using System.Drawing;
using System.Drawing.Imaging;

namespace ImageRsz
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main(string[] args)
		{
			if (args.Length > 0)
			{
				Image img;
				Image newImg;
				string sFile = args[0];
				img = Image.FromFile(sFile);
				// Images already within bounds are never re-saved.
				if (img.Width > 800 || img.Height > 600)
				{
					newImg = ResizeRecorsive(img);
					// Image.FromFile keeps the file locked until disposal, so the source is
					// released here before being overwritten.
					img.Dispose();
					img = null;
					newImg.Save(sFile, ImageFormat.Jpeg);
					newImg.Dispose();
					newImg = null;
				}
				else
				{
					img.Dispose();
					img = null;
				}
			}

		}

		public static Image ResizeRecorsive(Image img)
		{
			Image newImg;
			// Recursion stops only when both sides fit, since one step can leave the other side
			// too large.
			if (img.Width > 800 || img.Height > 600)
			{
				if (img.Width > 800)
				{
					// Width is fitted first and height scaled by the same ratio; 1000×1500 becomes
					// 800×1200, then the next call gives 400×600.
					newImg = ResizeBitmap((Bitmap) img, 800, (int) (800.0 / img.Width * img.Height));
					Image resized = ResizeRecorsive(newImg);
					// a step between the source and the result is released here
					if (resized != newImg) newImg.Dispose();
					return resized;
				}
				else
				{
					newImg = ResizeBitmap((Bitmap) img, (int) (600.0 / img.Height * img.Width), 600);
					Image resized = ResizeRecorsive(newImg);
					if (resized != newImg) newImg.Dispose();
					return resized;
				}
			}
			else
			{
				return img;
			}
		}
		
		public static Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
		{
			Bitmap newsize = new Bitmap(nWidth, nHeight);
			Graphics tempGraphics = Graphics.FromImage(newsize);
			tempGraphics.DrawImage(b, 0, 0, nWidth, nHeight);
			tempGraphics.Dispose();
			return newsize;
		}
	}
}
