/*
 * Runs server-free unit tests of Spot.Common helpers. It covers the TEA encrypt and decrypt round
 * trip and its key length check, the format of ShaHash output, and the Utils retry helpers. It
 * also covers LocalConfig parsing and defaults, and OfficeAppsWindows2004Checker. The checker is
 * fed two small fakes of its system-info and file-version interfaces, so the Windows build and the
 * file's version data are chosen per case.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Spot.Common;
using Spot.Common.WindowsWorkarounds;
using Spot.Common.Wrappers;
using Xunit;

namespace Spot.Tests
{
    public class CommonTests
    {
        [Fact]
        public void TeaGivesBackWhatTheCredentialsScreenEncrypts()
        {
            var tea = new TEA("Please enter here your installer code");
            var password = "pässwörd 123";

            var crypt = tea.Encrypt(Encoding.UTF8.GetBytes(password));

            // The ciphertext must differ from the plaintext, and the non-ASCII password checks
            // that multibyte UTF-8 bytes survive the round trip.
            Assert.NotEqual(Encoding.UTF8.GetBytes(password), crypt);
            Assert.Equal(password, Encoding.UTF8.GetString(tea.Decrypt(crypt)));
            // Assert.Throws needs the exact type, so a key phrase that is too short must raise
            // plain Exception.
            Assert.Throws<Exception>(() => new TEA("too short"));
        }

        [Fact]
        public void ShaHashIsUppercaseSha256OfTheUtf16Text()
        {
            // The expected value is 64 uppercase hex characters, so the helper must not return
            // lowercase.
            Assert.Equal("A2C5FE078F597DD3134493E98FCF116B0BBDD8FFF2104610E359B80C8653D10F", ShaHash.GetSha256Hash("spot"));
        }

        [Fact]
        public async Task InsistentActionsRetryOnlyTheListedExceptionTypes()
        {
            var utils = new Utils();
            var calls = 0;

            // Arguments are the action, 3 attempts, a delay of 1 and the retryable types; every
            // attempt throws a listed type, so the last exception surfaces after exactly 3 calls.
            await Assert.ThrowsAsync<IOException>(() => utils.InsistentAction<int>(() => { calls++; throw new IOException(); }, 3, 1, typeof(IOException)));
            Assert.Equal(3, calls);

            calls = 0;
            // FileNotFoundException derives from IOException yet runs only once, so types are
            // matched exactly, not by subclass.
            await Assert.ThrowsAsync<FileNotFoundException>(() => utils.InsistentVoidAction(() => { calls++; throw new FileNotFoundException(); }, 3, 1, typeof(IOException)));
            Assert.Equal(1, calls);

            calls = 0;
            // The first call throws (calls becomes 1), the second returns 7, so the value of the
            // first successful attempt is returned.
            Assert.Equal(7, await utils.InsistentAction(() => ++calls < 2 ? throw new IOException() : 7, 3, 1, typeof(IOException)));

            calls = 0;
            // The bool variant turns exhausted retries into false instead of throwing.
            Assert.False(await utils.InsistentBoolAction(() => { calls++; throw new IOException(); }, 3, 1, typeof(IOException)));
            Assert.Equal(3, calls);

            calls = 0;
            // With no types listed, a false result is itself retried: call 1 gives false, call 2
            // gives true.
            Assert.True(await utils.InsistentBoolAction(() => ++calls == 2, 3, 1));
            // An unlisted exception also gives false rather than propagating.
            Assert.False(await utils.InsistentBoolAction(() => throw new InvalidOperationException(), 3, 1, typeof(IOException)));
        }

        [Fact]
        public void LocalConfigReadsElpurigiAndKeepsDefaults()
        {
            var config = LocalConfig.FromString("{\"elpurigi\": true, \"channel\": \"beta\"}");

            Assert.True(config.Debug);
            Assert.Equal("beta", config.Channel);
            // Keys absent from the JSON keep their defaults.
            Assert.Equal(1439.0, config.CompressedMaxlayout);
            Assert.True(config.LoadSystemApps);
            Assert.Null(config.ExchangeOnPremiseVersion);
            Assert.False(LocalConfig.FromString("{\"debug\": true}").Debug);
        }

        /// <summary>
        /// Lets each case choose the OS version the checker sees.
        /// </summary>
        class SystemInfo : ISystemInfo
        {
            public OperatingSystem OSVersion { get; set; }
        }

        /// <summary>
        /// Returns itself for any file name, so every path gets the same product data.
        /// </summary>
        class VersionInfo : IFileVersionInfoWrapper, IFileVersionInfoGetter
        {
            public string ProductVersion { get; set; }
            public string ProductName { get; set; }
            public string OriginalFilename { get; set; }
            public string FileDescription { get; set; }
            public IFileVersionInfoWrapper GetVersionInfo(string fileName) => this;
        }

        /// <summary>
        /// Build 18363 is below 19041, so it fails both checks. From 19041 up, Word passes both,
        /// Outlook and Excel pass only the Office check, and OneNote passes only the
        /// Word-or-OneNote check.
        /// </summary>
        [Theory]
        [InlineData(19041, "Microsoft Office", "Microsoft Word", "WinWord.exe", true, true)]
        [InlineData(18363, "Microsoft Office", "Microsoft Word", "WinWord.exe", false, false)]
        [InlineData(19042, "Microsoft Outlook", "Microsoft Outlook", "OUTLOOK.EXE", true, false)]
        [InlineData(19042, "Microsoft OneNote", "Microsoft OneNote", "OneNote.exe", false, true)]
        [InlineData(19042, "Microsoft Office", "Microsoft Excel", "Excel.exe", true, false)]
        [InlineData(19042, "Notepad", "Notepad", "notepad.exe", false, false)]
        public void OfficeAppsNeedTheWorkaroundFromWindows10Build19041(int build, string product, string description, string original, bool office, bool wordOrOneNote)
        {
            var checker = new OfficeAppsWindows2004Checker(
                new SystemInfo { OSVersion = new OperatingSystem(PlatformID.Win32NT, new Version(10, 0, build)) },
                new VersionInfo { ProductName = product, FileDescription = description, OriginalFilename = original });

            Assert.Equal(office, checker.IsOfficeAppOverWindowsVersionsWithIssue("/office/app.exe"));
            Assert.Equal(wordOrOneNote, checker.IsWordOrOneNoteOverWindowsVersionsWithIssue("/office/app.exe"));
            // An empty path gives false even when the version data would match.
            Assert.False(checker.IsOfficeAppOverWindowsVersionsWithIssue(""));
        }

        [Fact]
        public void WorkaroundPathGoesThereAndBack()
        {
            // Empty fakes are enough because path conversion does not consult the OS or version
            // data.
            var checker = new OfficeAppsWindows2004Checker(new SystemInfo(), new VersionInfo());

            var workaround = checker.GetWorkaroundedFilePath("/office/root/WINWORD.EXE");

            // "_dnlauncher" goes between the file name and its extension, and GetOriginalFilePath
            // removes it again.
            Assert.Equal("/office/root/WINWORD_dnlauncher.EXE", workaround);
            Assert.Equal("/office/root/WINWORD.EXE", checker.GetOriginalFilePath(workaround));
        }
    }
}
