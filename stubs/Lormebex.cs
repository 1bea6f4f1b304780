// Stand-ins for the classes of the Lormebex host program, which loads this module and hands them in.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormebex
{
	public interface IAbstractControl
	{
		Control[] GetPages();
		string[] GetNames();
	}

	public interface IDataControl
	{
		void ConnectData(AbstractDataModule data);
	}

	public abstract class AbstractDataModule : System.Collections.Hashtable
	{
	}

	public class DataList : System.Collections.ArrayList
	{
	}
}

namespace Lormebex.Common
{
	public class ItemSelector : FlowLayoutPanel
	{
		public ItemSelector NextSelector;
		private Control page;
		private Type type;
		private DataList list;
		private int current;
		private Button button = new Button();

		public ItemSelector()
		{
			AutoSize = true;
			Button minus = new Button(), plus = new Button();
			minus.Text = "-";
			plus.Text = "+";
			minus.Click += new EventHandler(MinusButton_Click);
			plus.Click += new EventHandler(PlusButton_Click);
			button.Click += delegate { CurrentItem = current % list.Count + 1; };
			Controls.AddRange(new Control[] {minus, button, plus});
		}

		public int MaxItems
		{
			get { return list.Count; }
		}

		public int CurrentItem
		{
			get { return current; }
			set
			{
				if (value < 1 || value > list.Count)
					return;
				Bind(page, true);
				current = value;
				Bind(page, false);
				if (NextSelector != null && NextSelector.CurrentItem != value)
					NextSelector.CurrentItem = value;
			}
		}

		public void Connect(Control page, Type type, AbstractDataModule data, DataList list)
		{
			this.page = page;
			this.type = type;
			this.list = list;
			if (list.Count == 0)
				list.Add(Activator.CreateInstance(type));
			current = 1;
			Bind(page, false);
		}

		public void PlusButton_Click(object sender, EventArgs e)
		{
			list.Add(Activator.CreateInstance(type));
			CurrentItem = list.Count;
		}

		public void MinusButton_Click(object sender, EventArgs e)
		{
			if (list.Count > 1)
			{
				list.RemoveAt(current - 1);
				current = Math.Min(current, list.Count);
				Bind(page, false);
			}
		}

		private void Bind(Control c, bool save)
		{
			if (current > list.Count)
				return;
			button.Text = current.ToString();
			AbstractDataModule module = (AbstractDataModule) list[current - 1];
			if (c is TextBox)
			{
				if (save)
					module[c.Name] = c.Text;
				else
					c.Text = (string) module[c.Name];
			}
			else if (!(c is ItemSelector))
				foreach (Control child in c.Controls)
					Bind(child, save);
		}
	}

	public class PageSuma : UserControl
	{
		public static string tytul = "Podsumowanie";
	}
}

namespace Lormebex.Printing
{
	public class FunHelp
	{
		public static Point sumaWeek(Control panel)
		{
			Point suma = new Point();
			foreach (Control c in panel.Controls)
			{
				Point wd = getWeekDayFromTextPlus(c.Text);
				if (c is CheckBox && ((CheckBox) c).Checked && wd.X >= 0)
					suma.Offset(wd.X * 7 + wd.Y, 1);
			}
			return suma;
		}

		public static Point getWeekDayFromTextPlus(string text)
		{
			string[] wd = text.Substring(text.LastIndexOf(' ') + 1).Split('+');
			int tygodnie, dni;
			if (wd.Length == 2 && int.TryParse(wd[0], out tygodnie) && int.TryParse(wd[1], out dni))
				return new Point(tygodnie, dni);
			return new Point(-1, -1);
		}
	}
}
