/*
 * Rewrites yen amounts as perica in string nodes, so "100円" becomes "100ペリカ" and "千円" becomes
 * "千ペリカ".
 */
using System;
using System.Text.RegularExpressions;

using RalveLor.Kelp;
using RalveLor.Kelp.Interface;

namespace RalveLor.BuiltInFilter
{
    public class PericaFilter : RalveLor.Kelp.ClassBase.StandardStringNodeReplaceFilter
    {
        public PericaFilter() : base("円→ペリカ", new Guid("{2A62B90F-3304-4e12-88A7-CA28C2573211}")) { }
        protected Regex transporter;

        protected override bool preprocess()
        {
            // transporter stays null until this runs. The group captures the single digit or kanji
            // numeral just before 円, so a 円 with no numeral before it is left unchanged.
            transporter = new Regex("([0-9０-９一-九零〇十百千万億兆京垓秭穣溝澗正載])円");
            return base.preprocess();
        }

        protected override bool replaceExecute(StringNode node)
        {
            node.Content = transporter.Replace(node.Content, delegate(Match mc)
            {
                // Keeps the captured numeral and replaces only the 円.
                return mc.Groups[1] + "ペリカ";
            });
            return true;
        }
    }
}
