using System;

namespace DBAL
{
	/// <summary>
	/// Meldet Fehler des Datenbankservers an den eingetragenen Handler (z.B. ServerErrorDialog),
	/// solange SuspressErrorHandler nicht gesetzt ist.
	/// </summary>
	public class ServerErrorProcessingBase
	{
		public delegate void ServerErrorHandler(Exception e);

		public static ServerErrorHandler ServerError;
		public static bool SuspressErrorHandler;

		internal static void Report(Exception e)
		{
			if(!SuspressErrorHandler && ServerError!=null)
				ServerError(e);
		}
	}
}
