/*
 * Derives display values for a product sheet, computed anew on each read from the current
 * properties. LinkText gives fixed link text whenever a media path is set. WineDataHtml turns the
 * optional WineData fields into a one-column HTML table, with one labeled block per filled field
 * in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;

namespace BELLERIA.Data
{
    public class ProductExtraData
    {
        public string ProductAboutMediaPath { get; set; }
        public int Freshness { get; set; }
        /// <summary>
        /// Any non-null ProductAboutMediaPath, even an empty string, yields the text; null yields
        /// null.
        /// </summary>
        public string LinkText {
            get
            {
                if (ProductAboutMediaPath != null)
                {
                    return "Easy-to-follow instructions";
                }
                else return null;
            }
        }
        public WineData WineData { get; set; }
        public string WineDataHtml
        {
            get
            {
                // No WineData gives an empty string rather than an empty table.
                if (WineData == null) return "";

                // Despite its name, varietals collects every row of the table, not only varietal
                // rows, in display order.
                var varietals = new List<string>();

                // Spacer row appended after each labeled block.
                string space = "<tr></tr>";
                string returnn =
 "<table WIDTH=\"220\"><tbody>";


                // Each single-value field adds a label row, a value row and the spacer; null or
                // empty fields are left out.
                if (!(string.IsNullOrEmpty(WineData.Country)))
                {
                    varietals.Add("<tr><td>COUNTRY</td></tr>" + "<tr><td>" + WineData.Country + "</td></tr>" + space);

                }

                if (!(string.IsNullOrEmpty(WineData.Region)))
                {
                    varietals.Add("<tr><td>REGION/STATE</td></tr>" + "<tr><td>" + WineData.Region + "</td></tr>" + space);
                }

                // City appears under the SUB-REGION label, just as Region appears under
                // REGION/STATE.
                if (!(string.IsNullOrEmpty(WineData.City)))
                {
                    varietals.Add("<tr><td>SUB-REGION</td></tr>" + "<tr><td>" + WineData.City + "</td></tr>" + space);
                }

                // A list field adds one label row, one row per item and one spacer. A null or
                // empty list is skipped, but items are not checked, so a null item gives an empty
                // cell.
                if (WineData.Types != null && WineData.Types.Count != 0)
                {

                    varietals.Add("<tr><td>TYPE</td></tr>");


                    varietals.AddRange(WineData.Types.Select(type => "<tr><td>" + type + "</td></tr>"));
                    varietals.Add(space);
                }


                if (WineData.Varietals != null && WineData.Varietals.Count != 0)
                {
                    varietals.Add("<tr><td>VARIETAL</td></tr>");


                    varietals.AddRange(WineData.Varietals.Select(varietal => "<tr><td>" + varietal + "</td></tr>"));
                    varietals.Add(space);

                }




                if (!string.IsNullOrEmpty(WineData.Vintage))
                {
                    varietals.Add("<tr><td>VINTAGE</td></tr>" + "<tr><td>" + WineData.Vintage + "</td></tr>" + space);

                }

                if (!string.IsNullOrEmpty(WineData.AlcoholGrade))
                {
                    varietals.Add("<tr><td>ALCOHOL</td></tr>" + "<tr><td>" + WineData.AlcoholGrade + "</td></tr>" + space);
                }

                if (!string.IsNullOrEmpty(WineData.Grape))
                {
                    varietals.Add("<tr><td>GRAPE</td></tr>" + "<tr><td>" + WineData.Grape + "</td></tr>" + space);
                }

                if (!string.IsNullOrEmpty(WineData.AgingNotes))
                {
                    varietals.Add("<tr><td>AGING NOTES</td></tr>" + "<tr><td>" + WineData.AgingNotes + "</td></tr>" + space);
                }

                if (!string.IsNullOrEmpty(WineData.Importer))
                {
                    varietals.Add("<tr><td>IMPORTER</td></tr>" + "<tr><td>" + WineData.Importer + "</td></tr>" + space);
                }

                if (!string.IsNullOrEmpty(WineData.Classification))
                {
                    varietals.Add("<tr><td>CLASSIFICATION</td></tr>" + "<tr><td>" + WineData.Classification + "</td></tr>" + space);
                }

                // WineData with nothing filled also gives an empty string. Example: Country
                // "Italy" and Types ["Red", "Dry"] give the table start, then COUNTRY, Italy,
                // spacer, then TYPE, Red, Dry, spacer, then the closing tags.
                if (varietals.Count == 0)
                { return ""; }

                foreach (string Line in varietals.ToList())
                {

                    returnn = returnn + Line;
                }
                returnn = returnn + "</tbody></table>";

                return returnn;

            }
        }
    }
    /// <summary>
    /// Plain holder for the wine fields; WineDataHtml treats null and empty values alike.
    /// </summary>
    public class WineData
    {
        public string AgingNotes { get; set; }
        public string AlcoholGrade { get; set; }
        public string Classification { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Grape { get; set; }
        public string Importer { get; set; }
        public string Region { get; set; }
        public string Vintage { get; set; }
        public List<string> Types { get; set; }
        public List<string> Varietals { get; set; }
    }
}
