// Stand-in for HyphenationJpn (not to be had here): it breaks Japanese text into lines by the glyph widths of the
// Text's font; no font is measured here, so the text keeps its own line breaks.
public class HyphenationJpn
{
    public string GetText(UnityEngine.UI.Text text, string str)
    {
        return str;
    }
}
