/*
 * A static shortcut that returns a term's translation from LocalizationManager, optionally fixed
 * for right-to-left text.
 */
namespace I2.Loc
{
	public static class ScriptLocalization
	{
		public static string Get( string Term, bool FixForRTL=false )
		{
			return LocalizationManager.GetTermTranslation (Term, FixForRTL);
		}			
	}
}
