/*
 * CMultiLang is created only after the registry's InstallPath points at a temporary copy of the
 * shipped language file. The test checks that known tags return that file's texts and that an
 * unknown tag returns an empty string.
 */
using System;
using eNet;
using Xunit;

public class CMultiLangTests
{
    [Fact]
    public void GetText_ReturnsTheShippedLanguageFileTexts()
    {
        using (new LanguageInstallFolder())
        {
            // The language object is built inside the using block, so it sees the temporary
            // InstallPath, and the block's end restores the old value.
            CMultiLang lang = new CMultiLang();
            Assert.Equal("Good", lang.getText("QUALITY_GOOD"));
            Assert.Equal("No signal", lang.getText("SIGNAL_LEVEL_0"));
            // Every text the tray adds (ids 0x54-0x59, 90, 92-96) is in the file.
            foreach (string tag in new[] { "SIGNAL_LEVEL_1", "SIGNAL_LEVEL_2", "SIGNAL_LEVEL_3", "SIGNAL_LEVEL_4", "SIGNAL_LEVEL_5",
                "QUALITY_VERY_POOR", "QUALITY_POOR", "QUALITY_OK", "QUALITY_EXCELLENT", "QUALITY_VERY_EXCELLENT" })
                Assert.False(String.IsNullOrEmpty(lang.getText(tag)), tag);
            Assert.Equal(String.Empty, lang.getText("NOT_A_TAG"));
        }
    }
}
