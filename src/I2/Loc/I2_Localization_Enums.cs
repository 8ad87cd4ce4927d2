#region Support Classes
namespace I2.Loc
{
    public enum TranslationFlag
    {
        AutoTranslated_Normal = 1,
        AutoTranslated_Touch = 2,
        /// <summary>
        /// 255 sets every low bit, so a bitwise test against 1 or 2 also matches it.
        /// </summary>
        AutoTranslated_All = 255
    }

    public enum eSpreadsheetUpdateMode {
        None,
        Replace,            // Totally replace with the content in the google spreadsheet
        Merge,              // Only Merges the terms, keeping local terms even if they are not in the S.S.
        AddNewTerms       // Only Add the new terms
    }
}
#endregion
