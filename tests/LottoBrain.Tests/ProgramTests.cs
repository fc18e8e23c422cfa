/*
 * Runs the private static Program.Startup against a temporary data folder. It checks that Startup
 * loads the archive from the LottoBrain folder under XDG_DATA_HOME and leaves the licence flag
 * false. The variable points at the folder only during the test. The finally block restores it and
 * deletes the folder even when an assertion fails.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;
using static LottoBrain.Tests.ArchivioDiProva;

namespace LottoBrain.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void Startup_CaricaLArchivioELaLicenzaResta()
        {
            string cartella = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(cartella, "LottoBrain"));
            // Scrivi writes a full four-draw archive file, which is copied under the name Startup
            // is expected to load.
            File.Copy(Scrivi(true, Completo(4)), Path.Combine(cartella, "LottoBrain", "archivio_lotto.txt"));
            string xdgDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", cartella);
            try
            {
                typeof(Statiche).Assembly.GetType("LottoBrain.Program")
                    .GetMethod("Startup", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

                Assert.Equal(4, Statiche.archivio.NumeroEstrazioni);
                // Wheel index 10 of the last draw is expected to carry the description Nazionale.
                Assert.Equal("Nazionale", Statiche.archivio.GetEstrazioneDelSullaRuotaDi(3, 10).Ruota.Descrizione);
                Assert.False(Statiche.licenziato);
                using (FormMain form = new FormMain())
                {
                    Assert.Equal("LottoBrain", form.Text);
                }
            }
            finally
            {
                // Restoring a null previous value removes the variable again.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdgDataHome);
                Directory.Delete(cartella, true);
            }
        }
    }
}
