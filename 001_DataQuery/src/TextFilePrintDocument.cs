using System.IO;
using System.Drawing;
using System.Drawing.Printing;

namespace DataQuery 
{
	/// <summary>
	/// 打印文本文件
	/// </summary>
	public class TextFilePrintDocument : PrintDocument
	{
		/// <summary>
		/// Stays null when the StreamReader constructor is used, until OnBeginPrint falls back to
		/// Arial 10.
		/// </summary>
		private Font printFont = null;
		/// <summary>
		/// Shared across pages: each page continues where the previous one stopped. The reader is
		/// never rewound, so printing again needs a fresh reader.
		/// </summary>
		private TextReader streamToPrint = null;
		public TextFilePrintDocument(StreamReader streamToPrint)
		{
			this.streamToPrint = streamToPrint;
		}
		public TextFilePrintDocument(TextReader streamToPrint, Font printFont)
		{
			this.streamToPrint = streamToPrint;
			this.printFont = printFont;
		}
		protected override void OnBeginPrint(PrintEventArgs ev)
		{
			base.OnBeginPrint (ev);
            if (printFont == null)
                printFont = new Font("Arial", 10);
        }
		protected override void OnPrintPage(PrintPageEventArgs ev)
		{
			base.OnPrintPage (ev);
            // Lay the page out in points (MarginBounds are in hundredths of an inch), and give the font
            // in the page's unit too: Mono's printer graphics draws a font sized in points as if at 96 dpi.
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            Font pageFont = new Font(printFont.FontFamily, printFont.SizeInPoints, printFont.Style, GraphicsUnit.World);
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            // MarginBounds are in hundredths of an inch and a point is 1/72 inch, so 100 units
            // become 72 points.
            float leftMargin = ev.MarginBounds.Left * 0.72f;
            float topMargin = ev.MarginBounds.Top * 0.72f;
            string textLine = null;

            // Calculate the number of lines per page.
            linesPerPage = ev.MarginBounds.Height * 0.72f /
            printFont.GetHeight(ev.Graphics);
            // Print each line of the file. 
            while (count < linesPerPage &&
                ((textLine=streamToPrint.ReadLine())!=null)) 
            {
                yPos = topMargin + (count *
                    printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(textLine, pageFont, Brushes.Black, 
                    leftMargin, yPos, new StringFormat());
                count++;
            }

            // If more lines exist, print another page.
            if (textLine != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
		}
	}
}
