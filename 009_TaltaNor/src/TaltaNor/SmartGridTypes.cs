/*
 * Delegate types for callbacks. Two return an int, taking either no argument or one string. One
 * handles a grid insert using the SmartGrid TextBoxEditEventArgs. One returns a string built from
 * an ordBy string and an int aiDoc.
 */
using Resco.Controls.SmartGrid;

namespace TaltaNor
{
    //#####################################################################################
    //#####################################################################################
    public delegate int EvtHandlerSimplyFuncion( );
    public delegate int EvtHandlerFuncionStringArg1( string s );

}

namespace TaltaNor.Grid
{
    public delegate void EvtHandlerInserInfoGrid(TextBoxEditEventArgs e);
    public delegate string EvtHandlerSortGridQry(string ordBy, int aiDoc);
}
