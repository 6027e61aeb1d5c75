using System;

namespace DBAL.Forms
{
	/// <summary>
	/// Ergebnis des ServerLoginDialog
	/// </summary>
	public enum DBLoginResult
	{
		OK,
		Cancel
	}
}
