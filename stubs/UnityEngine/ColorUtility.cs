// Stands in for Unity's UnityEngine.ColorUtility: reads "#RGB", "#RGBA", "#RRGGBB" and
// "#RRGGBBAA" colour strings.
using System.Globalization;

namespace UnityEngine
{
    public static class ColorUtility
    {
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0f, 0f, 0f, 1f);
            // Names such as "red" fail here without a leading '#'; Unity's parser accepts them.
            if (htmlString == null || !htmlString.StartsWith("#"))
                return false;
            string hex = htmlString.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
            {
                string wide = "";
                foreach (char c in hex)
                    wide += new string(c, 2);
                hex = wide;
            }
            if (hex.Length == 6)
                hex += "FF";
            uint v;
            if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
                return false;
            color = new Color((v >> 24) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
            return true;
        }
    }
}
