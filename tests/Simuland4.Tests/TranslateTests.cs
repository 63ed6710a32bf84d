/*
 * Checks the translation lookups: each getter returns the resource text when the key exists, and
 * otherwise a stated fallback, which is the key, an underscore-joined key, null or an empty
 * string. The language test changes the thread's UI culture and restores it in finally. The last
 * test walks every static string property of the resource classes through reflection and checks
 * that each format key uses all of its placeholders.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using IXNEREN.Translates;
using Xunit;

namespace Simuland4.Tests
{
    public class TranslateTests
    {
        // GetEnumString keys on the enum's type name only, as the device enums of IXNEREN.Simuland4.Devices do.
        private enum AudioChannel { Left, Right, Back }

        [Fact]
        public void EnumStringComesFromResourcesElseTheKey()
        {
            Assert.Equal("Left", Translate.GetEnumString(AudioChannel.Left));
            // Back has no resource, so the key TypeName_Value comes back.
            Assert.Equal("AudioChannel_Back", Translate.GetEnumString(AudioChannel.Back));
        }

        [Fact]
        public void ConfigStringComesFromResourcesElseTheKey()
        {
            Assert.Equal("Audio stream", Translate.GetConfigString("AudioStreamConfig"));
            Assert.Equal("NoSuchConfig", Translate.GetConfigString("NoSuchConfig"));
            // TryGetConfigString gives null on a miss, where GetConfigString gives the key.
            Assert.Null(Translate.TryGetConfigString("NoSuchConfig"));
        }

        [Fact]
        public void ConfigPropertyStringComesFromResourcesElseTheJoinedKey()
        {
            Assert.Equal("Sip password", Translate.GetConfigPropertyString("Cm4Config", "SipPassword"));
            // On a miss, the class name and the property name come back joined by an underscore.
            Assert.Equal("Cm4Config_NoSuchProperty", Translate.GetConfigPropertyString("Cm4Config", "NoSuchProperty"));
        }

        [Fact]
        public void WarningKeyIsTranslatedElseEmpty()
        {
            Assert.Equal("Only ext ASCII", Translate.GetTranslatedWarning("OnlyExtASCII"));
            Assert.NotEmpty(Translate.GetTranslatedWarning("SumOfPowerLimit"));
            // Unknown and null keys both give an empty string rather than the key.
            Assert.Equal(string.Empty, Translate.GetTranslatedWarning("NoSuchWarning"));
            Assert.Equal(string.Empty, Translate.GetTranslatedWarning(null));
        }

        [Fact]
        public void SetLanguageDefaultSwitchesUiCultureAndTextsFallBackToNeutral()
        {
            var before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // SetLanguageDefault sets the thread's UI culture; since TM_Text.Cancel still
                // reads "Cancel" under cs, the neutral text is the one answering.
                Translate.SetLanguageDefault(MyLanguage.Czech);
                Assert.Equal("cs", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("Cancel", TM_Text.Cancel);
                Translate.SetLanguageDefault(MyLanguage.Poland);
                Assert.Equal("pl", Thread.CurrentThread.CurrentUICulture.Name);
                Translate.SetLanguageDefault(MyLanguage.Ukraine);
                Assert.Equal("uk", Thread.CurrentThread.CurrentUICulture.Name);
                Translate.SetLanguageDefault(MyLanguage.English);
                Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                // Only the UI culture is changed here, so only the UI culture is restored.
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }

        [Fact]
        public void EveryResourceGetterReturnsTextAndFormatKeysTakeTheirArguments()
        {
            var asm = typeof(TM_Text).Assembly;
            var classes = new[] { "TM_Text", "TM_Progress", "TM_Question", "TM_LogFormat",
                "Resources.ConfigStrings", "Resources.ConfigPropertyStrings", "Resources.EnumStrings" }
                .Select(n => asm.GetType("IXNEREN.Translates." + n, true));
            foreach (var c in classes)
            {
                // Internal properties are matched only because NonPublic is included in the flags.
                var props = c.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(p => p.PropertyType == typeof(string)).ToList();
                Assert.NotEmpty(props);
                foreach (var p in props)
                {
                    var text = (string)p.GetValue(null);
                    Assert.False(string.IsNullOrEmpty(text), c.Name + "." + p.Name);
                    // A name ending in _F<n> or _f<n> marks a format string that takes n
                    // arguments; one digit allows up to 9.
                    var m = Regex.Match(p.Name, "_[Ff]([0-9])$");
                    if (m.Success)
                    {
                        // For _F2 the arguments are "<0>" and "<1>", and each must appear in the
                        // output, so every placeholder from {0} to {n-1} is used; a higher index
                        // would make Format throw.
                        var args = Enumerable.Range(0, int.Parse(m.Groups[1].Value)).Select(i => (object)("<" + i + ">")).ToArray();
                        var formatted = string.Format(text, args);
                        Assert.All(args, a => Assert.Contains((string)a, formatted));
                    }
                }
            }
        }
    }
}
