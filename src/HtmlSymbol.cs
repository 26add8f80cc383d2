/*
 * Keeps a single table of rich-text tag markers keyed by symbol type. The table is filled when the
 * first instance is built and is read through Instance. Each entry stores its start and end
 * markers both whole and split into prefix and suffix, so callers can match either the full tag or
 * its opening and closing parts.
 */
using System.Collections.Generic;
using UnityEngine;

public class HtmlSymbolMrg
{
    private Dictionary<HtmlSymbolType, HtmlSymbol> htmlSymbolDics = new Dictionary<HtmlSymbolType, HtmlSymbol>();

    static HtmlSymbolMrg _instance = null;

    public HtmlSymbolMrg()
    {
        // Only the first constructed object becomes Instance and registers symbols; any later one
        // returns here with an empty table.
        if (_instance != null)
            return;

        _instance = this;

        // This gives SymbolStart "<a />" and SymbolEnd "</a>".
        _Add(HtmlSymbolType.HREF, "<a ", "/>", "</a", ">");
    }

    public static HtmlSymbolMrg Instance
    {
        get
        {
            if (_instance == null)
                new HtmlSymbolMrg();

            return _instance;
        }
    }

    void _Add(HtmlSymbolType type, string startPrefix, string startProfix, string endPrefix, string endProfix)
    {
        HtmlSymbol symbol = new HtmlSymbol();
        symbol.Type = type;
        symbol.SymbolStart = startPrefix + startProfix;
        symbol.SymbolStartPrefix = startPrefix;
        symbol.SymbolStartProfix = startProfix;
        symbol.SymbolEnd = endPrefix + endProfix;
        symbol.SymbolEndPrefix = endPrefix;
        symbol.SymbolEndProfix = endProfix;
       
        // Dictionary.Add throws on a duplicate key, so each type can be registered only once per
        // table.
        htmlSymbolDics.Add(type, symbol);
    }

    public HtmlSymbol GetHtmlSymbol(HtmlSymbolType type)
    {
        // An unregistered type yields null rather than throwing.
        if (htmlSymbolDics.ContainsKey(type))
            return htmlSymbolDics[type];

        return null;
    }

    public enum HtmlSymbolType
    {
        HREF,
    }

    // HTML各种标示----------->
    public class HtmlSymbol
    {
        public HtmlSymbolType Type;
        public string SymbolStart = string.Empty;
        public string SymbolStartPrefix = string.Empty;
        public string SymbolStartProfix = string.Empty;

        public string SymbolEnd = string.Empty;
        public string SymbolEndPrefix = string.Empty;
        public string SymbolEndProfix = string.Empty;
    }

}
