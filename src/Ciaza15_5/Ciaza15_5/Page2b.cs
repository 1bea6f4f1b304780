/*
 * Panel holding a selector and a text box named Anatomia. Setting CiazaMnoga shows or hides only
 * the selector.
 */
using System.Windows.Forms;
using Lormebex.Common;

namespace Lormebex.Ciaza.Ciaza15
{
	public class Page2b : FlowLayoutPanel
	{
		public ItemSelector PlodSelector = new ItemSelector();

		public Page2b()
		{
			TextBox anatomia = new TextBox();
			anatomia.Name = "Anatomia";
			Controls.AddRange(new Control[] {PlodSelector, anatomia});
		}

		public bool CiazaMnoga
		{
			set { PlodSelector.Visible = value; }
		}
	}
}
