/*
 * Declares a single string constant holding the assembly's version and nothing else.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace MvControls1_0_R_Assembly
{
    public class MvControls1_0_R_Assembly
    {
		public const string Version = "1.0.0.0";
	}
}
