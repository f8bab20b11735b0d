/*
 * Checks shared helpers against fixed expected values. One sample date feeds every JSON test, so
 * each date style is compared as an exact string, and the long form is parsed back to prove it
 * round-trips. The other tests cover hashing and reversible encoding, query-string lookup, message
 * truncation, culture-independent casing and manifest resource lookup.
 */
using System;
using System.Drawing;
using System.Globalization;
using My.Common;
using My.Model.Entity;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// A single DateTime property keeps the serialized object to exactly one key, so whole JSON
        /// strings can be compared.
        /// </summary>
        class Dated { public DateTime When { get; set; } }

        /// <summary>
        /// Single-digit month and day plus nonzero seconds make zero padding and the time part
        /// visible in every expected string.
        /// </summary>
        static readonly Dated sample = new Dated { When = new DateTime(2026, 3, 5, 14, 7, 9) };

        [Fact]
        public void EncryptHelper_hashes_and_round_trips()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", EncryptHelper.ToMd5("abc"));
            Assert.Equal("Kplmt", EncryptHelper.encode("Chdel"));
            // Chinese characters, a space and punctuation show that decode inverts encode beyond
            // plain ASCII letters.
            Assert.Equal("登陆 ok!", EncryptHelper.decode(EncryptHelper.encode("登陆 ok!")));
        }

        /// <summary>
        /// The empty and unrecognized styles are both expected to fall back to the short date form.
        /// </summary>
        [Theory]
        [InlineData("cn", "2026年03月05日")]
        [InlineData("en", "2026-03-05")]
        [InlineData("en-long", "2026-03-05 14:07:09")]
        [InlineData("cn-long", "2026年03月05日 14:07:09")]
        [InlineData("", "2026-03-05")]
        [InlineData("unknown", "2026-03-05")]
        public void JsonHelper_writes_each_date_style(string style, string date)
        {
            Assert.Equal("{\"When\":\"" + date + "\"}", JsonHelper.EFToJsonParseDate(sample, style));
        }

        [Fact]
        public void JsonHelper_long_and_short_dates_and_reading_back()
        {
            Assert.Equal("{\"When\":\"2026-03-05\"}", JsonHelper.EFToJsonShortDate(sample));
            string json = JsonHelper.EFToJson(sample);
            Assert.Equal("{\"When\":\"2026-03-05 14:07:09\"}", json);
            // The sample has no fractional seconds, so the long form parses back to an equal
            // DateTime.
            Assert.Equal(sample.When, JsonHelper.JsonToEF<Dated>(json).When);
        }

        [Fact]
        public void WebHelper_GetQueryString_finds_a_name_or_gives_empty()
        {
            Assert.Equal("7", WebHelper.GetQueryString("OrderNo", "userName=amy&OrderNo=7"));
            // A missing name yields an empty string rather than null.
            Assert.Equal("", WebHelper.GetQueryString("Money", "userName=amy&OrderNo=7"));
        }

        [Fact]
        public void MessageInfo_Describe_cuts_to_50_chars()
        {
            Assert.Equal(new string('x', 50), new MessageInfo { Content = new string('x', 120) }.Describe);
            Assert.Equal("short", new MessageInfo { Content = "short" }.Describe);
        }

        [Fact]
        public void StringExtensions_ignore_the_culture()
        {
            var turkish = new CultureInfo("tr-TR");
            // Culture-aware upper-casing of "i" under tr-TR gives a dotted capital, so plain "I"
            // shows the culture is ignored.
            Assert.Equal("I", StringExtensions.ToUpper("i", turkish));
            Assert.Equal("i", StringExtensions.ToLower("I", turkish));
        }

        [Fact]
        public void AssemblyExtensions_find_the_resource_under_the_types_full_name()
        {
            using var stream = AssemblyExtensions.GetManifestResourceStream(typeof(LibraryTests).Assembly, typeof(LibraryTests), "resource.txt");
            Assert.Equal("found by type", new System.IO.StreamReader(stream).ReadLine());
            // A missing resource gives null rather than throwing.
            Assert.Null(AssemblyExtensions.GetManifestResourceStream(typeof(LibraryTests).Assembly, typeof(LibraryTests), "absent.txt"));
        }
    }
}
