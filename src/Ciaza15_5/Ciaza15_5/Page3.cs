/*
 * Page3 lays out a selector, a text box named Kosmowka, a nested PrzeplywyPlodu and DlugoscSzyjki.
 * Its CiazaMnoga setter shows or hides both its own selector and the one inside PrzeplywyPlodu.
 * PrzeplywyPlodu sizes itself to fit its selector and a text box named Przeplywy.
 */
using System.Windows.Forms;
using Lormebex.Common;

namespace Lormebex.Ciaza.Ciaza15
{
	public class Page3 : FlowLayoutPanel
	{
		public ItemSelector KosmowkaSelector = new ItemSelector();
		public TextBox Kosmowka = new TextBox(), DlugoscSzyjki = new TextBox();
		public PrzeplywyPlodu PrzeplywyPlodu = new PrzeplywyPlodu();

		public Page3()
		{
			Kosmowka.Name = "Kosmowka";
			Controls.AddRange(new Control[] {KosmowkaSelector, Kosmowka, PrzeplywyPlodu, DlugoscSzyjki});
		}

		public bool CiazaMnoga
		{
			set
			{
				KosmowkaSelector.Visible = value;
				PrzeplywyPlodu.PrzeplywySelector.Visible = value;
			}
		}
	}

	public class PrzeplywyPlodu : FlowLayoutPanel
	{
		public ItemSelector PrzeplywySelector = new ItemSelector();

		public PrzeplywyPlodu()
		{
			AutoSize = true;
			TextBox przeplywy = new TextBox();
			przeplywy.Name = "Przeplywy";
			Controls.AddRange(new Control[] {PrzeplywySelector, przeplywy});
		}
	}
}
