/*
 * Maps product codes to the names shown for them, using one fixed table shared by every instance
 * and read through the indexer.
 */
using System.Collections.Generic;

namespace ProSeriesInstaller
{
    /// <summary>
    /// The name shown for a product code; null for a code that has none.
    /// </summary>
    public class ProductCollection
    {
        /// <summary>
        /// Keys use the default case-sensitive comparer, so "wpcai" gives "California" but "WPCAI"
        /// gives null. Each code must appear once, since a repeated key makes the type initializer
        /// throw.
        /// </summary>
        private static readonly Dictionary<string, string> names = new Dictionary<string, string>
        {
            { "w_form_1040", "Form 1040" }, { "w_form_1065", "Form 1065" },
            { "wpali", "Alabama" }, { "wpari", "Arkansas" }, { "wpazi", "Arizona" }, { "wpcai", "California" },
            { "wpcoi", "Colorado" }, { "wpcti", "Connecticut" }, { "wpdci", "District of Columbia" }, { "wpdei", "Delaware" },
            { "wpfli", "Florida" }, { "wpgai", "Georgia" }, { "wphii", "Hawaii" }, { "wpiai", "Iowa" },
            { "wpidi", "Idaho" }, { "wpili", "Illinois" }, { "wpini", "Indiana" }, { "wpksi", "Kansas" },
            { "wpkyi", "Kentucky" }, { "wplai", "Louisiana" }, { "wpmai", "Massachusetts" }, { "wpmdi", "Maryland" },
            { "wpmei", "Maine" }, { "wpmii", "Michigan" }, { "wpmio", "Michigan Business Tax" }, { "wpmni", "Minnesota" },
            { "wpmno", "Minnesota Property Tax" }, { "wpmoi", "Missouri" }, { "wpmsi", "Mississippi" }, { "wpmti", "Montana" },
            { "wpnci", "North Carolina" }, { "wpndi", "North Dakota" }, { "wpnei", "Nebraska" }, { "wpnhi", "New Hampshire" },
            { "wpnji", "New Jersey" }, { "wpnmi", "New Mexico" }, { "wpnyi", "New York" }, { "wpohi", "Ohio" },
            { "wpoki", "Oklahoma" }, { "wpori", "Oregon" }, { "wppai", "Pennsylvania" }, { "wprii", "Rhode Island" },
            { "wpsci", "South Carolina" }, { "wputi", "Utah" }, { "wpvai", "Virginia" }, { "wpvti", "Vermont" },
            { "wpwai", "Washington" }, { "wpwii", "Wisconsin" }, { "wpwvi", "West Virginia" }, { "wpyci", "New York City" }
        };

        /// <summary>
        /// Returns null rather than throwing for an unknown code, so callers must handle null. A
        /// null code still throws ArgumentNullException from TryGetValue.
        /// </summary>
        public string this[string code]
        {
            get { return names.TryGetValue(code, out string name) ? name : null; }
        }
    }
}
