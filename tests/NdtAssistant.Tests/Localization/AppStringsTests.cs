/*
 * Checks that localization keys resolve to text. A container built from a no-op logger and the
 * localization module supplies the string provider. Every enum key's name must equal its string
 * key and have non-blank text. The non-test sources are then scanned, and every key named in a
 * layout must parse as an enum key, and every enum-member key must have text.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Autofac;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NdtAssistant.Localization;
using Xunit;

namespace NdtAssistant.Tests.Localization
{
    public class AppStringsTests
    {
        /// <summary>
        /// Builds a fresh container on each call, with the no-op logger registered as ILogger
        /// beside the localization module.
        /// </summary>
        private static IContainer Container()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(NullLogger.Instance).As<ILogger>();
            builder.RegisterModule<LocalizationBootstrapper>();
            return builder.Build();
        }

        /// <summary>
        /// CallerFilePath gives this file's path. From its folder
        /// tests/NdtAssistant.Tests/Localization, three ".." steps reach the repository root.
        /// </summary>
        private static string RepositoryRoot([CallerFilePath] string path = "") =>
            Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path)!, "..", "..", ".."));

        /// <summary>
        /// Returns the distinct first capture-group values of the pattern across every file ending
        /// in one of the given suffixes. Any path containing a tests directory is skipped.
        /// </summary>
        private static string[] Matches(string pattern, params string[] fileEndings) =>
            Directory.EnumerateFiles(RepositoryRoot(), "*", SearchOption.AllDirectories)
                .Where(f => fileEndings.Any(f.EndsWith) && !f.Contains($"{Path.DirectorySeparatorChar}tests{Path.DirectorySeparatorChar}"))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), pattern).Select(m => m.Groups[1].Value))
                .Distinct().ToArray();

        [Fact]
        public void EveryKeyTheCodeAndLayoutsNameHasAText()
        {
            var provider = Container().Resolve<ITranslationStringProvider>();

            foreach (var key in Enum.GetValues<TranslationEnumKey>())
            {
                // The enum name and the string key must be identical, so either form names the
                // same text.
                Assert.Equal(key.ToString(), TranslationKeys.FromEnumKey(key));
                Assert.False(string.IsNullOrWhiteSpace(provider[TranslationKeys.FromEnumKey(key)]));
            }
            var layoutKeys = Matches(@"MarkupAppString EnumKey=(\w+)", ".xaml");
            // A non-empty result shows the scan found layouts at all, so a wrong root fails
            // instead of passing with nothing checked.
            Assert.NotEmpty(layoutKeys);
            Assert.All(layoutKeys, key => Assert.True(Enum.TryParse<TranslationEnumKey>(key, out _), key));
            // These keys are looked up in the provider by string only, so they need not be enum
            // members.
            var enumMemberKeys = Matches(@"LocalizedEnumMember\(""(\w+)""\)", ".cs");
            Assert.NotEmpty(enumMemberKeys);
            Assert.All(enumMemberKeys, key => Assert.False(string.IsNullOrWhiteSpace(provider[key])));
        }
    }
}
