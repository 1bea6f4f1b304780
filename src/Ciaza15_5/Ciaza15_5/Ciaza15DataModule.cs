/*
 * Holds the exam's data. The top module starts with empty DataLists under PLODY_KEY and
 * KOSMOWKI_KEY, and the other two modules add nothing to their base.
 */
namespace Lormebex.Ciaza.Ciaza15
{
	public class Ciaza15DataModule : Lormebex.AbstractDataModule
	{
		public const string PLODY_KEY = "Plody", KOSMOWKI_KEY = "Kosmowki";

		public Ciaza15DataModule()
		{
			this[PLODY_KEY] = new Lormebex.DataList();
			this[KOSMOWKI_KEY] = new Lormebex.DataList();
		}
	}

	public class PlodDataModule : Lormebex.AbstractDataModule
	{
	}

	public class KosmowkaDataModule : Lormebex.AbstractDataModule
	{
	}
}
