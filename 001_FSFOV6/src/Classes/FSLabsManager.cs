/*
 * Reads the FSLabs MCDU screen for the co-pilot steps (PMDG_B737's Set_Alternate). This program
 * holds no link to that MCDU's screen, so every line select key reads back as an empty text.
 */
namespace FSFO_V6.Classes
{
    static class FSLabsManager
    {
        /// <summary>
        /// The text to the right of the named line select key, e.g. "LSK4R»". Nothing supplies the
        /// MCDU screen here, so the text is empty.
        /// </summary>
        public static string GetMCDU_LSKRightText(string lsk) => string.Empty;
    }
}
