/*
 * Checks the serial-number helpers and the text, coordinate and rounding helpers against fixed
 * inputs and exact expected outputs. The serial tests go both ways: ValidateLicense must reject
 * keys that are malformed in length, grouping or checksum, and every key GetSerialKeyAlphaNumeric
 * generates must pass the checksum it was generated with. The helper tests include the null and
 * empty cases, so a change that starts throwing on them fails here.
 */
using System;
using System.Text.RegularExpressions;
using Ixtador.Tools;
using Ixtador.Tools.Helper;
using Xunit;

namespace ObsaNex.Tests.IxtadorTools
{
    public class SerialNumberTests
    {
        // Its characters sum to 2 modulo 5: it passes checksum 2 only, never the program's 4.
        private const string Key = "K7Q2M-4XZ9B-PL3RD-8WN6T";

        /// <summary>
        /// Only the first row passes. The others are the same key with another checksum, null,
        /// empty, only two groups, and the same 20 characters with the dashes moved to the end. The
        /// lowercase row is checked against checksum 3, so it does not isolate a rule on letter
        /// case.
        /// </summary>
        [Theory]
        [InlineData(Key, 2, true)]
        [InlineData(Key, 3, false)]
        [InlineData(null, 2, false)]
        [InlineData("", 2, false)]
        [InlineData("K7Q2M-4XZ9B", 2, false)]
        [InlineData("k7q2m-4xz9b-pl3rd-8wn6t", 3, false)]
        [InlineData("K7Q2M4XZ9BPL3RD8WN6T---", 2, false)]
        public void ValidateLicense_checks_length_structure_and_checksum(string sn, int checksum, bool valid)
        {
            Assert.Equal(valid, SerialNumber.ValidateLicense(sn, checksum));
        }

        /// <summary>
        /// Casting SNKeyLength to int gives the character count without dashes, as checked below:
        /// 20, 25 and 30, which is 4, 5 and 6 groups.
        /// </summary>
        [Theory]
        [InlineData(SNKeyLength.SN20, 0)]
        [InlineData(SNKeyLength.SN25, 1)]
        [InlineData(SNKeyLength.SN30, 3)]
        public void GetSerialKeyAlphaNumeric_gives_dashed_groups_of_five_passing_its_checksum(SNKeyLength length, int checksum)
        {
            string sn = SerialNumber.GetSerialKeyAlphaNumeric(length, checksum);
            // At least two groups of five uppercase letters or digits, joined by single dashes,
            // with nothing before or after.
            Assert.Matches("^[A-Z0-9]{5}(-[A-Z0-9]{5})+$", sn);
            Assert.Equal((int)length, sn.Replace("-", "").Length);
            Assert.True(SerialNumber.ValidateLicense(sn, checksum));
        }
    }

    public class TextHelperTests
    {
        /// <summary>
        /// Plain ordinal order would put plan10 before plan9. Digit runs are compared by their
        /// value instead.
        /// </summary>
        [Fact]
        public void AlphanumComparatorFast_sorts_numbers_by_value()
        {
            var files = new[] { "plan10.fdi", "plan9.fdi", "borne.fdi", "plan1.fdi" };
            Array.Sort(files, new AlphanumComparatorFast());
            Assert.Equal(new[] { "borne.fdi", "plan1.fdi", "plan9.fdi", "plan10.fdi" }, files);
        }

        [Theory]
        [InlineData("file9", "file10", -1)]
        [InlineData("file10", "file9", 1)]
        [InlineData("abc", "abc", 0)]
        [InlineData("a1", "a1b", -1)]
        [InlineData("photo_20261213101530", "photo_20261213101531", -1)]
        [InlineData(null, "x", -1)]
        [InlineData("x", null, 1)]
        [InlineData(null, null, 0)]
        public void AlphanumComparatorFast_compares(string x, string y, int sign)
        {
            // Only the sign is compared, so the comparer may return any magnitude.
            Assert.Equal(sign, Math.Sign(new AlphanumComparatorFast().Compare(x, y)));
        }

        /// <summary>
        /// Worked case: 48.8566° gives 48° and 0.8566 × 60 = 51.396'; then 0.396 × 60 = 23.76",
        /// written as 24. Degrees are padded to two digits, and the sign becomes the hemisphere
        /// letter.
        /// </summary>
        [Theory]
        [InlineData(2.5, CoordHelper.CoordinateType.longitude, "02°30'00\"E")]
        [InlineData(-2.5, CoordHelper.CoordinateType.longitude, "02°30'00\"W")]
        [InlineData(48.8566, CoordHelper.CoordinateType.latitude, "48°51'24\"N")]
        [InlineData(-21.1, CoordHelper.CoordinateType.latitude, "21°06'00\"S")]
        public void DDtoDMS_writes_degrees_minutes_seconds_and_hemisphere(double dd, CoordHelper.CoordinateType type, string dms)
        {
            Assert.Equal(dms, CoordHelper.DDtoDMS(dd, type));
        }

        /// <summary>
        /// 48 + 51/60 + 24/3600 = 48.856667. With negative degrees the minutes and seconds move the
        /// value further from zero, so -2° 30' gives -2.5.
        /// </summary>
        [Theory]
        [InlineData(48, 51, 24, 48.856667)]
        [InlineData(-2, 30, 0, -2.5)]
        public void DMStoDD_keeps_the_sign_of_the_degrees(double d, double m, double s, double dd)
        {
            Assert.Equal(dd, CoordHelper.DMStoDD(d, m, s), 6);
        }

        [Fact]
        public void DDtoDMS_gives_seconds_that_DMStoDD_reads_back()
        {
            // The out overload keeps the fractional seconds, 23.76, instead of rounding to 24.
            // Rounding to 6 places absorbs floating-point error, and reading back gives the input
            // to 9 decimals.
            CoordHelper.DDtoDMS(48.8566, out double d, out double m, out double s);
            Assert.Equal((48, 51, 23.76), (d, m, Math.Round(s, 6)));
            Assert.Equal(48.8566, CoordHelper.DMStoDD(d, m, s), 9);
        }

        /// <summary>
        /// Null comes back as null, and a string shorter than the size comes back unchanged.
        /// </summary>
        [Theory]
        [InlineData("abcdef", 3, "abc")]
        [InlineData("ab", 3, "ab")]
        [InlineData(null, 3, null)]
        public void Truncate_cuts_to_the_size(string text, int size, string expected)
        {
            Assert.Equal(expected, StringHelper.Truncate(text, size));
        }

        [Theory]
        [InlineData("relevé", "Relevé")]
        [InlineData("", "")]
        public void Put1stUp_capitalises_the_first_letter(string text, string expected)
        {
            Assert.Equal(expected, StringHelper.Put1stUp(text));
        }

        [Fact]
        public void Misc_truncates_to_two_or_three_decimals_toward_minus_infinity()
        {
            // Truncation goes toward minus infinity, so -1.231 gives -1.24, not -1.23. The float
            // overloads follow the same rule.
            Assert.Equal(1.23, Misc.d2digit(1.239), 10);
            Assert.Equal(-1.24, Misc.d2digit(-1.231), 10);
            Assert.Equal(1.239, Misc.d3digit(1.2399), 10);
            Assert.Equal(2.5f, Misc.d2digit(2.509f));
            Assert.Equal(2.5f, Misc.d3digit(2.5009f));
        }
    }
}
