namespace Telretor.Platform
{
	public static class Const
	{
		/// <summary>Asset bundle files, by name.</summary>
		public enum File
		{
			BUNDLE_ASSETS,
			UPDATE_BUNDLE_ASSETS
		}
	}
}
