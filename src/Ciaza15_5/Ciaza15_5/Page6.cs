/*
 * Page6 fills itself with a panel that Wykres paints: a risk curve over 5–50 mm plus any labelled
 * points added with InsertPoint. The curve interpolates geometrically between (5, 78), (15, 4) and
 * (50, 0.5). Punkt maps millimetres and percent to the panel's size at each paint.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Lormebex.Ciaza.Ciaza15
{
	public class Page6 : UserControl
	{
		public Wykres WykresRisk = new Wykres();
		public Control wykresRiskControl = new Panel();

		public Page6()
		{
			wykresRiskControl.Dock = DockStyle.Fill;
			wykresRiskControl.Paint += new PaintEventHandler(WykresRisk.Rysuj);
			Controls.Add(wykresRiskControl);
		}
	}

	public class Wykres
	{
		private static double[] mm = {5, 15, 50}, ryzyko = {78, 4, 0.5};
		private ArrayList punkty = new ArrayList(), opisy = new ArrayList();

		public double getVal(double x)
		{
			// Inputs outside 5–50 are clamped, and the two segments meet at 15. For example, x =
			// 10 gives t = 0.5, so the result is 78·(4/78)^0.5 = √312 ≈ 17.7.
			x = Math.Max(5, Math.Min(50, x));
			int i = x > 15 ? 1 : 0;
			double t = (x - mm[i]) / (mm[i + 1] - mm[i]);
			return ryzyko[i] * Math.Pow(ryzyko[i + 1] / ryzyko[i], t);
		}

		public void ClearPoints()
		{
			punkty.Clear();
			opisy.Clear();
		}

		public void InsertPoint(PointF p, string opis, int index)
		{
			// Both lists are inserted at the same index, so each point keeps its label. The index
			// must lie between 0 and Count.
			punkty.Insert(index, p);
			opisy.Insert(index, opis);
		}

		public void Rysuj(object sender, PaintEventArgs e)
		{
			Control c = (Control) sender;
			PointF[] krzywa = new PointF[46];
			for (int i = 0; i < krzywa.Length; i++)
				krzywa[i] = Punkt(c, i + 5, getVal(i + 5));
			e.Graphics.DrawLines(Pens.Blue, krzywa);
			for (int i = 0; i < punkty.Count; i++)
			{
				PointF p = (PointF) punkty[i];
				p = Punkt(c, p.X, p.Y);
				e.Graphics.FillEllipse(Brushes.Red, p.X - 3, p.Y - 3, 6, 6);
				e.Graphics.DrawString((string) opisy[i], c.Font, Brushes.Black, p);
			}
		}

		private static PointF Punkt(Control c, double mm, double procent)
		{
			// x spans 5–50 mm across the width, and y places 0 % at the bottom and 80 % at the
			// top.
			return new PointF((float) ((mm - 5) * c.Width / 45), (float) (c.Height - procent * c.Height / 80));
		}
	}
}
