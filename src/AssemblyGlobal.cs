namespace qrcode
{
	public static class AssemblyGlobal
	{
		/// <summary>
		/// Gets the company name.
		/// </summary>
		/// <value>The company.</value>
		public const string Company = "UXDivers";
		/// <summary>
		/// Gets the product line name.
		/// </summary>
		/// <value>The product line.</value>
		public const string ProductLine = "Grial UIKit";
		/// <summary>
		/// Gets the copyright year.
		/// </summary>
		/// <value>The built year.</value> 
		public const string Year = "2017";
		/// <summary>
		/// Gets the copyright notice.
		/// </summary>
		/// <value>The copyright.</value>
		public const string Copyright = Company + " - " + Year;
		/// <summary>
		/// Gets the build configuration.
		/// </summary>
		/// <value>The configuration.</value>
		public const string Configuration = "Unkown";
	}

	/// <summary>
	/// Kinds of user-facing notification.
	/// </summary>
	public enum NotificationType
    { 		Confirmation,		Notification,		Success,
		Error,		Warning	}
}
