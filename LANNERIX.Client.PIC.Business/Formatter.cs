/*
 * Static helpers for contact fields. They strip phone and SSN input down to digits, lay out SSN,
 * TIN and phone numbers with hyphens, join address parts with commas, and split a free-form
 * address line into address, city, state and zip. The Get methods produce the digit strings that
 * the Format methods expect, e.g. GetPhone followed by FormatPhone. No state is kept between
 * calls.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using LANNERIX.Client.Common;

namespace LANNERIX.Client.PIC.Business
{
    public class Formatter
    {
        /// <summary>
        /// Keeps only digits and lowercase "x", e.g. "(555) 123-4567 x89" gives "5551234567x89". An
        /// uppercase "X" is dropped. char.IsDigit also accepts non-ASCII Unicode decimal digits.
        /// </summary>
        public static string GetPhone(string sPhone)
        {
            StringBuilder sbPhone = new StringBuilder();

            foreach (char c in sPhone)
            {
                if (char.IsDigit(c) || (c == 'x'))
                {
                    sbPhone.Append(c);
                }
            }

            return sbPhone.ToString();
        }

        /// <summary>
        /// Returns digits only, and only when there are exactly 9 of them. "123-45-6789" gives
        /// "123456789", while "12-345" or a 10-digit input gives an empty string.
        /// </summary>
        public static string GetSSN(string sSSN)
        {
            StringBuilder sbSSN = new StringBuilder();

            foreach (char c in sSSN)
            {
                if (char.IsDigit(c))
                {
                    sbSSN.Append(c);
                }
            }

            // SSN should be 9 characters only.
            return (sbSSN.Length == 9 ? sbSSN.ToString() : string.Empty);
        }

        /// <summary>
        /// Returns the input unchanged unless it is exactly 9 characters that decimal.TryParse
        /// accepts. An already formatted "123-45-6789" has 11 characters, so it passes through as
        /// is. An empty string stays empty, and the input must not be null.
        /// </summary>
        public static string FormatSSN(string sSSN)
        {
            if (sSSN.Length == 0)
            {
                return string.Empty;
            }

            if (sSSN.Length != 9)
            {
                return sSSN;
            }

            decimal SSN;
            if (!decimal.TryParse(sSSN, out SSN))
            {
                return sSSN;
            }

            // The '0' placeholders keep leading zeros, e.g. "012345678" -> "012-34-5678".
            return SSN.ToString("000-00-0000");
        }


        /// <summary>
        /// Uses the same checks as FormatSSN but groups the digits as two and seven.
        /// </summary>
        public static string FormatTIN(string sTIN)
        {
            if (sTIN.Length == 0)
            {
                return string.Empty;
            }

            if (sTIN.Length != 9)
            {
                return sTIN;
            }

            decimal TIN;
            if (!decimal.TryParse(sTIN, out TIN))
            {
                return sTIN;
            }

            // Example: "123456789" -> "12-3456789". The '0' placeholders keep leading zeros.
            return TIN.ToString("00-0000000");
        }

        public static string FormatPhone(string sPhone)
        {
            if (sPhone.Length == 0)
            {
                return string.Empty;
            }

            // Only the first lowercase "x" splits the number. The extension is trimmed and
            // re-attached after " x", e.g. "5551234567x 89" gives the base "5551234567" and the
            // extension " x89".
            int iExtensionPos = sPhone.IndexOf('x');
            string sPhoneExtension = string.Empty;
            if (iExtensionPos != -1)
            {
                sPhoneExtension = " x" + sPhone.Substring(iExtensionPos+1).Trim();
                sPhone = sPhone.Substring(0, iExtensionPos).Trim();
            }

            decimal dPhone;
            // A base that does not parse as a number is returned as it came, with the extension
            // appended.
            if (!decimal.TryParse(sPhone, out dPhone))
            {
                return sPhone + sPhoneExtension;
            }

            // The length is checked on the text, not on the value. 7 characters give "123-4567"
            // and 10 give "555-123-4567". Any other length, such as 11 digits with a country code,
            // is returned unformatted.
            if (sPhone.Length == 7)
            {
                return dPhone.ToString("###-####") + sPhoneExtension;
            }
            if (sPhone.Length == 10)
            {
                return dPhone.ToString("###-###-####") + sPhoneExtension;
            }

            return sPhone + sPhoneExtension;
        }

        /// <summary>
        /// Joins the non-empty parts with ", ", e.g. ("1 Main St", "", "Springfield", "IL",
        /// "62701") gives "1 Main St, Springfield, IL 62701". sAddress1 is always appended first.
        /// The city/state/zip part is added when any of the three has characters before trimming.
        /// </summary>
        public static string FormatAddress(string sAddress1, string sAddress2, string sCity, string sState, string sZip)
        {
            StringBuilder sbResult = new StringBuilder();
            sbResult.Append(sAddress1);
            if (sAddress2.Length > 0)
            {
                sbResult.AppendFormat(", {0}", sAddress2);
            }
            if (sCity.Length + sState.Length + sZip.Length > 0)
            {
                sbResult.AppendFormat(", {0}", FormatCSZ(sCity, sState, sZip));
            }

            return sbResult.ToString();
        }

        /// <summary>
        /// Format a City State Zip into a single string
        /// </summary>
        public static string FormatCSZ(string sCity, string sState, string sZip)
        {
            // Null is treated as empty, and each part is trimmed before the cases below choose the
            // separators.
            sCity = (sCity ?? string.Empty).Trim();
            sState = (sState ?? string.Empty).Trim();
            sZip = (sZip ?? string.Empty).Trim();

            // A comma follows the city only, and state and zip are separated by a space.
            // ("Springfield", "", "62701") gives "Springfield, 62701"; ("", "IL", "62701") gives
            // "IL 62701".
            if (sCity.Length == 0)
            {
                if (sState.Length == 0)
                {
                    return sZip;
                }
                if (sZip.Length == 0)
                {
                    return sState;
                }

                return string.Format("{0} {1}", sState, sZip);
            }

            if (sState.Length == 0)
            {
                if (sZip.Length == 0)
                {
                    return sCity;
                }

                return string.Format("{0}, {1}", sCity, sZip);
            }

            if (sZip.Length == 0)
            {
                return string.Format("{0}, {1}", sCity, sState);
            }

            return string.Format("{0}, {1} {2}", sCity, sState, sZip);
        }

        /// <summary>
        /// Skips parts that are empty or only whitespace, but appends the kept parts untrimmed. The
        /// delimiter goes only between kept parts, e.g. (", ", ["a", " ", "b"]) gives "a, b".
        /// </summary>
        public static string CombineValues(string sDelimiter, string[] sValues)
        {
            StringBuilder sbAutoOperator = new StringBuilder();

            foreach (string sPart in sValues)
            {
                if (sPart.Trim().Length > 0)
                {
                    if (sbAutoOperator.Length > 0)
                    {
                        sbAutoOperator.Append(sDelimiter);
                    }

                    sbAutoOperator.Append(sPart);
                }
            }

            return sbAutoOperator.ToString();
        }

        /// <summary>
        /// Attempt to parse a full address into its component parts (address1, city, state, and zip).
        /// This method will return false if the address could not be parsed.
        /// </summary>
        public static bool ParseAddress(string sFullAddress, out string sAddress, out string sCity, out string sState, out string sZip)
        {
            // The trim runs before the try block, so a null address throws instead of returning
            // false.
            sFullAddress = sFullAddress.Trim();
            sAddress = string.Empty;
            sCity = string.Empty;
            sState = string.Empty;
            sZip = string.Empty;

            try
            {
                // Handle 3 items separated by comma (address, city, and state/zip).
                Regex r1 = new Regex(@"^(?<Address>.+),\s*(?<City>.+),\s*(?<State>[A-Za-z]{2})\s*(?<Zip>(\d{5})((-?)\d{4})?)$");
                // The patterns are tried from most to least specific, and the first match wins.
                // Here Address is greedy, so when there are extra commas it takes everything but
                // the last two parts. "1 Main St, Apt 2, Springfield, IL 62701" gives Address "1
                // Main St, Apt 2", City "Springfield", State "IL" and Zip "62701".
                Match m = r1.Match(sFullAddress);

                // Handle 2 items separated by comma (city and state/zip).
                if (m == null || !m.Success)
                {
                    // In every pattern, Zip is 5 digits or 5+4 digits with an optional hyphen
                    // ("62701-1234" or "627011234"). The whitespace between state and zip is
                    // optional, so "IL62701" also matches.
                    Regex r2 = new Regex(@"^(?<City>.+),\s*(?<State>[A-Za-z]{2})\s*(?<Zip>(\d{5})((-?)\d{4})?)$");
                    m = r2.Match(sFullAddress);
                }

                // Handle state/zip (and no city).
                if (m == null || !m.Success)
                {
                    Regex r2 = new Regex(@"^(?<State>[A-Za-z]{2})\s*(?<Zip>(\d{5})((-?)\d{4})?)$");
                    m = r2.Match(sFullAddress);
                }

                // Handle zip and state.
                if (m == null || !m.Success)
                {
                    Regex r2 = new Regex(@"^(?<Zip>(\d{5})((-?)\d{4})?),?\s*(?<State>[A-Za-z]{2})$");
                    m = r2.Match(sFullAddress);
                }

                // Handle zip only - no city or state.
                if (m == null || !m.Success)
                {
                    Regex r2 = new Regex(@"^(?<Zip>(\d{5})((-?)\d{4})?)$");
                    m = r2.Match(sFullAddress);
                }

                // Handle single item containing a city and state.
                if (m == null || !m.Success)
                {
                    // Needs at least one space between city and state, with an optional comma.
                    // "Springfield IL" and "Springfield, IL" match; "Springfield,IL" matches no
                    // pattern and returns false.
                    Regex r2 = new Regex(@"^(?<City>[^,]+)(,?\s)+(?<State>[A-Za-z]{2})$");
                    m = r2.Match(sFullAddress);
                }

                // Handle state only.
                if (m == null || !m.Success)
                {
                    Regex r3 = new Regex(@"^(?<State>[A-Za-z]{2})$");
                    m = r3.Match(sFullAddress);
                }

                // Handle spelled-out state name only.
                if (m == null || !m.Success)
                {
                    // Any text of four or more letters and spaces lands in State, so a lone city
                    // name such as "Springfield" is returned as the state.
                    Regex r3 = new Regex(@"^(?<State>[A-Za-z\s]{4,})$");
                    m = r3.Match(sFullAddress);
                }

                // Get the matched items
                if (m != null && m.Success)
                {
                    // A group name that the matching pattern lacks reports Success false and an
                    // empty Value, so that output stays empty.
                    Group gAddress = m.Groups["Address"];
                    Group gCity = m.Groups["City"];
                    Group gState = m.Groups["State"];
                    Group gZip = m.Groups["Zip"];

                    if (gAddress.Success || gCity.Success || gState.Success || gZip.Success)
                    {
                        sAddress = gAddress.Value;
                        sCity = gCity.Value;
                        sState = gState.Value;
                        sZip = gZip.Value;

                        // Returns true only when at least one part has text, e.g. "IL" gives State
                        // "IL" and true.
                        return (sAddress.Length + sCity.Length + sState.Length + sZip.Length) > 0;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged as warnings and reported as false, with every output
                // empty.
                ErrorLog.AddError(ErrorSeverity.Warning, string.Format("An error occurred while parsing an address ({0}): {1}", sFullAddress, e.ToString()));
            }

            return false;
        }

    }
}
