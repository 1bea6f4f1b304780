/*
 * Panel for the pregnancy's history. It re-raises changes of CiazaNumer and checkBoxCiazaMnoga as
 * its own events. Each change of the last-period date sets NaegelTermin to that date plus 280 days
 * and WiekCiazowy to today's age in weeks+days. nrCiazy2DataMiesiaczki is filled from outside and
 * pairs a pregnancy number with a date.
 */
using System;
using System.Windows.Forms;

namespace Lormebex.Ciaza.Ciaza15
{
	public delegate void CiazaNumerChanged(Page1 page1);
	public delegate void PlodIloscChanged(Page1 page1);

	public class Page1 : FlowLayoutPanel
	{
		public event CiazaNumerChanged CiazaNumerChanged;
		public event PlodIloscChanged PlodIloscChanged;
		public System.Collections.Hashtable nrCiazy2DataMiesiaczki;
		public NumericUpDown CiazaNumer = new NumericUpDown();
		public DateTimePicker OstatniaMiesiaczka = new DateTimePicker();
		public TextBox WiekCiazowy = new TextBox(), NaegelTermin = new TextBox();
		public GroupBox groupBoxOpcjeBadania = new GroupBox();
		public CheckBox checkBoxCiazaMnoga = new CheckBox();

		public Page1()
		{
			checkBoxCiazaMnoga.Text = "Ciąża mnoga";
			groupBoxOpcjeBadania.Controls.Add(checkBoxCiazaMnoga);
			Controls.AddRange(new Control[] {CiazaNumer, OstatniaMiesiaczka, WiekCiazowy, NaegelTermin, groupBoxOpcjeBadania});
			// The null checks skip raising an event that has no subscribers, since invoking a null
			// delegate would throw NullReferenceException.
			CiazaNumer.ValueChanged += delegate { if (CiazaNumerChanged != null) CiazaNumerChanged(this); };
			checkBoxCiazaMnoga.CheckedChanged += delegate { if (PlodIloscChanged != null) PlodIloscChanged(this); };
			OstatniaMiesiaczka.ValueChanged += new EventHandler(OstatniaMiesiaczka_ValueChanged);
		}

		private void OstatniaMiesiaczka_ValueChanged(object sender, EventArgs e)
		{
			DateTime miesiaczka = OstatniaMiesiaczka.Value.Date;
			NaegelTermin.Text = miesiaczka.AddDays(280).ToShortDateString();
			// Taking .Date drops the time of day, so only whole days are counted. For example, 86
			// days shows "12+2". A future date gives negative parts, such as "-1+-3" for -10 days,
			// because integer division truncates toward zero.
			int dni = (DateTime.Today - miesiaczka).Days;
			WiekCiazowy.Text = dni / 7 + "+" + dni % 7;
		}
	}
}
