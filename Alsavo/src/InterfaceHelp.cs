/*
 * Keeps one shared HelpProvider and uses it to tie a control to a keyword in the help index.
 */
using System.Windows.Forms;

using Alsavo.FormGraphs;
using Alsavo.ElementLists;
using Alsavo.GraphAdaptators;
using Alsavo.Elements;
using Alsavo.Matrix;


namespace Alsavo
{
    internal abstract class InterfaceHelp
    {
        static System.Windows.Forms.HelpProvider _helpProvider;

        /// <summary>
        /// HelpP must be set before the first call, since every call goes through it.
        /// </summary>
        public static void DynamicHelp(Control control, string helpString)
        {
            HelpP.SetShowHelp(control, true);
            HelpP.SetHelpKeyword(control, helpString);
            HelpP.SetHelpNavigator(control, HelpNavigator.KeywordIndex);
        }
        public static HelpProvider HelpP
        {
            get { return _helpProvider; }
            set { _helpProvider = value; }
        }
    }
}
