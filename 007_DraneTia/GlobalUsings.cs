// The part's files name one set of classes under two roots (TI_PDA.* and QUAVADEX.*): every file sees both.
global using QUAVADEX.BD;
global using QUAVADEX.BD.TBL;
global using QUAVADEX.Util;
global using QUAVADEX.Forms;
global using QUAVADEX.Ctrl;
global using TI_PDA.BD;
global using TI_PDA.BD.TBL;
global using TI_PDA.BD.Enum;
global using TI_PDA.Util;
global using TI_PDA.Error;
global using TI_PDA.Msg;
global using TI_PDA.Conn;
global using QUAVADEX.Xml;
global using QUAVADEX.Conn;
global using TI_PDA.Xml;
global using TI_PDA.Ctrl;
global using DraneTia;
global using QUAVADEX.Security;
// P/Invoke on the device (Windows CE) is Unicode: strings and char[] pass as UTF-16 (PDASec's UCCToHumanRead writes its result there).
[module: System.Runtime.InteropServices.DefaultCharSet(System.Runtime.InteropServices.CharSet.Unicode)]
