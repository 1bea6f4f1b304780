/*
 * Panel of fetal biometry. BPD, HC, AC, FL and CRL each get a row with a text box and a checkbox.
 * Typing a length in millimetres rewrites that checkbox's caption as the name plus the estimated
 * age in weeks+days. Each box reaches its checkbox through Tag, and the handler picks the formula
 * by comparing the sender with the fields. FL takes the final branch.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Lormebex.Common;

namespace Lormebex.Ciaza.Ciaza15
{
	public class Page2 : FlowLayoutPanel
	{
		public ItemSelector PlodSelector = new ItemSelector();
		/// <summary>
		/// Only TerminCRL is created here. The other five boxes are assigned through Pomiar's out
		/// parameter in the constructor.
		/// </summary>
		public TextBox BPD, HC, AC, FL, CRL, TerminCRL = new TextBox();
		public Panel BPDPanel, HCPanel, ACPanel, FLPanel, CRLPanel;
		public CheckBox checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox11, checkBox12, checkBox13, checkBox14, checkBox15, checkBox16, checkBox17, checkBox18, checkBox19, checkBox20, checkBox21, checkBox22, checkBox23, checkBox24, checkBox25, checkBox26, checkBox27, checkBox28, checkBox29, checkBox30, checkBox31;

		public Page2()
		{
			// GetFields without flags returns only public instance fields, so this creates all 31
			// checkboxes. It must run before the Pomiar calls, which would otherwise receive null.
			foreach (System.Reflection.FieldInfo f in GetType().GetFields())
				if (f.FieldType == typeof(CheckBox))
					f.SetValue(this, new CheckBox());
			Controls.Add(PlodSelector);
			BPDPanel = Pomiar(out BPD, "BPD", checkBox1);
			HCPanel = Pomiar(out HC, "HC", checkBox2);
			ACPanel = Pomiar(out AC, "AC", checkBox3);
			FLPanel = Pomiar(out FL, "FL", checkBox4);
			CRLPanel = Pomiar(out CRL, "CRL", checkBox5);
			Controls.Add(TerminCRL);
		}

		public bool CiazaMnoga
		{
			set { PlodSelector.Visible = value; }
		}

		private Panel Pomiar(out TextBox pomiar, string nazwa, CheckBox wiek)
		{
			pomiar = new TextBox();
			pomiar.Name = nazwa;
			pomiar.Tag = wiek;
			wiek.Text = nazwa;
			pomiar.TextChanged += new EventHandler(Pomiar_TextChanged);
			FlowLayoutPanel wiersz = new FlowLayoutPanel();
			wiersz.AutoSize = true;
			wiersz.Controls.AddRange(new Control[] {pomiar, wiek});
			Controls.Add(wiersz);
			return wiersz;
		}

		private void Pomiar_TextChanged(object sender, EventArgs e)
		{
			TextBox pomiar = (TextBox) sender;
			CheckBox wiek = (CheckBox) pomiar.Tag;
			wiek.Text = pomiar.Name;
			double mm, dni;
			// Text that does not parse leaves the caption as the bare name. Because of the
			// invariant culture, a decimal point is accepted, not a comma.
			if (!double.TryParse(pomiar.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out mm))
				return;
			double cm = mm / 10;
			if (pomiar == CRL)
				dni = 8.052 * Math.Sqrt(mm) + 23.73;
			else if (pomiar == BPD)
				dni = 7 * (9.54 + 1.482 * cm + 0.1676 * cm * cm);
			else if (pomiar == HC)
				dni = 7 * (8.96 + 0.540 * cm + 0.0003 * cm * cm * cm);
			else if (pomiar == AC)
				dni = 7 * (8.14 + 0.753 * cm + 0.0036 * cm * cm);
			else
				dni = 7 * (10.35 + 2.460 * cm + 0.170 * cm * cm);
			// For CRL 45, 8.052·√45 + 23.73 ≈ 77.7, which rounds to 78 days, so the caption
			// becomes "CRL 11+1". Math.Round rounds halves to even by default.
			int d = (int) Math.Round(dni);
			wiek.Text += " " + d / 7 + "+" + d % 7;
		}
	}
}
