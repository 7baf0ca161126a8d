using System;

namespace SOLNOVO.Import
{
	/// <summary>
	/// The trips of imported FLEETEWARE data: each day of its points is one trip, from the first
	/// point's time to the last one's, with the mileage driven between them.
	/// </summary>
	public class ImportGPS : ImportGPSG
	{
		public ImportGPS(int import) : base("importgps_dny", import, Convert.ToInt32(Execution.Sql.ExecToValue("import_firma", import)))
		{
		}
	}
}
