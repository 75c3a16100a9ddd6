using System;

namespace qrcode
{
	/// <summary>
	/// Dates offered by the invite pages: from today up to the 7 days an invite may last.
	/// </summary>
	public class ThemeViewModel
	{
		public const int MaximumDays = 7;

		public DateTime Now { get; } = DateTime.Now;

		public DateTime MinimumDate => Now.Date;

		public DateTime MaximumDate => Now.Date.AddDays(MaximumDays);
	}
}
