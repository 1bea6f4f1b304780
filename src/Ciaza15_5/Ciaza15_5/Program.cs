/*
 * Builds a window with each page of Ciaza15Control on its own tab. It fills the history table from
 * arguments of the form number=date, then connects a new Ciaza15DataModule before running the
 * message loop.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Lormebex.Ciaza.Ciaza15
{
	// Stand-in for the Lormebex host: the pages as tabs over a new exam.
	public class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Ciaza15Control control = new Ciaza15Control();
			control.Page1.nrCiazy2DataMiesiaczki = new Hashtable();
			foreach (string arg in args)
			{
				string[] nrData = arg.Split('=');
				// An argument without '=' or with a non-numeric number throws. DateTime.Parse
				// reads the date in the current culture.
				control.Page1.nrCiazy2DataMiesiaczki[int.Parse(nrData[0])] = DateTime.Parse(nrData[1]);
			}
			Form form = new Form();
			form.Size = control.Size;
			TabControl tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;
			Control[] strony = control.GetPages();
			for (int i = 0; i < strony.Length; i++)
			{
				TabPage tab = new TabPage(control.GetNames()[i]);
				strony[i].Dock = DockStyle.Fill;
				tab.Controls.Add(strony[i]);
				tabs.TabPages.Add(tab);
			}
			form.Controls.Add(tabs);
			control.ConnectData(new Ciaza15DataModule());
			Application.Run(form);
		}
	}
}
