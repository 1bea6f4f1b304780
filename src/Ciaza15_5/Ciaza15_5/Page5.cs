/*
 * Panel holding a selector and a text box named Serce. Setting CiazaMnoga shows or hides only the
 * selector.
 */
using System.Windows.Forms;
using Lormebex.Common;

namespace Lormebex.Ciaza.Ciaza15
{
	public class Page5 : FlowLayoutPanel
	{
		public ItemSelector Zarodek2Selector = new ItemSelector();

		public Page5()
		{
			TextBox serce = new TextBox();
			serce.Name = "Serce";
			Controls.AddRange(new Control[] {Zarodek2Selector, serce});
		}

		public bool CiazaMnoga
		{
			set { Zarodek2Selector.Visible = value; }
		}
	}
}
