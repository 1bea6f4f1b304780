/*
 * Builds a multi-page pregnancy examination form, wires events between its pages, and binds the
 * pages to a shared data module. The constructor creates the pages and subscribes handlers.
 * ConnectData attaches each page's item selector to a list in the data module, then syncs the
 * multiple-pregnancy flag from the number of items. Afterwards the handlers react to input: the
 * pregnancy number fills in a stored date, cervix length updates a risk chart, and biometric
 * inputs recompute a date shown on Page2.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace Lormebex.Ciaza.Ciaza15
{
	public class Ciaza15Control : System.Windows.Forms.UserControl, Lormebex.IAbstractControl, Lormebex.IDataControl
	{
		private System.ComponentModel.Container components = null;
		public Page2 Page2;
		public Page2b Page2b;
		public Page3 Page3;
		public Page1 Page1;
		public Page5 Page5;
		public Page6 Page6;
		public Lormebex.Common.PageSuma PageSuma;

		public Ciaza15Control()
		{
			InitializeComponent();
			// The pages must exist before the subscriptions below, since those reach into their
			// controls.
			Page1 = new Page1();
			Page2 = new Page2();
			Page2b = new Page2b();
			Page3 = new Page3();			
			Page5 = new Page5();
			Page6 = new Page6();
			PageSuma = new Lormebex.Common.PageSuma();		

			Page1.CiazaNumerChanged+=new CiazaNumerChanged(Page1_CiazaNumerChanged);			
			Page3.DlugoscSzyjki.TextChanged+=new EventHandler(DlugoscSzyjki_TextChanged);
			Page1.PlodIloscChanged+=new PlodIloscChanged(Page1_PlodIloscChanged);			


			// The week text, every Page2 checkbox and the five measurement boxes all call
			// CRL_TextChanged, so any change to them recalculates Page2.TerminCRL.
			Page1.WiekCiazowy.TextChanged+=new EventHandler(CRL_TextChanged);
			
			Page2.checkBox1.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox2.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox3.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox4.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox5.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox6.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox7.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox8.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox9.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox10.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox11.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox12.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox13.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox14.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox15.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox16.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox17.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox18.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox19.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox20.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox21.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox22.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox23.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox24.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox25.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox26.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox27.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox28.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox29.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox30.CheckedChanged+=new EventHandler(CRL_TextChanged);
			Page2.checkBox31.CheckedChanged+=new EventHandler(CRL_TextChanged);

			Page2.HC.TextChanged+=new EventHandler(CRL_TextChanged);
			Page2.AC.TextChanged+=new EventHandler(CRL_TextChanged);
			Page2.FL.TextChanged+=new EventHandler(CRL_TextChanged);
			Page2.CRL.TextChanged+=new EventHandler(CRL_TextChanged);
			Page2.BPD.TextChanged+=new EventHandler(CRL_TextChanged);
			
			


			// Points each fetus selector at the other one as its NextSelector.
			Page2.PlodSelector.NextSelector = Page2b.PlodSelector;
			Page2b.PlodSelector.NextSelector = Page2.PlodSelector;
			

			this.Page1.groupBoxOpcjeBadania.Visible = true;
		}

		private void Page1_PlodIloscChanged(Page1 page1)
		{
			bool mnoga = page1.checkBoxCiazaMnoga.Checked;
			Page1_setMultiplikators(mnoga);
		}

		/// <summary>
		/// Pushes the flag to Page2, Page2b, Page3 and Page5, then adjusts the items in Page3's
		/// flow selector. A multiple pregnancy with one item gets one more item. A single pregnancy
		/// repeatedly selects the last item and removes it until MaxItems is no longer above 1.
		/// </summary>
		public void Page1_setMultiplikators(bool ciazaMnoga)
		{
			Lormebex.Common.ItemSelector ps = Page3.PrzeplywyPlodu.PrzeplywySelector;			
			Page3.CiazaMnoga = ciazaMnoga;
			Page2.CiazaMnoga = ciazaMnoga;
			Page2b.CiazaMnoga = ciazaMnoga;
			Page5.CiazaMnoga = ciazaMnoga;

			// Saved because the removal loop moves CurrentItem to the last item. It is restored at
			// the end.
			int prev = ps.CurrentItem;			

			if (ps.MaxItems==1 && ciazaMnoga)
				ps.PlusButton_Click(null,null);

			while (ps.MaxItems>1 && ciazaMnoga==false)
			{
				ps.CurrentItem=ps.MaxItems;			
				ps.MinusButton_Click(null,null);
			}			

			ps.CurrentItem = prev;			
		}

		public System.Windows.Forms.Control[] GetPages()
		{
			// Each title from GetNames sits at the same position as its page here, so the two
			// arrays line up.
			return new System.Windows.Forms.Control[] {Page1,Page2,Page2b,Page5,Page3,Page6,PageSuma};
		}

		public string[] GetNames()
		{
			return new string[] {"Dane badania",
									"Biometria płodu",
									"Anatomia płodu",
									"Ocena serca",							
									"Kosmówka, ocena przydatków i szyjki macicy",							
									"Wykresy",
									Lormebex.Common.PageSuma.tytul};
		}
	

		public void ConnectData(Lormebex.AbstractDataModule data) 
		{
			// Page2, Page2b, Page3's flow view and Page5 all connect to the same list under
			// PLODY_KEY. Only the chorion selector uses KOSMOWKI_KEY.
			Page2.PlodSelector.Connect(Page2, typeof(PlodDataModule), data, (Lormebex.DataList)data[Ciaza15DataModule.PLODY_KEY]);
			Page2b.PlodSelector.Connect(Page2b, typeof(PlodDataModule), data, (Lormebex.DataList)data[Ciaza15DataModule.PLODY_KEY]);
			
			Page3.KosmowkaSelector.Connect(Page3.Kosmowka, typeof(KosmowkaDataModule), data, (Lormebex.DataList)data[Ciaza15DataModule.KOSMOWKI_KEY]);
			Page3.PrzeplywyPlodu.PrzeplywySelector.Connect(Page3.PrzeplywyPlodu, typeof(PlodDataModule), data, (Lormebex.DataList)data[Ciaza15DataModule.PLODY_KEY]);
						
			Page5.Zarodek2Selector.Connect(Page5, typeof(PlodDataModule), data, (Lormebex.DataList)data[Ciaza15DataModule.PLODY_KEY]);

			
			// More than one item in the loaded fetus list counts as a multiple pregnancy, both for
			// the checkbox and for the page flags.
			Page1.checkBoxCiazaMnoga.Checked = Page3.PrzeplywyPlodu.PrzeplywySelector.MaxItems>1;
			Page1_setMultiplikators(Page3.PrzeplywyPlodu.PrzeplywySelector.MaxItems>1);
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

		private void Page1_CiazaNumerChanged(Page1 page1)
		{
			// Looks up the stored last-period date by pregnancy number. If the map is null or the
			// number is absent, the date is left unchanged.
			if (page1.nrCiazy2DataMiesiaczki!=null)
			{
				int nrCiazowy = Convert.ToInt32(page1.CiazaNumer.Value);

				if (page1.nrCiazy2DataMiesiaczki.ContainsKey(nrCiazowy))				
					page1.OstatniaMiesiaczka.Value = (DateTime) page1.nrCiazy2DataMiesiaczki[nrCiazowy];
			}
		}
	

		private void DlugoscSzyjki_TextChanged(Object sender, EventArgs e)
		{		
			string tekst =Page3.DlugoscSzyjki.Text;
			// Empty text, or text that does not parse in the invariant culture, leaves the chart
			// as it is. "3.5" parses, but "3,5" does not, because NumberStyles.Float allows no
			// thousands separator.
			if (!tekst.Equals(""))
			{
				double val;
				if (!double.TryParse(tekst, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
					return;
				double ryzyko = Page6.WykresRisk.getVal(val);
				// Replaces all earlier points with one point at (length, risk), then invalidates
				// the control so it repaints.
				Page6.WykresRisk.ClearPoints();
				Page6.WykresRisk.InsertPoint(new PointF((float)val, (float) ryzyko), "Ryzyko",0);
				Page6.wykresRiskControl.Invalidate();
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.Name = "Ciaza15Control";
			this.Size = new System.Drawing.Size(672, 528);
		}
		#endregion

		private void CRL_TextChanged(object sender, EventArgs e)
		{
			// Adds the Points that sumaWeek returns for the five measurement panels by using
			// Offset. X collects the total and Y the divisor, so p1.X/p1.Y below is their integer
			// average in days.
			Point p1 = Lormebex.Printing.FunHelp.sumaWeek(Page2.BPDPanel);
			Point p2 = Lormebex.Printing.FunHelp.sumaWeek(Page2.ACPanel);
			p1.Offset(p2.X,p2.Y);
			p2 = Lormebex.Printing.FunHelp.sumaWeek(Page2.HCPanel);
			p1.Offset(p2.X,p2.Y);
			p2 = Lormebex.Printing.FunHelp.sumaWeek(Page2.FLPanel);
			p1.Offset(p2.X,p2.Y);
			p2 = Lormebex.Printing.FunHelp.sumaWeek(Page2.CRLPanel);
			p1.Offset(p2.X,p2.Y);
			
			// The date is cleared when NaegelTermin is empty or nothing was summed.
			if (Page1.NaegelTermin.Text.Equals("") || p1.X==0)
			{
				Page2.TerminCRL.Text="";
				return;
			}

			Point wd_ciaza = Lormebex.Printing.FunHelp.getWeekDayFromTextPlus(Page1.WiekCiazowy.Text);

			// A negative week from the week text marks it as unreadable, so the date is cleared.
			if (wd_ciaza.X<0)
			{
				Page2.TerminCRL.Text="";
				return;
			}
			
			// The age is converted to days as weeks*7 + days; for example, 12 weeks 3 days gives
			// 87.
			int dni = wd_ciaza.X*7+wd_ciaza.Y;

			// The result is how far the measured average is ahead of the entered age. For example,
			// X=180 and Y=2 give 90, and 90 − 87 = 3.
			dni = p1.X/p1.Y - dni;

			// Convert.ToDateTime parses with the current culture, so the text must match the local
			// date format.
			DateTime termin = Convert.ToDateTime(Page1.NaegelTermin.Text);
			
			// With dni=3, the date shown is NaegelTermin minus 3 days, formatted as a short date
			// in the current culture.
			Page2.TerminCRL.Text = termin.AddDays(-dni).ToShortDateString();
		}

	}
}
