/*
 * Each test gets a new control connected to a new data module, because xUnit creates the class
 * afresh for every test.
 */
using System;
using System.Collections;
using Lormebex.Ciaza.Ciaza15;
using Xunit;

public class Ciaza15Tests
{
	private Ciaza15DataModule data = new Ciaza15DataModule();
	private Ciaza15Control c = new Ciaza15Control();

	public Ciaza15Tests()
	{
		c.ConnectData(data);
	}

	[Fact]
	public void TerminZHistoriiIBiometrii()
	{
		c.Page1.nrCiazy2DataMiesiaczki = new Hashtable { { 2, DateTime.Today.AddDays(-84) } };
		c.Page1.CiazaNumer.Value = 2;
		c.Page2.CRL.Text = "45";
		c.Page2.checkBox5.Checked = true;
		// CRL 45 mm gives 78 days, so the expected date is today minus 78 plus 280, which is 202
		// days ahead.
		Assert.Equal(DateTime.Today.AddDays(202).ToShortDateString(), c.Page2.TerminCRL.Text);
		c.Page1.WiekCiazowy.Text = "";
		Assert.Equal("", c.Page2.TerminCRL.Text);
	}

	[Fact]
	public void CiazaMnogaTrzymaKazdyPlod()
	{
		c.Page1.checkBoxCiazaMnoga.Checked = true;
		c.Page2.BPD.Text = "20";
		// Switching to the second fetus must show its own empty BPD, and switching back must
		// restore 20.
		c.Page2b.PlodSelector.CurrentItem = 2;
		Assert.Equal("", c.Page2.BPD.Text);
		c.Page2b.PlodSelector.CurrentItem = 1;
		Assert.Equal("20", c.Page2.BPD.Text);
		c.Page1.checkBoxCiazaMnoga.Checked = false;
		Assert.Single((IEnumerable) data[Ciaza15DataModule.PLODY_KEY]);
	}

	[Fact]
	public void RyzykoZDlugosciSzyjki()
	{
		c.Page3.DlugoscSzyjki.Text = "10";
		Assert.Equal(Math.Sqrt(78 * 4), c.Page6.WykresRisk.getVal(10), 1e-6);
	}
}
